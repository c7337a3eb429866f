/*
 * xUnit tests of the main menu, level selection and level scenes. Each opens a scene, sends
 * messages to named objects or releases Escape, and then checks what the run left behind. That
 * includes printed audio and ads lines, Application.loadedLevelName, Constant's shared state,
 * PlayerPrefs and the GA design events. Open and Send both step one frame after acting, so the
 * frame that follows has run by the time a test checks anything.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuTests : World {
	static void Open (string scene)
	{
		Load (scene);
		Engine.Step ();
	}

	static void Send (string target, string method)
	{
		GameObject.Find (target).SendMessage (method);
		Engine.Step ();
	}

	/// <summary>
	/// Releases Escape, then steps so the scripts read the key in that frame.
	/// </summary>
	static void Back ()
	{
		Input.ReleaseKey (KeyCode.Escape);
		Engine.Step ();
	}

	[Fact]
	public void MenuStartPlaysMusicRequestsLaunchAdsAndKeepsGameState ()
	{
		Open ("MainMenu");
		string printed = Printed ();
		Assert.Contains ("[audio] BgMusic plays menu-music", printed);
		Assert.Null (GameObject.Find ("MuteState"));
		// The banner request, interstitial request and game_launch content are expected in this
		// order. Removing "\r" makes the check independent of line endings.
		Assert.Contains ("[ads] RequestBanner(True)\n[ads] RequestInterstitial\n[ads] ShowPHContent(game_launch)", printed.Replace ("\r", ""));
		Assert.Contains ("[ads] InitializeAdsAnalytics", printed);
		Open ("LevelSelection");
		Assert.NotNull (GameObject.Find ("GameState"));
	}

	[Fact]
	public void MutedMenuShowsMuteStateWithoutMusic ()
	{
		PlayerPrefs.SetInt ("mute", 1);
		Open ("MainMenu");
		Assert.True (Constant.mute);
		Assert.NotNull (GameObject.Find ("MuteState"));
		Assert.DoesNotContain ("[audio] BgMusic", Printed ());
	}

	[Fact]
	public void LaterMenuVisitShowsInterstitialAndRequestsAnotherTwoSecondsLater ()
	{
		Open ("MainMenu");
		Open ("MainMenu");
		string printed = Printed ();
		// Analytics setup and the game_launch content happen once only. A second visit shows an
		// interstitial and requests the next one after 2 s.
		Assert.Equal (1, Count (printed, "[ads] InitializeAdsAnalytics"));
		Assert.Equal (1, Count (printed, "[ads] ShowPHContent"));
		Assert.Contains ("[ads] RequestBanner(True)\n[ads] ShowInterstitial", printed.Replace ("\r", ""));
		Engine.Run (1.9f);
		Assert.DoesNotContain ("[ads] RequestInterstitial", Printed ());
		Engine.Run (0.2f);
		Assert.Contains ("[ads] RequestInterstitial", Printed ());
	}

	[Fact]
	public void MenuLeavesMusicAlreadyPlaying ()
	{
		// Load without a step, with the music already playing before the menu's first frame, so
		// that frame must leave it alone.
		Load ("MainMenu");
		GameObject.Find ("BgMusic").GetComponent<AudioSource> ().Play ();
		Printed ();
		Engine.Step ();
		Assert.DoesNotContain ("[audio] BgMusic", Printed ());
	}

	[Fact]
	public void MuteButtonTogglesMusicAndTheChoiceSurvivesARestart ()
	{
		Open ("MainMenu");
		Printed ();
		Send ("MainMenu", "onMutePressed");
		Assert.Contains ("[audio] BgMusic stops", Printed ());
		Assert.NotNull (GameObject.Find ("MuteState"));

		// Rebuilds the engine and resets the static state. Only a saved mute choice can bring the
		// muted state back after this.
		Engine.Reset ();
		Scenes.Register ();
		Constant.mute = false;
		AdManager.Islaunched = false;
		Open ("MainMenu");
		Assert.NotNull (GameObject.Find ("MuteState"));
		Assert.DoesNotContain ("[audio] BgMusic", Printed ());

		Send ("MainMenu", "onMutePressed");
		Assert.Contains ("[audio] BgMusic plays menu-music", Printed ());
		Assert.Null (GameObject.Find ("MuteState"));
		Assert.False (Constant.mute);
		// The default of 1 makes 0 prove the choice was saved as unmuted rather than missing.
		Assert.Equal (0, PlayerPrefs.GetInt ("mute", 1));
	}

	[Fact]
	public void ResetWipesEverySavedSetting ()
	{
		Open ("MainMenu");
		Send ("MainMenu", "onMutePressed");
		PlayerPrefs.SetInt (Constant.ScoreKey, 5);
		Send ("MainMenu", "Reset");
		// Defaults of -1 show that both keys were deleted.
		Assert.Equal (-1, PlayerPrefs.GetInt ("mute", -1));
		Assert.Equal (-1, PlayerPrefs.GetInt (Constant.ScoreKey, -1));
	}

	[Fact]
	public void PlayClicksAndGoesToLevelSelection ()
	{
		Open ("MainMenu");
		Printed ();
		Send ("MainMenu", "OnPlayPressed");
		Assert.Contains ("[audio] SoundsManager plays click once", Printed ());
		Assert.Equal ("LevelSelection", Application.loadedLevelName);
		Assert.Equal ("LevelSelection", Constant.Current_Scene);
	}

	[Fact]
	public void PlayWhenMutedOrWithoutSoundManagerGoesSilently ()
	{
		PlayerPrefs.SetInt ("mute", 1);
		Open ("MainMenu");
		Send ("MainMenu", "OnPlayPressed");
		Assert.DoesNotContain ("[audio]", Printed ());
		Assert.Equal ("LevelSelection", Application.loadedLevelName);

		PlayerPrefs.DeleteAll ();
		Open ("MainMenu");
		// Without an active SoundsManager, Play still loads the level, just without a click.
		GameObject.Find ("SoundsManager").SetActive (false);
		Printed ();
		Send ("MainMenu", "OnPlayPressed");
		Assert.DoesNotContain ("click", Printed ());
		Assert.Equal ("LevelSelection", Application.loadedLevelName);
	}

	[Fact]
	public void AndroidBackQuitsMenuOnceAndStepsBackFromLevels ()
	{
		Application.platform = RuntimePlatform.Android;
		Open ("MainMenu");
		Back ();
		// Two back presses on the menu quit only once.
		Back ();
		Assert.True (Engine.quit);
		Assert.Equal (1, Count (Printed (), "[application] quit"));

		Constant.Current_Scene = "Level1";
		Open ("Level1");
		Printed ();
		// Back from a level clicks and goes to level selection, and from there to the main menu.
		Back ();
		Assert.Contains ("click", Printed ());
		Assert.Equal ("LevelSelection", Application.loadedLevelName);
		Assert.Equal ("LevelSelection", Constant.Current_Scene);
		Engine.Step ();
		Back ();
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		Assert.Equal ("MainMenu", Constant.Current_Scene);
	}

	[Fact]
	public void BackKeyDoesNothingOffAndroid ()
	{
		Application.platform = RuntimePlatform.IPhonePlayer;
		Open ("MainMenu");
		// On iPhone, back neither quits nor leaves the level.
		Back ();
		Assert.False (Engine.quit);
		Open ("Level1");
		Back ();
		Assert.Equal ("Level1", Application.loadedLevelName);
	}

	[Fact]
	public void LevelSelectionShowsInterstitialAndLoadsTheTappedLevel ()
	{
		Constant.Current_Scene = "LevelSelection";
		Open ("LevelSelection");
		Assert.Contains ("[ads] ShowInterstitial", Printed ());
		// The point at level button 3 makes SelectedLevel load Level3 and set both the level and
		// the scene name.
		PointAt (Scenes.LevelButton (3));
		Send ("LevelSelection", "SelectedLevel");
		Assert.Equal (3, Constant.CurrentLevel);
		Assert.Equal ("Level3", Application.loadedLevelName);
		Assert.Equal ("Level3", Constant.Current_Scene);
	}

	[Fact]
	public void TapOnNothingDoesNothingAndAButtonNotNamedByNumberThrows ()
	{
		Open ("LevelSelection");
		Printed ();
		// A point with no button leaves the scene, CurrentLevel 1 and the log as they were.
		PointAt (new Vector3 (0, -300, 0));
		Send ("LevelSelection", "SelectedLevel");
		Assert.Equal ("LevelSelection", Application.loadedLevelName);
		Assert.Equal (1, Constant.CurrentLevel);
		Assert.DoesNotContain ("click", Printed ());

		Scenes.Box (Scenes.Make ("Back", null, 0, -300), 80, 80);
		// The tapped box is named "Back" rather than by a number, so selecting it throws
		// FormatException.
		Assert.Throws<FormatException> (() => GameObject.Find ("LevelSelection").SendMessage ("SelectedLevel"));
	}

	[Fact]
	public void LevelStartSendsEventsAndRequestsInterstitialAfterOneSecond ()
	{
		Constant.Current_Scene = "Level1";
		Open ("Level1");
		// Opening a level sends its name, then its start event.
		Assert.Equal (new[] { "Level1", "Level1:Start" }, GA.API.Design.events);
		Printed ();
		Engine.Run (0.9f);
		Assert.DoesNotContain ("[ads] Request", Printed ());
		Engine.Run (0.2f);
		string printed = Printed ();
		Assert.Contains ("[ads] RequestInterstitial", printed);
		Assert.DoesNotContain ("Video", printed);
	}

	[Fact]
	public void LevelsThreeAndSixRequestVideoAndLevelSelectionSendsNoStartEvent ()
	{
		foreach (int level in new[] { 3, 6 }) {
			Constant.CurrentLevel = level;
			Engine.AddScene ("Level" + level, () => Scenes.Level ());
			Open ("Level" + level);
			Printed ();
			Engine.Run (1.1f);
			string printed = Printed ();
			// Levels 3 and 6 request a video interstitial instead of the plain one.
			Assert.Contains ("[ads] RequestVideoInterstitial", printed);
			Assert.DoesNotContain ("[ads] RequestInterstitial", printed);
		}
		GA.API.Design.events.Clear ();
		Constant.Current_Scene = "LevelSelection";
		Open ("LevelSelection");
		// Level selection sends no design event.
		Assert.Empty (GA.API.Design.events);
	}

	[Fact]
	public void NextAndPrevLoadTheNeighbourLevelReportingCompletionAndShowingAds ()
	{
		Constant.CurrentLevel = 2;
		Constant.Current_Scene = "Level2";
		Engine.AddScene ("Level3", () => Scenes.Level ());
		Open ("Level1");
		GA.API.Design.events.Clear ();
		Printed ();
		Send ("HUD", "NextLevel");
		Assert.Equal (3, Constant.CurrentLevel);
		Assert.Equal ("Level3", Application.loadedLevelName);
		Assert.Equal ("Level3", Constant.Current_Scene);
		// Next from level 2 shows an interstitial. Prev back to level 2 shows a video
		// interstitial.
		Assert.Contains ("[ads] ShowInterstitial", Printed ());

		Engine.Step ();
		Send ("HUD", "PrevLevel");
		Assert.Equal (2, Constant.CurrentLevel);
		Assert.Equal ("Level2", Application.loadedLevelName);
		Assert.Contains ("[ads] ShowVideoInterstitial", Printed ());
		// The events recorded are level 2's completion followed by Level3's two start events.
		Assert.Equal (new[] { "Level2:Completed", "Level3", "Level3:Start" }, GA.API.Design.events);
	}

	[Fact]
	public void PastTheLastOrBelowTheFirstLevelGoesToLevelSelection ()
	{
		Constant.CurrentLevel = 7;
		Constant.Current_Scene = "Level7";
		Open ("Level1");
		Printed ();
		Send ("HUD", "NextLevel");
		string printed = Printed ();
		// Next after level 7 shows game_complete content instead of an interstitial and keeps
		// CurrentLevel at 7.
		Assert.Contains ("[ads] ShowPHContent(game_complete)", printed);
		Assert.DoesNotContain ("[ads] ShowInterstitial", printed);
		Assert.Equal ("LevelSelection", Application.loadedLevelName);
		Assert.Equal (7, Constant.CurrentLevel);

		Constant.CurrentLevel = 1;
		Open ("Level1");
		// Prev from level 1 also goes to level selection and keeps CurrentLevel at 1.
		Send ("HUD", "PrevLevel");
		Assert.Equal ("LevelSelection", Application.loadedLevelName);
		Assert.Equal ("LevelSelection", Constant.Current_Scene);
		Assert.Equal (1, Constant.CurrentLevel);
	}
}
