/*
 * Drives the example's scene through xUnit: each test sets bubble numbers and colours by hand,
 * taps, runs frames and checks live objects and the game's statics. The constructor builds a fresh
 * English-culture scene and runs 0.1 s, so every script has woken and started and
 * Manager_game.Start has reset level and isGame. Parallel runs are off because Host's object list
 * and the statics are process-wide.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Through the scene that the example builds. The scene and the game's statics are shared, so each
// test starts a new scene.
public class GameTests {

	public GameTests(){
		CultureInfo.CurrentUICulture = new CultureInfo ("en-US");
		Scene.build ();
		Scene.run (0.1f);
	}

	/// <summary>
	/// Read afresh on each use, so after a rebuild it is the new scene's manager.
	/// </summary>
	static Manager_bubble manager => Manager_bubble.Instance;

	static T find<T>() where T : Object {
		return (T)Object.FindObjectOfType (typeof(T));
	}

	static string[] sprites<T>() where T : Component {
		// Sprite names of every live object holding T; the inactive prefabs aren't found, so this
		// counts only the pop-ups on screen.
		return Object.FindObjectsOfType (typeof(T)).Select (p => ((T)p).GetComponent<SpriteRenderer> ().sprite?.name).ToArray ();
	}

	// Frames until at least count bubbles are on the screen.
	static Controll_bubble[] spawn(int count){
		while (Scene.bubbles ().Length < count) {
			Scene.run (0.5f);
		}
		return Scene.bubbles ();
	}

	static void runWhile(System.Func<bool> condition){
		// At most 600 steps of 0.1 s, 60 s of game time; if the condition still holds then, the
		// asserts after it fail instead of the loop hanging.
		for (int i = 0; i < 600 && condition (); i++) {
			Scene.run (0.1f);
		}
	}

	[Fact]
	public void startShowsTheLogoThenPlays(){
		Assert.Equal (1, Manager_game.level);
		Assert.True (Manager_game.isGame);
		Assert.True (find<Controll_Start> ().GetComponent<Renderer> ().enabled);
		Assert.Null (find<Controll_UI_Start> ());
		Assert.False (find<Controll_UI_End> ().canvasObj.enabled);
		Scene.run (2.2f);
		// At 2.3 s from the start the logo is still there, and by 2.6 s it has gone.
		Assert.NotNull (find<Controll_Start> ());
		Scene.run (0.3f);
		Assert.Null (find<Controll_Start> ());
	}

	[Fact]
	public void explanationFollowsTheSystemLanguage(){
		Assert.Equal ("explain_en", find<Controller_explain> ().obj.GetComponent<Image> ().sprite.name);
		CultureInfo.CurrentUICulture = new CultureInfo ("ja-JP");
		Scene.build ();
		Scene.run (0.1f);
		Assert.Equal ("explain_ja", find<Controller_explain> ().obj.GetComponent<Image> ().sprite.name);
	}

	[Fact]
	public void bubblesSpawnAndRise(){
		Controll_bubble first = spawn (2) [0];
		float y = first.transform.position.y;
		Scene.run (1);
		Assert.True (first.transform.position.y > y);
		foreach (Controll_bubble b in Scene.bubbles ()) {
			Assert.InRange (b.transform.localScale.x, 0.39f, 0.71f);
			Assert.Contains (b.myNum, b.isAll ? new[] { 13 } : Enumerable.Range (0, 11));
		}
	}

	[Fact]
	public void tapsSelectUnselectAndRefuse(){
		Controll_bubble[] b = spawn (2);
		Renderer ring = b [0].transform.FindChild ("bubble_selectedRing").GetComponent<Renderer> ();
		SpriteRenderer selectRing = find<Controll_SelectRing> ().GetComponent<SpriteRenderer> ();
		// 4 + 7 would make 11, so the second tap is refused, leaving the total at 4 and turning
		// the select ring red, which is white again within 0.25 s.
		b [0].myNum = 4;
		b [1].myNum = 7;
		Scene.tap (b [0]);
		Assert.True (b [0].isSelected && ring.enabled);
		Assert.Equal (4, manager.curTotal);
		Scene.tap (b [1]);
		Assert.False (b [1].isSelected);
		Assert.Equal (4, manager.curTotal);
		Assert.Equal (Color.red, selectRing.color);
		Scene.run (0.25f);
		Assert.Equal (Color.white, selectRing.color);
		Scene.tap (b [0]);
		Assert.False (b [0].isSelected || ring.enabled);
		Assert.Equal (0, manager.curTotal);
	}

	[Fact]
	public void aTenPopsWithScorePopUps(){
		Controll_bubble[] b = spawn (3);
		for (int i = 0; i < 3; i++) {
			// 3 + 3 + 4 = 10 in red at full health: all three pop, scoring 100, 200 and 400, each
			// with a sameColor and a maxLife pop-up, and the level goes to 2.
			b [i].myNum = i == 2 ? 4 : 3;
			b [i].myColor = "red";
			Scene.tap (b [i]);
		}
		Assert.True (b.Take (3).All (bubble => bubble.isDeleting));
		Assert.Equal (0, manager.curTotal);
		Assert.Equal (2, Manager_game.level);
		Assert.Equal (new[] { "score_100", "score_200", "score_400" }, sprites<Controll_bubble_score> ());
		Assert.Equal (3, sprites<Controll_bubble_sameColor> ().Length);
		Assert.Equal (3, sprites<Controll_bubble_maxLife> ().Length);
		Scene.run (2);
		Assert.Empty (sprites<Controll_bubble_score> ().Concat (sprites<Controll_bubble_sameColor> ()));

		// Two colours below full health: scores only.
		manager.decrimentHealth ();
		b = spawn (2);
		b [0].myNum = 6;
		b [0].myColor = "red";
		b [1].myNum = 4;
		b [1].myColor = "blue";
		Scene.tap (b [0]);
		Scene.tap (b [1]);
		Assert.Equal (2, sprites<Controll_bubble_score> ().Length);
		Assert.Empty (sprites<Controll_bubble_sameColor> ().Concat (sprites<Controll_bubble_maxLife> ()));
	}

	[Fact]
	public void tenPopsItsColourAndThirteenPopsAll(){
		Controll_bubble[] b = spawn (4);
		// A colour that no other bubble has.
		b [0].myNum = 2;
		b [0].myColor = "pink";
		b [1].myNum = 10;
		b [1].myColor = "pink";
		b [2].myNum = 5;
		Scene.tap (b [0]);
		// Tapping the 10 pops both pink bubbles even though 2 + 10 passes 10, and the total falls
		// back to 0.
		Scene.tap (b [1]);
		Assert.True (b [0].isDeleting && b [1].isDeleting && !b [2].isDeleting);
		Assert.Equal (0, manager.curTotal);
		Scene.tap (b [2]);
		b [3].myNum = 13;
		// With 5 selected, a 13 pops every bubble and the total returns to 0.
		Scene.tap (b [3]);
		Assert.Empty (Scene.bubbles ());
		Assert.Equal (0, manager.curTotal);
	}

	[Fact]
	public void aLostBubbleCostsHealth(){
		Controll_bubble[] b = spawn (2);
		b [0].myNum = 1;
		b [1].myNum = 2;
		Scene.tap (b [0]);
		Scene.tap (b [1]);
		// Waits for the first lost bubble: the oldest, b[0], is destroyed and so compares equal to
		// null, and the whole selection is dropped.
		runWhile (() => manager.health == 100);
		Assert.Equal (90, manager.health);
		Assert.True (b [0] == null);
		Assert.False (b [1].isSelected);
		Assert.Equal (0, manager.curTotal);
		Transform bar = find<Controll_healthBar> ().transform;
		// The bar's y scale is expected to be health / 100: 0.9 now and 0.2 after seven more
		// losses.
		Assert.Equal (0.9f, bar.localScale.y, 3);
		// The bar's sprite by band, at 80 down to 20.
		foreach (string band in new[] { "safe", "safe", "safe", "safe", "warning", "warning", "danger" }) {
			manager.decrimentHealth ();
			Assert.Equal ("health_" + band, bar.GetComponent<SpriteRenderer> ().sprite.name);
		}
		Assert.Equal (0.2f, bar.localScale.y, 3);
	}

	[Fact]
	public void gameOverAtZeroHealth(){
		// Untapped, every bubble is in time lost, and ten losses take health from 100 to 0.
		runWhile (() => Manager_game.isGame);
		Assert.Equal (0, manager.health);
		Assert.True (find<Controll_UI_End> ().canvasObj.enabled);
		Assert.Equal ("Are you up for it?", find<Text> ().text);
		Object newest = Scene.bubbles ().Last ();
		Scene.run (2);
		// No bubble spawns after game over: either all have gone or the newest is still last.
		Assert.True (Scene.bubbles ().Length == 0 || Scene.bubbles ().Last () == newest);
	}

	[Fact]
	public void adManagerOutlivesItsScene(){
		Manager_ad ad = Manager_ad.Instance;
		Assert.True (ad != null);
		Scene.build ();
		Assert.True (ad != null);
		Assert.Same (ad, Manager_ad.Instance);
	}

	[Fact]
	public void eachLevelDrawsFromItsWholeTable(){
		int[] levels = { 1, 10, 15, 25 };
		int[] lowest = { 0, -3, -3, -2 };
		for (int k = 0; k < levels.Length; k++) {
			Scene.build ();
			// One frame starts Manager_game, so its reset of level comes before the level set
			// below.
			Scene.run (0.02f);
			Manager_game.level = levels [k];
			for (int i = 0; i < 1000; i++) {
				// 1000 clones of the red prefab, each woken by Instantiate at once, so every
				// number the level can draw should turn up.
				Object.Instantiate (manager.bubble [0], new Vector3 (), Quaternion.identity);
			}
			Scene.run (0.02f);
			int[] drawn = Scene.bubbles ().Where (b => !b.isAll).Select (b => b.myNum).Distinct ().OrderBy (n => n).ToArray ();
			// Expected numbers run from lowest to 10: 0 to 10 at level 1, -3 to 10 at levels 10
			// and 15, and -2 to 10 at level 25.
			Assert.Equal (Enumerable.Range (lowest [k], 11 - lowest [k]), drawn);
		}
	}

	[Fact]
	public void speedIsByLevelAndStaysPastLevel40(){
		foreach ((int level, float speed) in new[] { (1, 0.07f), (41, 0.9f) }) {
			Manager_game.level = level;
			GameObject bubble = Object.Instantiate (manager.bubble [0], new Vector3 (), Quaternion.identity);
			Assert.Equal (speed, bubble.GetComponent<Rigidbody2D> ().velocity.y, 4);
		}
	}

	[Fact]
	public void theTotalMayNotPassTen(){
		// 8 fits; 3 more would make 11; substractCurTotal(-3) is the same +3; -3 gives 5, and
		// substractCurTotal(-5) adds 5 back to 10.
		Assert.True (manager.addCurTotal (8));
		Assert.False (manager.addCurTotal (3));
		Assert.False (manager.substractCurTotal (-3));
		Assert.True (manager.addCurTotal (-3));
		Assert.True (manager.substractCurTotal (-5));
		Assert.Equal (10, manager.curTotal);
	}

	[Fact]
	public void commentBandsAtTheirEdges(){
		int[] levels = { 9, 10, 19, 29, 35 };
		string[] english = { "So close!\nLevel10 in a little later.", "Pretty good!", "So close!\nLevel20 in a little later.", "So close!\nLevel30 in a little later.", "It's divine!" };
		string[] japanese = { "おしい！あとチョットでレベル10！", "なかなかやるなぁ〜。", "おしい！あとチョットでレベル20！", "おしい！あとチョットでレベル30！", "か、神だ、、、。" };
		for (int i = 0; i < levels.Length; i++) {
			Manager_game.level = levels [i];
			CultureInfo.CurrentUICulture = new CultureInfo ("en-US");
			Assert.Equal (english [i], find<Controll_result> ().commentGen ());
			CultureInfo.CurrentUICulture = new CultureInfo ("ja-JP");
			Assert.Equal (japanese [i], find<Controll_result> ().commentGen ());
		}
	}
}
