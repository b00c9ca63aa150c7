/*
 * Flashes the selection-ring sprite red when a pick is rejected. The first enabled instance
 * becomes the static Singleton that bubbles call, and a coroutine turns the sprite white again
 * after 0.2 seconds.
 */
using UnityEngine;
using System.Collections;

public class Controll_SelectRing : MonoBehaviour {

	// вихкВ┐е▒е│е▒е┘ихшДъмт▀вд╡═
	public static Controll_SelectRing Singleton;

	public void OnEnable()
	{
		if(Singleton == null)
		{
			Singleton = this;
		}
	}

	// вЇв╩е▐ухвсешвуеЙъукши
	public void setRed(){
		if (!Manager_game.isGame) {
			return;
		}
		GetComponent<SpriteRenderer>().color = Color.red;
		// Each call starts its own coroutine, so overlapping flashes each reset the colour 0.2
		// seconds after their own call.
		StartCoroutine(setBlack());
	}
	IEnumerator setBlack(){
		yield return new WaitForSeconds(0.2f);
		GetComponent<SpriteRenderer>().color = Color.white;
	}

}
