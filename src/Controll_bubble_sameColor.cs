/*
 * Shows a bonus popup that rises steadily at 0.8 units per second. After 1.2 seconds it fades by
 * 0.04 alpha each frame and is destroyed about 25 frames later, when alpha reaches 0.
 */
using UnityEngine;

public class Controll_bubble_sameColor : MonoBehaviour {

	private float limitAlpha;	// ьВН„еъкакеЙ
	private float alpha = 1f;	// бьЙ╦ыБсь
	private float decrimentAlphaValue = 0.04f;	// бьЙ╦ахвяв╦ухвс
	private bool isAlpha;
	private float interval = 1.2f;		// хвдць
	private float timer;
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
		// The popup keeps rising every frame, including while it fades, right up to its
		// destruction.
		transform.Translate (Vector2.up * Time.deltaTime * speedY, Space.World);


	}
}
