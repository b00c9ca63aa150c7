/*
 * Holds the round's state in statics, reset by Start in each new scene; gameOver clears isGame,
 * halting Manager_bubble, and shows the end canvas with its comment.
 */
using UnityEngine;
using UnityEngine.UI;

public class Manager_game : MonoBehaviour {

	// Level is 1-based.
	public static int level;
	public static bool isGame;
	public static bool isPause;
	public Controll_Start logo;
	public Controll_UI_End uiEnd;
	public Controll_result result;
	public Text comment;

	void Start () {
		level = 1;
		isGame = true;
		isPause = false;
		logo.setDisplay ();
	}

	// Called by Manager_bubble when health reaches 0.
	public void gameOver(){
		isGame = false;
		uiEnd.canvasObj.enabled = true;
		comment.text = result.commentGen ();
	}

}
