/*
 * Runs the bubble field. While isGame holds, each frame it raises every bubble that isn't popping.
 * About once a second it spawns one at its own position, one time in twenty from the all prefab.
 * It keeps curTotal, the sum of the selected numbers, and pops the selected set when that sum is
 * exactly 10, then raises the level. It also pops a whole colour or every bubble on request, and
 * lowers health towards game over.
 */
using UnityEngine;
using System.Collections.Generic;

public class Manager_bubble : MonoBehaviour
{
	/// <summary>
	/// Cached after one search; when a new scene destroys this manager, the cache compares equal to
	/// null and the next call finds the new one.
	/// </summary>
	protected static Manager_bubble instance;

	public static Manager_bubble Instance
	{
		get
		{
			if(instance == null)
			{
				instance = (Manager_bubble)FindObjectOfType(typeof(Manager_bubble));
			}
			return instance;
		}
	}

	public GameObject[] bubble;	// one prefab a colour, each named bubble_<colour>
	public GameObject bubble_all;
	public Controll_healthBar healthBar;
	public Manager_game game;
	public AudioClip se_select;
	public AudioClip se_unSelect;
	public AudioClip se_ngSelect;
	public AudioClip se_lost;
	public int curTotal;
	public float health = 100f;
	private float interval = 1f;
	private float timer;

	void Update () {
		if (!Manager_game.isGame) {
			return;
		}
		foreach (Controll_bubble b in bubbles ()) {
			b.moveUp ();
		}
		timer += Time.deltaTime;
		if (timer > interval) {
			// Resetting to 0 drops the overshoot, so spawns come a little more than a second
			// apart.
			timer = 0;
			GameObject prefab = Random.Range (0, 20) == 0 ? bubble_all : bubble [Random.Range (0, bubble.Length)];
			Instantiate (prefab, new Vector2 (transform.position.x + Random.Range (-2f, 2f), transform.position.y), transform.rotation);
		}
	}

	// The bubbles that are not popping.
	private List<Controll_bubble> bubbles(){
		List<Controll_bubble> list = new List<Controll_bubble> ();
		foreach (Controll_bubble b in FindObjectsOfType (typeof(Controll_bubble))) {
			if (!b.isDeleting) {
				list.Add (b);
			}
		}
		return list;
	}

	// The total may not pass 10.
	public bool addCurTotal(int num){
		// Only the top is checked: from 8, adding 3 fails and leaves 8, but any negative num
		// passes.
		if (curTotal + num > 10) {
			return false;
		}
		curTotal += num;
		return true;
	}
	public bool substractCurTotal(int num){
		return addCurTotal (-num);
	}

	public void bubbleTen(){
		if (curTotal != 10) {
			return;
		}
		List<Controll_bubble> selected = bubbles ().FindAll (b => b.isSelected);
		bool isSameColor = selected.TrueForAll (b => b.myColor == selected [0].myColor);
		int score = 100;
		// Scores go 100, 200, 400 and so on in the order FindObjectsOfType gives the bubbles, not
		// the order they were tapped; from the 14th on each gets 819200.
		foreach (Controll_bubble b in selected) {
			b.setScore (score);
			if (score < 819200) {
				score *= 2;
			}
			if (isSameColor) {
				b.setSameColorDone ();
			}
			if (health == 100f) {
				b.setMaxLifeDone ();
			}
			b.deleteObject ();
		}
		curTotal = 0;
		Manager_game.level++;
	}

	public void bubbleX(string color){
		foreach (Controll_bubble b in bubbles ()) {
			if (b.myColor == color) {
				pop (b);
			}
		}
	}
	public void bubbleXAll(){
		foreach (Controll_bubble b in bubbles ()) {
			pop (b);
		}
	}
	private void pop(Controll_bubble b){
		if (b.isSelected) {
			curTotal -= b.myNum;
		}
		b.deleteObject ();
	}

	public void decrimentHealth(){
		health -= 10;
		healthBar.setMyScale (health);
		if (health <= 0) {
			game.gameOver ();
		}
	}

	public void unSelectAll(){
		foreach (Controll_bubble b in bubbles ()) {
			b.unSelect ();
		}
		curTotal = 0;
	}

	public void playSE_bubble_select(){
		GetComponent<AudioSource> ().PlayOneShot (se_select);
	}
	public void playSE_bubble_unSelect(){
		GetComponent<AudioSource> ().PlayOneShot (se_unSelect);
	}
	public void playSE_bubble_ngSelect(){
		GetComponent<AudioSource> ().PlayOneShot (se_ngSelect);
	}
	public void playSE_bubble_lost(){
		GetComponent<AudioSource> ().PlayOneShot (se_lost);
	}

}
