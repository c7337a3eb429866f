/*
 * xUnit tests that build small scenes on the World base, drive time with Engine.Step and
 * Engine.Run, and point, press or send messages at objects. They then check object states, sprite
 * names and the lines of Printed(), the log of audio, ads and play-games output. Host and LongDrag
 * are helper scripts that record what happened. Kept, Ids and Unlocked turn achievements into
 * comparable strings of two-digit ids. Tests that drain the log first with a bare Printed() call
 * only see lines written after that point.
 */
using System;
using System.Collections;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;
using static Scenes;

/// <summary>
/// Its coroutine finishes only after Constant._sync lets it through. A test can then read done to
/// tell whether synced coroutines are being held.
/// </summary>
public class Host : MonoBehaviour {
	public bool done;

	void Start ()
	{
		StartCoroutine (Go ());
	}

	IEnumerator Go ()
	{
		yield return Constant._sync (this);
		done = true;
	}
}

/// <summary>
/// A TouchDrag with a half-second long-touch threshold. It remembers the ScreenTouchType of its
/// last touch end before the base handler runs.
/// </summary>
public class LongDrag : TouchDrag {
	public ScreenTouchType? ended;

	public LongDrag ()
	{
		touchLongTriggTime = 0.5f;
	}

	protected override void OnTouchEnd (Vector3 tapPosition, float duration, ScreenTouchType touchType)
	{
		ended = touchType;
		base.OnTouchEnd (tapPosition, duration, touchType);
	}
}

public class GameTests : World {
	HUD hud;
	CheckLevelComplete check;

	/// <summary>
	/// Sets up the common scene plus a HUD with an inactive sparkle parent and a
	/// CheckLevelComplete. It steps one frame so they start, then drains the log so the test sees
	/// only its own output.
	/// </summary>
	void DressRoom ()
	{
		Common ();
		hud = Make ("HUD").AddComponent<HUD> ();
		hud.sparkleParent = Make ("Sparkles", hud.transform);
		hud.sparkleParent.SetActive (false);
		check = Make ("Check").AddComponent<CheckLevelComplete> ();
		Engine.Step ();
		Printed ();
	}

	// Taps an item showing spriteName with a controller changing target.
	tk2dSprite Change (string target, string spriteName)
	{
		// Reuses the sprite of an existing object with that name, or else makes one at (0, 300)
		// showing "none". Reuse is what lets a repeated target change the same sprite.
		tk2dSprite go = GameObject.Find (target)?.GetComponent<tk2dSprite> () ?? Sprite (Make (target, null, 0, 300), "none");
		GameObject item = Make ("Item", null, 100, -200);
		Sprite (item, spriteName);
		// The 50×50 box is what the pointer's ray hits.
		Box (item, 50, 50);
		ChangeSpritController c = Make ("Changer").AddComponent<ChangeSpritController> ();
		c.GO = go;
		c.Hud = hud;
		c.checkLevelComplete = check;
		PointAt (item.transform.position);
		c.gameObject.SendMessage ("updateSprit");
		// Every item sits at (100, -200). Deactivating it after the tap lets the next call's item
		// be hit instead, since inactive objects are skipped by ray casts.
		item.SetActive (false);
		Engine.Step ();
		return go;
	}

