/*
 * Builds an end-of-game message from the level reached: Japanese text when the system language is
 * Japanese, English text otherwise.
 */
using UnityEngine;

public class Controll_result : MonoBehaviour {

	void Start () {
	
	}

	// еуед├Ш╝╥╝╪╝ё
	public string commentGen(){
		string comment = string.Empty;
		// The name of the Application.systemLanguage enum value is compared, so every language
		// other than Japanese falls back to English.
		string lang = Application.systemLanguage.ToString();
		if (lang == "Japanese") {
			// Level bands: below 2, 2–4, 5–8, 10–14, 15–18, 20–24, 25–28 and 30–34 each get their
			// own message. Levels 9, 19 and 29 get a near-miss message naming the next multiple of
			// ten, and 35 or higher gets the top message.
			if (Manager_game.level < 2) {
				comment = "もうちょっとやる気出そうよ。";
			} else if (2 <= Manager_game.level && Manager_game.level < 5) {
				comment = "まだまだ、だね〜。";
			} else if (5 <= Manager_game.level && Manager_game.level < 9) {
				comment = "頑張るね〜。";
			} else if (Manager_game.level == 9) {
				comment = "おしい！あとチョットでレベル10！";
			} else if (10 <= Manager_game.level && Manager_game.level < 15) {
				comment = "なかなかやるなぁ〜。";
			} else if (15 <= Manager_game.level && Manager_game.level < 19) {
				comment = "すごい！やるね！";
			} else if (Manager_game.level == 19) {
				comment = "おしい！あとチョットでレベル20！";
			} else if (20 <= Manager_game.level && Manager_game.level < 25) {
				comment = "マジすごい！";
			} else if (25 <= Manager_game.level && Manager_game.level < 29) {
				comment = "ガチですごい！";
			} else if (Manager_game.level == 29) {
				comment = "おしい！あとチョットでレベル30！";
			} else if (30 <= Manager_game.level && Manager_game.level < 35) {
				comment = "すげ〜プロだ！";
			} else {
				comment = "か、神だ、、、。";
			}
		} else {
			// Uses the same bands as the Japanese branch, so the two lists change together; for
			// example, level 19 returns "So close!" followed by a line break and "Level20 in a
			// little later."
			if (Manager_game.level < 2) {
				comment = "Are you up for it?";
			} else if (2 <= Manager_game.level && Manager_game.level < 5) {
				comment = "You have a long way to go.";
			} else if (5 <= Manager_game.level && Manager_game.level < 9) {
				comment = "Keep at it!";
			} else if (Manager_game.level == 9) {
				comment = "So close!\nLevel10 in a little later.";
			} else if (10 <= Manager_game.level && Manager_game.level < 15) {
				comment = "Pretty good!";
			} else if (15 <= Manager_game.level && Manager_game.level < 19) {
				comment = "Cool!";
			} else if (Manager_game.level == 19) {
				comment = "So close!\nLevel20 in a little later.";
			} else if (20 <= Manager_game.level && Manager_game.level < 25) {
				comment = "Great!";
			} else if (25 <= Manager_game.level && Manager_game.level < 29) {
				comment = "Amazing!";
			} else if (Manager_game.level == 29) {
				comment = "So close!\nLevel30 in a little later.";
			} else if (30 <= Manager_game.level && Manager_game.level < 35) {
				comment = "Awesome!";
			} else {
				comment = "It's divine!";
			}
		}
		return comment;
	}
	
}
