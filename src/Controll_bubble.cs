/*
 * Drives one bubble. On spawn it takes its colour from its object name, gives itself a
 * level-scaled upward push, and then draws a weighted random number, sprite and size. A click goes
 * through Choose, which asks Manager_bubble to add the number to a running total or subtract it,
 * and flashes the shared ring red when the manager refuses. The numbers 13 and 10 instead call the
 * manager's clear-all and clear-colour actions. Touching a "cutter" trigger costs health during
 * play, and deleteObject spawns the explosion and popups before destroying the bubble.
 */
using UnityEngine;

public class Controll_bubble : MonoBehaviour {

	public int myNum;
	public string myColor;
	public bool isSelected;
	public bool isScaling = true;//вМеьеыхспыхсек
	public bool isAll;
	/// <summary>
	/// Set when deletion begins; from then on Choose and OnTriggerEnter2D both ignore the bubble,
	/// so it can't be picked or cut twice.
	/// </summary>
	public bool isDeleting;	// х╚ьДх╞еыек
	private GameObject manager;
	private GameObject mySelectedRing;
	public GameObject bubble_score;
	public GameObject bubble_sameColor;
	public GameObject bubble_maxLife;
	public GameObject Explosion;
	private SpriteRenderer renderers;
	public Sprite[] image;
	/// <summary>
	/// Stays 0 unless setScore is called, and deleteObject only shows popups when it is nonzero.
	/// </summary>
	private int myScore;
	private bool isSameColorDone;
	private bool isMaxLifeDone;
	private float forceScale = 1f;
	private float YspeedValue = 0.05f;
	private float XspeedValue = 0.05f;
	/// <summary>
	/// Weighted draw tables in which repeated entries raise a value's odds. bubbleNum1 holds 39
	/// entries with five 0s, so 0 comes up 5 times in 39 and 10 only 2 times in 39. The later
	/// tables also hold negative numbers.
	/// </summary>
	private int[] bubbleNum1 = new int[]{0, 0, 0, 0, 0, 1, 1, 1, 1, 2, 2, 2, 2, 3, 3, 3, 3, 3, 4, 4, 4, 4, 5, 5, 5, 5, 6, 6, 6, 7, 7, 7, 8, 8, 8, 9, 9, 10, 10};
	private int[] bubbleNum2 = new int[]{-3, -3, -2, -2, -1, -1, 0, 0, 0, 0, 0, 1, 1, 1, 1, 2, 2, 2, 2, 3, 3, 3, 3, 3, 4, 4, 4, 4, 5, 5, 5, 5, 6, 6, 6, 7, 7, 7, 8, 8, 8, 9, 9, 10, 10};
	private int[] bubbleNum3 = new int[]{-3, -2, -2, -2, -1, -1, -1, 0, 0, 0, 0, 1, 1, 1, 1, 1, 1, 1, 1, 2, 2, 2, 2, 2, 2, 2, 2, 3, 3, 3, 3, 3, 3, 3, 4, 4, 4, 4, 4, 4, 5, 5, 5, 5, 5, 6, 6, 6, 6, 7, 7, 7, 7, 8, 8, 8, 9, 9, 9, 10, 10};
	private int[] bubbleNum4 = new int[]{-2, -2, -2, -1, -1, -1, 0, 0, 0, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 2, 2, 2, 2, 2, 2, 2, 2, 2, 3, 3, 3, 3, 3, 3, 4, 4, 4, 4, 4, 4, 5, 5, 5, 5, 5, 6, 6, 6, 6, 6, 7, 7, 7, 7, 7, 8, 8, 8, 8, 9, 9, 10, 10, 10};
	/// <summary>
	/// Indexed by level minus one, so level 1 gives 0.07, and any level past the 40 entries uses
	/// the last value, 0.9.
	/// </summary>
	private float[] YspeedList = new float[]{0.07f, 0.1f, 0.15f, 0.2f, 0.25f, 0.2f, 0.25f, 0.3f, 0.35f, 0.4f, 0.35f, 0.4f, 0.45f, 0.5f, 0.55f, 0.5f, 0.55f, 0.6f, 0.65f, 0.7f, 0.7f, 0.7f, 0.7f, 0.7f, 0.75f, 0.75f, 0.75f, 0.75f, 0.75f, 0.8f, 0.8f, 0.8f, 0.8f, 0.8f, 0.85f, 0.85f, 0.85f, 0.85f, 0.85f, 0.9f};
	/// <summary>
	/// Half the entries are 4, so half the bubbles get scale 0.4; scale 0.7 has one chance in 16.
	/// </summary>
	private int[] bubbleSize = new int[]{4, 4, 4, 4, 4, 4, 4, 4, 5, 5, 5, 5, 5, 6, 6, 7};

