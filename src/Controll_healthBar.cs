/*
 * Resizes and recolours a vertical health bar. Start records the bar's full height, and setMyScale
 * scales the bar to health out of 100, swapping sprites at the 30% and 50% thresholds.
 */
using UnityEngine;

public class Controll_healthBar : MonoBehaviour {

	private SpriteRenderer renderers;
	public Sprite[] image;
	// End.ьДхюешеФе
	private float healthBarHeight;
	
	private float dangerPer = 0.3f;
	private float warningPer = 0.5f;
	private float localMaxHealth = 100f;

	void Start(){
		renderers = GetComponent<SpriteRenderer> ();
		healthBarHeight = transform.localScale.y;
	}

	// еуговцод
	// хьхчех╟ев╕е╒вСх╚ьДхвсеытюш
	public void setMyScale(float health){

		// еуштеыбпале╧
		if (health / localMaxHealth < dangerPer) {
			renderers.sprite = image[0];
		} else if (health / localMaxHealth < warningPer) {
			renderers.sprite = image[1];
		} else {
			renderers.sprite = image[2];
		}
		// Relies on Start having already run, because both renderers and healthBarHeight are set
		// there.
		transform.localScale = new Vector3 (0.2f, (health / localMaxHealth) * healthBarHeight, 1f);
		// Negative health would give a negative height, which would flip the sprite, so the height
		// is clamped to zero.
		if (transform.localScale.y < 0) {
			transform.localScale = new Vector3 (0.2f, 0, 1);
		}
	}

}