	[Fact]
	public void DressUpChangesSpritesAndShowsOneAdOnceAllFourChanged ()
	{
		DressRoom ();
		GameObject[] shelves = { Make ("Tiaras"), Make ("Necklaces"), Make ("Dresses"), Make ("Clips") };
		ShelfSampleController shelf = Make ("Shelf").AddComponent<ShelfSampleController> ();
		shelf.princesTiaras = shelves [0];
		shelf.princesNeclases = shelves [1];
		shelf.babyDresses = shelves [2];
		shelf.babyHairClipes = shelves [3];
		shelf.showBabyDress ();
		// Only the third shelf (Dresses) is expected to be active after showBabyDress.
		Assert.Equal ("FFTF", string.Concat (shelves.Select (s => s.activeSelf ? "T" : "F")));
		Assert.Contains ("plays click once", Printed ());

		Assert.Equal ("Tiara2", Change ("PrincessTiara", "Tiara2").CurrentSprite.name);
		// Half a second after a change, the sparkles are expected to be showing.
		Engine.Run (0.5f);
		Assert.True (hud.sparkleParent.activeSelf);
		// The baby dress is expected to show the tapped name with a leading "0".
		Assert.Equal ("0Dress5", Change ("BabyDress", "Dress5").CurrentSprite.name);
		Change ("PrincessNeckalce", "Pearl");
		// Three of the four targets are changed, so no ad has been shown yet.
		Assert.DoesNotContain ("[ads] Show", Printed ());
		Change ("BabyHairClip", "Bow");
		// The clip is changed twice, yet a single interstitial is expected after all four, and the
		// sparkles are hidden again by then.
		Change ("BabyHairClip", "Star");
		Engine.Run (3);
		Assert.Equal (1, Count (Printed (), "[ads] ShowInterstitial"));
		Assert.False (hud.sparkleParent.activeSelf);

		// The wardrobe finds the dress by its "PrincessDress" tag. Tapping "PrinceDress03" changes
		// it, and tapping "Hat" afterwards leaves it at "PrinceDress03".
		tk2dSprite dress = Sprite (Make ("Dress"), "PrinceDress01");
		dress.tag = "PrincessDress";
		DressItem item = Make ("Wardrobe").AddComponent<DressItem> ();
		Engine.Step ();
		foreach (string name in new[] { "PrinceDress03", "Hat" }) {
			GameObject tapped = Make (name, null, -100, 0);
			Sprite (tapped, "any");
			Box (tapped, 50, 50);
			PointAt (tapped.transform.position);
			item.gameObject.SendMessage ("updateSprit");
			tapped.SetActive (false);
		}
		Assert.Equal ("PrinceDress03", dress.CurrentSprite.name);
	}

	[Fact]
	public void ChangesOfOtherOrRepeatedTargetsOrOfNothingDoNotCompleteTheDressUp ()
	{
		DressRoom ();
		// BabyDress is repeated and Crown is not one of the four. Crown's sprite still changes,
		// but the dress-up never completes.
		foreach (string target in new[] { "PrincessTiara", "PrincessNeckalce", "BabyDress", "BabyDress", "Crown" })
			Change (target, "x");
		Engine.Run (3);
		Assert.Equal ("x", GameObject.Find ("Crown").GetComponent<tk2dSprite> ().CurrentSprite.name);
		Assert.DoesNotContain ("[ads] Show", Printed ());
		// (-200, 0) hits no box, and all items were deactivated, so the tap prints nothing.
		PointAt (new Vector3 (-200, 0));
		GameObject.Find ("Changer").SendMessage ("updateSprit");
		Engine.Run (1);
		Assert.Equal ("", Printed ());
	}

	[Fact]
	public void AmbientBirdsFlyAcrossAndObjectsTurnSwingAndSwitch ()
	{
		Common ();
		AnimController anim = Make ("Anim").AddComponent<AnimController> ();
		foreach (string kind in new[] { "Bird", "Butterfly" }) {
			GameObject prop = Make (kind);
			prop.AddComponent<tk2dSprite> ();
			Engine.Prefab (prop);
			// Uses reflection to set the AnimController field named Bird or Butterfly to the Props
			// on the prefab.
			typeof (AnimController).GetField (kind).SetValue (anim, prop.AddComponent<Props> ());
		}
		Engine.Run (0.9f);
		// The first bird is expected between 0.9 and 1.1 seconds. It then moves toward x = 0, so
		// its distance from the centre shrinks.
		Assert.Null (GameObject.Find ("Bird(Clone)"));
		Engine.Run (0.2f);
		GameObject bird = GameObject.Find ("Bird(Clone)");
		float x = bird.transform.position.x;
		Engine.Run (1);
		Assert.True (Math.Abs (bird.transform.position.x) < Math.Abs (x));
		Engine.Run (12);
		Assert.NotNull (GameObject.Find ("Butterfly(Clone)"));
		Engine.Run (67);
		Assert.False (bird.activeInHierarchy);

		Transform wheel = Make ("Wheel").AddComponent<UIRotate> ().transform;
		wheel.GetComponent<UIRotate> ().speed = 90;
		Transform bell = Make ("Bell").AddComponent<Vibration> ().transform;
		SwitchTwoObjects sw = Make ("Switch").AddComponent<SwitchTwoObjects> ();
		sw.objOpen = Make ("Open");
		sw.objClose = Make ("Close");
		sw.minOpenTime = sw.maxOpenTime = 1;
		sw.minCloseTime = sw.maxCloseTime = 2;
		Engine.Step ();
		// The bell is expected to swing between 5 and 355 degrees about z.
		Assert.Equal (5, bell.localEulerAngles.z, 3);
		Engine.Run (10 / 30f);
		Assert.Equal (355, bell.localEulerAngles.z, 3);
		Assert.True (sw.objOpen.activeSelf && !sw.objClose.activeSelf);
		Engine.Run (11 / 30f);
		Assert.Equal (5, bell.localEulerAngles.z, 3);
		// 66 = 90 degrees a second × 22/30 s, counting the step as 1/30 s plus the two runs of
		// 10/30 and 11/30 s.
		Assert.Equal (66, wheel.localEulerAngles.z, 3);
		Engine.Run (1);
		// Open for 1 s, then closed for 2 s, in turn.
		Assert.True (sw.objClose.activeSelf && !sw.objOpen.activeSelf);
		Engine.Run (2);
		Assert.True (sw.objOpen.activeSelf && !sw.objClose.activeSelf);
	}

