/*
 * Deactivates its own GameObject on Awake, but only when the object has one specific name; objects
 * with other names stay active.
 */
using UnityEngine;

public class Controll_UI_Start : MonoBehaviour {

	void Awake(){
		if(gameObject.name == "UI_IxviVex"){
			gameObject.SetActive(false);
		}
	}

}