	void Awake(){
		// иЇеьех
		myColor = gameObject.name.Substring (7).Replace ("(Clone)", string.Empty);
		if (Manager_game.level <= YspeedList.Length) {
			YspeedValue = YspeedList[Manager_game.level - 1];
		} else {
			YspeedValue = YspeedList[YspeedList.Length - 1];
		}
		// This runs before Start sets forceScale, so this first push uses forceScale = 1.
		moveUp();
	}
		
	void Start () {
		// Time.deltaTime is read once here and kept for the bubble's life, so moveUp pushes after
		// Start are scaled down by that frame time.
		forceScale = 1f * Time.deltaTime;
		renderers = GetComponent<SpriteRenderer> ();
		// еьех 
		mySelectedRing = gameObject.transform.FindChild ("bubble_selectedRing").gameObject;
		mySelectedRing.GetComponent<Renderer>().enabled = false;

		if (isAll) {
			// 13 marks the clear-all bubble, which Choose sends to bubbleXAll.
			myNum = 13;
		} else {

			// Level bands: above 20 uses bubbleNum4, 11 to 20 uses bubbleNum3, 2 to 10 uses
			// bubbleNum2, and anything else uses bubbleNum1. The integer Random.Range leaves out
			// its upper bound, so every index stays inside its table.
			if (Manager_game.level > 20) {
				myNum = bubbleNum4 [Random.Range (0, bubbleNum4.Length)];	
			} else if (10 < Manager_game.level && Manager_game.level <= 20) {
				myNum = bubbleNum3 [Random.Range (0, bubbleNum3.Length)];
			} else if (1 < Manager_game.level && Manager_game.level <= 10) {
				myNum = bubbleNum2 [Random.Range (0, bubbleNum2.Length)];
			} else {
				myNum = bubbleNum1 [Random.Range (0, bubbleNum1.Length)];
			}
		}

		// еуех
		if (myNum < 0) {
			// Negative numbers use sprites after index 13: -1 maps to image[14] and -3 to
			// image[16], so image needs at least 17 entries.
			renderers.sprite = image [13 - myNum];
		} else {
			renderers.sprite = image [myNum];
		}

		// amendment random scale of this
		Vector2 scale = transform.localScale;
		scale.x = scale.y = bubbleSize [Random.Range (0, bubbleSize.Length)] * 0.1f;
		transform.localScale = scale;

	}
	
	void Update () {
	
	}
		
	// вктд╒елшвт
	void OnMouseDown(){
		Choose ();
	}

	// вктд╒
	private void Choose(){
		
		// Clicks do nothing outside play, while paused, or once deletion has begun.
		if (!Manager_game.isGame) {
			return;
		}
		if (Manager_game.isPause) {
			return;
		}
		if (isDeleting) {
			return;
		}

		// вОеуед13б╫х╜е╣вктд╒гш╟вктд╒е╣е}еэгор╟б╫Есув╕еэехвс
		// вОеуед10б╫х╜е╣вктд╒гш╟вктд╒е╣еМехеєхдгох╟б╫Есув╕еэехвс
		if (myNum == 13) {
			// 13 and 10 go straight to the manager's clear actions, and this method never changes
			// the running total for them.
			Manager_bubble.Instance.bubbleXAll ();
		} else if (myNum == 10) {
			Manager_bubble.Instance.bubbleX (myColor);
		} else if (isSelected) {
			// яШеотдюшеШывс
			if (Manager_bubble.Instance.substractCurTotal (myNum)) {
				mySelectedRing.GetComponent<Renderer>().enabled = false;
				isSelected = false;
				Manager_bubble.Instance.playSE_bubble_unSelect();

				Manager_bubble.Instance.bubbleTen ();
			} else {
				Manager_bubble.Instance.playSE_bubble_ngSelect();
				// яШеотдюхн
				Controll_SelectRing.Singleton.setRed ();
			}
		} else {
			// jудеэдс
			if (Manager_bubble.Instance.addCurTotal (myNum)) {
				Manager_bubble.Instance.playSE_bubble_select();
				mySelectedRing.GetComponent<Renderer>().enabled = true;
				isSelected = true;

				Manager_bubble.Instance.bubbleTen ();

			} else {
				Manager_bubble.Instance.playSE_bubble_ngSelect();
				// яШеотдюхн
				Controll_SelectRing.Singleton.setRed ();
			}
		}
	}

