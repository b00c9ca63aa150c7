/*
 * Puts the Japanese or English explanation sprite on another object's Image, chosen by the system
 * language. Awake caches the Image so that Start can set it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Controller_explain : MonoBehaviour {

	public Sprite japanese;
	public Sprite english;
	public GameObject obj;
	private Image image;

	void Awake(){
		this.image = this.obj.GetComponent<Image> ();
	}

	void Start () {
		// иЇеЭ■е╖е╣еуеыехвс
		string lang = Application.systemLanguage.ToString();
		if(lang == "Japanese"){
			this.image.sprite = this.japanese;
		}else{
			this.image.sprite = this.english;
		}
	}

}