	[Fact]
	public void PropsLeaveAtTheFarEdgeAndShowOpenOrCloseSwapsBack ()
	{
		Props right = Make ("Right", null, 340).AddComponent<Props> ();
		right.leftDirection = true;
		right.setSpeed (60);
		Props left = Make ("Left", null, -340).AddComponent<Props> ();
		left.setSpeed (60);
		SwitchTwoObjects sw = Make ("Switch").AddComponent<SwitchTwoObjects> ();
		sw.isAutoBehave = false;
		sw.objOpen = Make ("Open");
		sw.objClose = Make ("Close");
		Engine.Run (0.3f);
		// Each prop moves outward at 60 units a second: 340 + 60 × 0.3 = 358. Both are inactive by
		// 0.4 s.
		Assert.Equal (358, right.transform.position.x, 2);
		Assert.Equal (-358, left.transform.position.x, 2);
		Engine.Run (0.1f);
		Assert.False (right.gameObject.activeInHierarchy || left.gameObject.activeInHierarchy);
		// With isAutoBehave false, both objects stay active until showOpen or showClose is called.
		Assert.True (sw.objOpen.activeSelf && sw.objClose.activeSelf);

		// Shows the other object for the given second, then swaps back.
		sw.showClose (1);
		Assert.True (sw.objClose.activeSelf && !sw.objOpen.activeSelf);
		Engine.Run (1.1f);
		Assert.True (sw.objOpen.activeSelf && !sw.objClose.activeSelf);
		sw.showOpen (1);
		Assert.True (sw.objOpen.activeSelf && !sw.objClose.activeSelf);
		Engine.Run (1.1f);
		Assert.True (sw.objClose.activeSelf && !sw.objOpen.activeSelf);
	}

	[Fact]
	public void TouchDragFollowsAndReturnsEndingLongOnlyWhenHeldStill ()
	{
		Common ();
		LongDrag drag = Make ("Drag", null, 50, 50).AddComponent<LongDrag> ();
		Press (new Vector3 (100, -100));
		PointAt (new Vector3 (120, -80));
		Engine.Run (1);
		// While pressed, the object follows the pointer. When released, it is back at its start
		// (50, 50).
		Assert.Equal (new Vector3 (120, -80), drag.transform.position);
		Release ();
		// The pointer moved, so the touch ends as normal even though it was held for 1 s.
		Assert.Equal (TouchHandler.ScreenTouchType.TouchNormal, drag.ended);
		Assert.Equal (new Vector3 (50, 50), drag.transform.position);
		Press (Vector3.zero);
		Engine.Run (1);
		Release ();
		// Held still past the 0.5 s threshold, the touch ends as long.
		Assert.Equal (TouchHandler.ScreenTouchType.TouchLong, drag.ended);
	}

	[Fact]
	public void PlayGamesKeepsAchievementsAndScoresOnlyWhenSignedIn ()
	{
		Load (Constant.scene.Main_Menu_Scene);
		Engine.Step ();
		// Before sign-in, neither call keeps an achievement nor prints a play-games line.
		GPGSController.UnlockAchievementsForScore (500);
		GPGSController.saveLeaderboard (5);
		Assert.False (GPGSController.IsLoggedIn ());
		Assert.Equal ("", Kept ());
		Assert.DoesNotContain ("[play games]", Printed ());
		GPGSController.SignIn ();
		Assert.True (GPGSController.IsLoggedIn ());
		GPGSController.UnlockAchievementsForScore (30);
		// A score of 30 keeps ids 01 and 02.
		Assert.Equal ("01 02", Kept ());
		GPGSController.saveLeaderboard (42);
		Printed ();
		GameObject menu = GameObject.Find ("MainMenu");
		menu.SendMessage ("DisplayLeaderboard");
		menu.SendMessage ("DisplayAchievements");
		string printed = Printed ();
		Assert.Contains ("[play games] leaderboard screen LEADERBOARD_ID_PLACEHOLDER: best 42", printed);
		Assert.Contains ("[play games] achievements screen: ACHIEVEMENT_ID_PLACEHOLDER_02, ACHIEVEMENT_ID_PLACEHOLDER_01", printed);
	}

