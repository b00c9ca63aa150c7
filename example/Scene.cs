// The host's part, which Unity would do from the game's scene file: the scene's objects with the
// game's scripts joined where the game uses them and their fields filled as the inspector would.
// The art is missing: each sprite and clip is a blank placeholder whose name tells it apart.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scene {

	public static void build(){
		// Removes the previous scene's objects except those kept by DontDestroyOnLoad, so a second
		// build doesn't leave two of each manager.
		Host.LoadScene ();
		Manager_game game = make ("Manager_game", 0, 0).AddComponent<Manager_game> ();
		GameObject logo = make ("start_logo", 0, 1);
		// The logo starts hidden; Manager_game.Start calls logo.setDisplay on the first frame.
		draw (logo, "start_logo").enabled = false;
		game.logo = logo.AddComponent<Controll_Start> ();
		GameObject end = make ("UI_End", 0, 0);
		game.uiEnd = end.AddComponent<Controll_UI_End> ();
		game.uiEnd.canvasObj = end.AddComponent<Canvas> ();
		game.result = end.AddComponent<Controll_result> ();
		game.comment = child (end, "comment").AddComponent<Text> ();

		// At y = -6 the manager's position is where Update spawns new bubbles, with x moved by up
		// to 2 either way.
		Manager_bubble manager = make ("Manager_bubble", 0, -6).AddComponent<Manager_bubble> ();
		// The playSE methods look the AudioSource up on the manager's own object, so it must be
		// here.
		manager.gameObject.AddComponent<AudioSource> ();
		manager.se_select = new AudioClip { name = "se_select" };
		manager.se_unSelect = new AudioClip { name = "se_unSelect" };
		manager.se_ngSelect = new AudioClip { name = "se_ngSelect" };
		manager.se_lost = new AudioClip { name = "se_lost" };
		manager.game = game;
		GameObject health = make ("healthBar", -2.5f, 4.5f);
		health.transform.localScale = new Vector3 (0.2f, 1, 1);
		draw (health, "health_safe");
		manager.healthBar = health.AddComponent<Controll_healthBar> ();
		manager.healthBar.image = sprites (3, i => new[] { "health_danger", "health_warning", "health_safe" } [i]);

		GameObject score = make ("bubble_score", 0, 0, false);
		draw (score, null);
		// Fourteen sprites, score_100 up to score_819200 (100 << 13), the cap at which bubbleTen
		// stops doubling a score.
		score.AddComponent<Controll_bubble_score> ().image = sprites (14, i => "score_" + (100 << i));
		GameObject sameColor = make ("bubble_sameColor", 0, 0, false);
		draw (sameColor, "sameColor");
		sameColor.AddComponent<Controll_bubble_sameColor> ();
		GameObject maxLife = make ("bubble_maxLife", 0, 0, false);
		draw (maxLife, "maxLife");
		maxLife.AddComponent<Controll_bubble_maxLife> ();
		GameObject explosion = make ("Explosion", 0, 0, false);
		string[] colors = { "red", "blue", "green", "yellow", "all" };
		GameObject[] prefabs = new GameObject[colors.Length];
		for (int c = 0; c < colors.Length; c++) {
			prefabs [c] = make ("bubble_" + colors [c], 0, 0, false);
			draw (prefabs [c], null);
			prefabs [c].AddComponent<Rigidbody2D> ();
			prefabs [c].AddComponent<CircleCollider2D> ();
			Controll_bubble bubble = prefabs [c].AddComponent<Controll_bubble> ();
			string color = colors [c];
			// Seventeen sprites: i from 0 to 13 gives colour_0 to colour_13 and i from 14 to 16
			// gives colour_-1 to colour_-3, so i = 15 makes red_-2.
			bubble.image = sprites (17, i => color + "_" + (i > 13 ? 13 - i : i));
			bubble.isAll = color == "all";
			bubble.bubble_score = score;
			bubble.bubble_sameColor = sameColor;
			bubble.bubble_maxLife = maxLife;
			bubble.Explosion = explosion;
			// Instantiate copies children, so each bubble gets its own ring; show leaves rings
			// out.
			draw (child (prefabs [c], "bubble_selectedRing"), "selectedRing");
		}
		// The first four, one a colour, are what Update picks from evenly; the all prefab is kept
		// apart for its one-in-twenty draw.
		manager.bubble = prefabs.Take (4).ToArray ();
		manager.bubble_all = prefabs [4];

		draw (make ("selectRing", 0, 4.5f), "selectRing").gameObject.AddComponent<Controll_SelectRing> ();
		GameObject cutter = make ("cutter", 0, 5.5f);
		cutter.tag = "cutter";
		// A trigger 20 wide and 1 high at y 5.5 spans y 5 to 6, so Host sends OnTriggerEnter2D to
		// it and to a bubble when they first overlap.
		cutter.AddComponent<BoxCollider2D> ().size = new Vector2 (20, 1);
		cutter.GetComponent<BoxCollider2D> ().isTrigger = true;
		Controller_explain explain = make ("explain", 0, 0).AddComponent<Controller_explain> ();
		explain.obj = child (explain.gameObject, "explain_image");
		explain.obj.AddComponent<Image> ();
		explain.japanese = new Sprite { name = "explain_ja" };
		explain.english = new Sprite { name = "explain_en" };
		make ("UI_IxviVex", 0, 0).AddComponent<Controll_UI_Start> ();
		GameObject ad = make ("Manager_ad", 0, 0);
		ad.AddComponent<Manager_ad> ();
		ad.AddComponent<GoogleAds_interstitial> ();
	}

	// Frames of 1/60 s for the given seconds.
	public static void run(float seconds){
		// Math.Round(seconds * 60) frames: 0.1 s is 6, 0.25 s is 15, and 0.02 s rounds 1.2 down to
		// 1.
		for (int i = 0; i < Math.Round (seconds * 60); i++) {
			Host.Frame (1f / 60);
		}
	}

	// The bubbles on the screen, in the order that show numbers them.
	public static Controll_bubble[] bubbles(){
		// Prefabs are inactive and so never found; the order is the order Host made the objects.
		return UnityEngine.Object.FindObjectsOfType (typeof(Controll_bubble)).Cast<Controll_bubble> ().Where (b => !b.isDeleting).ToArray ();
	}

	public static void tap(Controll_bubble bubble){
		// As a click would: OnMouseDown goes to every script on the bubble, and tap itself doesn't
		// check whether the game is running.
		bubble.gameObject.SendMessage ("OnMouseDown", null);
	}

	// A prefab is a GameObject that the scene holds inactive.
	static GameObject make(string name, float x, float y, bool active = true){
		GameObject obj = new GameObject (name);
		obj.transform.position = new Vector2 (x, y);
		obj.SetActive (active);
		return obj;
	}

	static GameObject child(GameObject parent, string name){
		GameObject obj = new GameObject (name);
		// The child keeps a zero local position, so it sits on its parent and, through
		// activeInHierarchy, shares its parent's activity.
		obj.transform.parent = parent.transform;
		return obj;
	}

	static SpriteRenderer draw(GameObject obj, string sprite){
		SpriteRenderer renderer = obj.AddComponent<SpriteRenderer> ();
		renderer.sprite = sprite == null ? null : new Sprite { name = sprite };
		return renderer;
	}

	static Sprite[] sprites(int count, Func<int, string> name){
		return Enumerable.Range (0, count).Select (i => new Sprite { name = name (i) }).ToArray ();
	}
}
