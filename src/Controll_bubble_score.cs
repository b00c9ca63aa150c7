/*
 * Shows a rising score popup. setDisplay picks the sprite that matches the score; then Update
 * lifts the popup 0.8 units per second and, after 1.2 seconds, fades alpha by 0.04 each frame
 * until it is destroyed about 25 frames later.
 */
using UnityEngine;

public class Controll_bubble_score : MonoBehaviour {

	private float limitAlpha;	// ьВН„еъкакеЙ
	private float alpha = 1f;	// бьЙ╦ыБсь
	private float decrimentAlphaValue = 0.04f;	// бьЙ╦ахвяв╦ухвс
	private bool isAlpha;
	private float interval = 1.2f;		// хвдць
	private float timer;
	private SpriteRenderer renderers;
	public Sprite[] image;
	private float speedY = 0.8f;	//боьд

	void Update () {
		timer += Time.deltaTime;
		if (timer > interval) {
			timer = 0;
			isAlpha = true;
		}

		// еэешеюехвс
		if (isAlpha) {
			alpha -= decrimentAlphaValue;
			GetComponent<Renderer>().material.color = new Color (1, 1, 1, alpha);
			// етвсбьЙ╦
			if (alpha <= limitAlpha) {
				isAlpha = false;
				Destroy (gameObject);
			}
		}
		transform.Translate (Vector2.up * Time.deltaTime * speedY, Space.World);

	
	}

	/// <summary>
	/// Fetches the SpriteRenderer itself, so it works straight after Instantiate, as deleteObject
	/// calls it.
	/// </summary>
	public void setDisplay(int SCORE){
		renderers = GetComponent<SpriteRenderer> ();
		// хм
		int num = 0;
		// Scores that double from 100 up to 819200 map to sprites 0 to 13, the index being the
		// number of doublings above 100; 1600 gives 4. Any other value keeps num at 0 and shows
		// the sprite for 100.
		switch (SCORE) {
		case 100:
			num = 0;
			break;
		case 200:
			num = 1;
			break;
		case 400:
			num = 2;
			break;
		case 800:
			num = 3;
			break;
		case 1600:
			num = 4;
			break;
		case 3200:
			num = 5;
			break;
		case 6400:
			num = 6;
			break;
		case 12800:
			num = 7;
			break;
		case 25600:
			num = 8;
			break;
		case 51200:
			num = 9;
			break;
		case 102400:
			num = 10;
			break;
		case 204800:
			num = 11;
			break;
		case 409600:
			num = 12;
			break;
		case 819200:
			num = 13;
			break;

		}
		renderers.sprite = image [num];
	}

}