	/// <summary>
	/// Returns the sorted last two characters of each kept id. It gives "" unless the callback runs
	/// before LoadAchievements returns.
	/// </summary>
	static string Kept ()
	{
		string kept = "";
		Social.LoadAchievements (a => kept = string.Join (" ", a.Select (x => x.id.Substring (x.id.Length - 2)).OrderBy (id => id)));
		return kept;
	}

	/// <summary>
	/// For example, Ids(8, 4) is "08 09 10 11", and a count of 0 gives "".
	/// </summary>
	static string Ids (int first, int count)
	{
		return string.Join (" ", Enumerable.Range (first, count).Select (k => k.ToString ("00")));
	}

	static string Unlocked (Action<int> unlock, int value)
	{
		// Activates the platform and signs in again before each unlock.
		PlayGamesPlatform.Activate ();
		GPGSController.SignIn ();
		unlock (value);
		return Kept ();
	}

	[Fact]
	public void AchievementBandsKeepEveryIdUpToTheirOwn ()
	{
		int[] scores = { 9, 24, 49, 74, 99, 199, 499, 9999 }, counts = { 9, 49, 99, 499, 9999 };
		for (int band = 0; band < scores.Length; band++) {
			// Band k unlocks ids 01 to k for scores, 08 onward for health packs and 12 onward for
			// fails. So 9 unlocks none and 9999 unlocks 01 to 07.
			Assert.Equal (Ids (1, band), Unlocked (GPGSController.UnlockAchievementsForScore, scores [band]));
			if (band < counts.Length) {
				Assert.Equal (Ids (8, band), Unlocked (GPGSController.UnlockAchievementsForHealthPackCollected, counts [band]));
				Assert.Equal (Ids (12, band), Unlocked (GPGSController.UnlockAchievementsForLevelFail, counts [band]));
			}
		}
	}

	[Fact]
	public void PauseHoldsSyncedCoroutinesUntilResume ()
	{
		Host running = Make ("Running").AddComponent<Host> ();
		Engine.Run (0.1f);
		Assert.True (running.done);
		// The first call pauses and returns true, with the time scale at 0. The second call
		// resumes and returns false.
		Assert.True (Constant.pauseResumeGame () && Constant.isPausedVar);
		Assert.Equal (0, Constant.GAME_TIMESCALE);
		Host host = Make ("Host").AddComponent<Host> ();
		Engine.Run (1);
		// A coroutine started while paused stays held for a full second and finishes only after
		// the resume.
		Assert.False (host.done);
		Assert.False (Constant.pauseResumeGame () || Constant.isPausedVar);
		Assert.Equal (1, Constant.GAME_TIMESCALE);
		Engine.Run (0.1f);
		Assert.True (host.done);
	}

	[Fact]
	public void AnimateTextCountsUpAndDownToTheTarget ()
	{
		Host host = Make ("Host").AddComponent<Host> ();
		TextMesh up = host.gameObject.AddComponent<TextMesh> (), down = Make ("Down").AddComponent<TextMesh> ();
		Engine.Step ();
		Constant.AnimateText (host, up, 0, 100, 0.75f);
		Constant.AnimateText (host, down, 100, 7, 0.75f);
		Engine.Run (0.5f);
		// At 0.5 of 0.75 s, a linear count is near 67 upward and 38 downward. Both ranges leave
		// slack for frame timing.
		Assert.InRange (int.Parse (up.text), 55, 75);
		Assert.InRange (int.Parse (down.text), 30, 50);
		Engine.Run (1);
		Assert.Equal ("100", up.text);
		Assert.Equal ("7", down.text);
	}

	[Fact]
	public void EachSoundPlaysItsOwnClipUnlessMuted ()
	{
		Common ();
		GameObject sounds = GameObject.Find ("SoundsManager");
		string[] calls = { "Click", "Tick", "LevelComplete", "hintIN", "Raser", "Brush", "Rub", "DressChange", "Cagein", "Stitch", "Spoon", "Dropfall", "Globe", "Gramophone" };
		foreach (string call in calls) {
			sounds.SendMessage (call);
			// Each message's name must appear in its line, compared ignoring case.
			Assert.Equal ("[audio] SoundsManager plays " + call + " once", Printed ().Trim (), true);
		}
		Constant.mute = true;
		foreach (string call in calls)
			sounds.SendMessage (call);
		Assert.Equal ("", Printed ());
	}
}
