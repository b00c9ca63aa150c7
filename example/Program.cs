// The host's part of the game, which Unity would do: it loads the scene (Scene.cs), runs frames of
// 1/60 s and passes the player's taps in from commands typed one a line, until the input ends.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

Scene.build ();
Scene.run (1f / 60);
string line;
while ((line = Console.ReadLine ()) != null) {
	string[] word = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
	if (word.Length == 2 && word [0] == "wait" && float.TryParse (word [1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) {
		Scene.run (seconds);
	} else if (word.Length == 2 && word [0] == "tap" && int.TryParse (word [1], out int n) && n >= 1 && n <= Scene.bubbles ().Length) {
		Scene.tap (Scene.bubbles () [n - 1]);
	} else if (word.Length == 1 && word [0] == "show") {
		show ();
	} else {
		Console.WriteLine ("usage: wait SECONDS | tap N | show");
	}
}

// The screen: each object that shows something, bubbles numbered as tap takes them.
static void show(){
	Controll_bubble[] bubbles = Scene.bubbles ();
	foreach (GameObject obj in UnityEngine.Object.FindObjectsOfType (typeof(GameObject))) {
		Controll_bubble bubble = obj.GetComponent<Controll_bubble> ();
		SpriteRenderer sprite = obj.GetComponent<SpriteRenderer> ();
		Canvas canvas = obj.GetComponent<Canvas> ();
		Text text = obj.GetComponent<Text> ();
		Image image = obj.GetComponent<Image> ();
		// A bubble's line tells whether it is selected, so its ring has none.
		bool isRing = obj.transform.parent?.GetComponent<Controll_bubble> () != null;
		if (sprite == null && canvas == null && text == null && image == null || isRing || bubble != null && bubble.isDeleting) {
			continue;
		}
		string shown = string.Format (CultureInfo.InvariantCulture, "{0} at ({1:0.00}, {2:0.00})", obj.name, obj.transform.position.x, obj.transform.position.y);
		if (bubble != null) {
			shown = "#" + (Array.IndexOf (bubbles, bubble) + 1) + " " + bubble.myColor + " " + bubble.myNum + (bubble.isSelected ? " selected " : " ") + shown;
		}
		if (sprite != null) {
			shown += " sprite " + sprite.sprite?.name + " colour " + rgba (sprite.color) + " alpha " + sprite.material.color.a.ToString ("0.00", CultureInfo.InvariantCulture) + (sprite.enabled ? " on" : " off");
		}
		if (canvas != null) {
			shown += canvas.enabled ? " canvas on" : " canvas off";
		}
		if (text != null) {
			shown += " text \"" + text.text + "\"";
		}
		if (image != null) {
			shown += " image " + image.sprite?.name;
		}
		Console.WriteLine (shown);
	}
	Console.WriteLine ("level " + Manager_game.level + ", health " + Manager_bubble.Instance.health + ", total " + Manager_bubble.Instance.curTotal + (Manager_game.isGame ? "" : ", game over"));
}

static string rgba(Color c){
	return string.Format (CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", c.r, c.g, c.b, c.a);
}
