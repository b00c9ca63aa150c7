/*
 * Hides the assigned canvas when the scene starts, so the canvas begins invisible.
 */
using UnityEngine;
using UnityEngine.UI;

public class Controll_UI_End : MonoBehaviour {

	public Canvas canvasObj;

	void Start(){
		canvasObj.enabled = false;
	}

}
