/*
 * Fades its object out and then destroys it. Once 1.6 seconds pass, the renderer's alpha drops by
 * 0.02 each frame and reaches the zero limit after about 50 frames. setDisplay turns the renderer
 * back on.
 */
using UnityEngine;

public class Controll_Start : MonoBehaviour {

	private float limitAlpha;	// ьВН„еъкакеЙ
	private float alpha = 1f;	// бьЙ╦ыБсь
	private float decrimentAlphaValue = 0.02f;	// бьЙ╦ахвяв╦ухвс
	private bool isAlpha;
	private float interval = 1.6f;		// хвдць
	private float timer;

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

	}

	public void setDisplay(){
		GetComponent<Renderer>().enabled = true;
	}

}