	/// <summary>
	/// Clears only the highlight and the flag. The running total is not touched here, so callers
	/// change it separately.
	/// </summary>
	public void unSelect(){
		mySelectedRing.GetComponent<Renderer>().enabled = false;
		isSelected = false;
	}

	public void moveUp(){
		// The integer Random.Range leaves out its upper bound: the horizontal factor runs from -4
		// to 3 and the vertical factor is always 1. For example, a roll of -2 gives forceX = -0.1
		// at the default 0.05.
		float forceX = Random.Range (-4, 4) * XspeedValue;
		float forceY = Random.Range (1, 2) * YspeedValue;
		GetComponent<Rigidbody2D> ().AddForce (new Vector2 (forceX * forceScale, forceY * forceScale));   
	}

	void OnTriggerEnter2D(Collider2D col){
		if (isDeleting) {
			return;
		}

		// вАказещд╢жшубьЙ╦
		if (col.tag == "cutter") {
			// The sound, the health loss and the unselection happen only during play, but the
			// bubble is deleted either way.
			if (Manager_game.isGame) {
				Manager_bubble.Instance.playSE_bubble_lost ();
				// ожхшхабЙехвсеыбЙ
				Manager_bubble.Instance.decrimentHealth ();
				// A selected bubble's number comes back out of the total before every selection is
				// cleared.
				if (isSelected) {
					// в╕еьдюшеШывс
					Manager_bubble.Instance.substractCurTotal (myNum);
					// xхшхкзьде╦б╫е~ьДехвс
					Manager_bubble.Instance.unSelectAll ();
				}
			}

			deleteObject ();
		}
	}

	// ьДхюешеФеые╓
	public void setScore(int SCORE){
		myScore = SCORE;
	}
	public void setSameColorDone(){
		isSameColorDone = true;
	}
	public void setMaxLifeDone(){
		isMaxLifeDone = true;
	}

	// бьЙ╦ы{е╣
	public void deleteObject(){
		// Set first, so clicks and triggers that arrive before Unity's end-of-frame Destroy are
		// ignored.
		isDeleting = true;
		// хчех╦бемж
		Instantiate (Explosion, transform.position, transform.rotation);

		mySelectedRing.GetComponent<Renderer>().enabled = false;
		GetComponent<CircleCollider2D>().enabled = false;
		// хммхнхдоеЕеуеудз╢Иь╣╚И╠и╝Ь╣Ш 
		if (myScore != 0) {
			GameObject obj = Instantiate (bubble_score, transform.position, transform.rotation);
			Controll_bubble_score script = obj.GetComponent<Controll_bubble_score> ();
			// Bonus popups stack above the score: with both flags, sameColor sits 0.3 and maxLife
			// 0.7 above the bubble, and a single bonus sits at 0.3.
			script.setDisplay (myScore);
			// омхцод
			if (isSameColorDone && isMaxLifeDone) {
					// sameColor
					Instantiate (bubble_sameColor, new Vector2 (transform.position.x, transform.position.y + 0.3f), transform.rotation);
					// maxLife
					Instantiate (bubble_maxLife, new Vector2 (transform.position.x, transform.position.y + 0.7f), transform.rotation);
			} else if (isMaxLifeDone) {
				// maxLife
				Instantiate (bubble_maxLife, new Vector2 (transform.position.x, transform.position.y + 0.3f), transform.rotation);
			} else if (isSameColorDone) {
				// sameColor
				Instantiate (bubble_sameColor, new Vector2 (transform.position.x, transform.position.y + 0.3f), transform.rotation);
			}
		}
		// еШеуеируеё
		Destroy (gameObject);
	}


}
