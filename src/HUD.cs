/*
 * Drives level flow and feedback inside a scene. On start it sends a level-start event (skipped on
 * level selection), and one second later it requests a video interstitial on levels 3 and 6 or a
 * plain one otherwise. Navigation methods play a click and load the main menu, level selection, or
 * the next or previous level; stepping outside 1 to MaxLevel loads level selection. The Android
 * back key goes to level selection, or to the main menu from level selection. Completion effects
 * play a sound, sparkles and a pulsing next button, then show an ad through showAd, which also
 * sends the level-complete event.
 */
using UnityEngine;
using System.Collections;

public class HUD : MonoBehaviour {

	public GameObject sparkleParent;
	public GameObject nextButton;
	public GameObject shahzadi;
	/// <summary>
	/// Lets LevelUpForChangeDresses show its ad only once per HUD instance.
	/// </summary>
	private bool showAdAfterCompleteLevel = true;

	void Start () 
	{
		showAdAfterCompleteLevel= true;
		if(!Constant.mute){}
		LevelStart ();
		StartCoroutine(LoadAds());	
	}
	IEnumerator LoadAds ()
	{
		yield return new WaitForSeconds (1);
		// Requests the same ad type that showAd later shows for these levels.
		if (Constant.CurrentLevel == 3 || Constant.CurrentLevel == 6) {
			AdManager.RequestVideoInterstitial ();
		} else {
			AdManager.RequestInterstitial ();
		}
	}


	//Level Started
	private void LevelStart()
	{
		if (!Constant.Current_Scene.Equals (Constant.scene.LevelSelection)) {
			GameEvents.LevelStartEvent(Constant.CurrentLevel);
		}
	}

	//Level Completed
	private void LevelComplete()
	{
		GameEvents.LevelCompleteEvent(Constant.CurrentLevel);
	}
	public void BackToMainMenuScreen()
	{
		if(GameObject.FindGameObjectWithTag ("SoundsManager") != null && GameObject.FindGameObjectWithTag ("SoundsManager").GetComponent<SoundManager> () != null) {
			GameObject.FindGameObjectWithTag ("SoundsManager").GetComponent<SoundManager> ().Click ();
		}
		Screens.gotoScreen(Constant.scene.Main_Menu_Scene);
	}

	public void BackToLevelSelectionScreen()
	{
		if(GameObject.FindGameObjectWithTag ("SoundsManager") != null && GameObject.FindGameObjectWithTag ("SoundsManager").GetComponent<SoundManager> () != null) {
			GameObject.FindGameObjectWithTag ("SoundsManager").GetComponent<SoundManager> ().Click ();
		}
		Screens.gotoScreen(Constant.scene.LevelSelection);
	}

	public void NextLevel()
	{
		// StartCoroutine runs showAd up to its first yield at once, so the complete event and ad
		// show before the scene load is requested.
		StartCoroutine (showAd ());
		if(GameObject.FindGameObjectWithTag ("SoundsManager") != null && GameObject.FindGameObjectWithTag ("SoundsManager").GetComponent<SoundManager> () != null) {
			GameObject.FindGameObjectWithTag ("SoundsManager").GetComponent<SoundManager> ().Click ();
		}
		// Example: with MaxLevel 7, next on level 7 gives 8, so level selection loads and
		// CurrentLevel stays 7; on level 2 it becomes 3 and "Level3" loads.
		int nextLevel = Constant.CurrentLevel + 1;
		if (nextLevel > Constant.MaxLevel) {

			Screens.gotoScreen(Constant.scene.LevelSelection);
		}
		else{
			Constant.CurrentLevel = nextLevel;
			Screens.gotoScreen(Constant.scene.prefix + nextLevel);
		}
	}

	public void PrevLevel()
	{
		// Passing false skips the level-complete event.
		StartCoroutine (showAd (false));
		if(GameObject.FindGameObjectWithTag ("SoundsManager") != null && GameObject.FindGameObjectWithTag ("SoundsManager").GetComponent<SoundManager> () != null) {
			GameObject.FindGameObjectWithTag ("SoundsManager").GetComponent<SoundManager> ().Click ();
		}
		// Example: on level 1 this gives 0, so level selection loads and CurrentLevel stays 1.
		int prevLevel = Constant.CurrentLevel - 1;
		if (prevLevel < 1) {

			Screens.gotoScreen(Constant.scene.LevelSelection);
		}
		else{
			Constant.CurrentLevel = prevLevel;
			Screens.gotoScreen(Constant.scene.prefix + prevLevel);
		}
	}
	

	void Update()
	{ onBackPressed(); }//End of update method
	
	public void onBackPressed()
	{
		// Called every frame from Update; only a key release of Escape on Android triggers it.
		if(Application.platform == RuntimePlatform.Android)
		{
			if(Input.GetKeyUp(KeyCode.Escape))
			{ 
				backHandling();
			}
		}
	}
	public void backHandling()
	{
		// Relies on Constant.Current_Scene being kept up to date elsewhere.
		if(Constant.Current_Scene.Equals(Constant.scene.LevelSelection))
		{
			BackToMainMenuScreen();
		}
		else
		{
			BackToLevelSelectionScreen();	
		}
	}
	public void ShowSparkleAnimation(bool enable){
		
		if(enable)
		{
			if(GameObject.FindGameObjectWithTag ("SoundsManager") != null && GameObject.FindGameObjectWithTag ("SoundsManager").GetComponent<SoundManager> () != null) {
				GameObject.FindGameObjectWithTag ("SoundsManager").GetComponent<SoundManager> ().LevelComplete ();
			}

			sparkleParent.SetActive (true);
		}
		else
		{
			sparkleParent.SetActive(false);
		}		
	}
	public void ZoomInOutNextButton(bool enable){
		if(enable)
		{
			nextButton.GetComponent<ScaleUpDownAnimation>().enabled = true;
		}
		else
		{
			nextButton.GetComponent<ScaleUpDownAnimation>().enabled = false;
		}
	}
	public void LevelCompleteEffetcs()
	{
		StartCoroutine (checkLevelComplete ());

	}

	/// <summary>
	/// Timeline: after 0.5 s the sound, sparkles and pulsing button start; 2 s later the ad shows
	/// and sparkles stop, while the button keeps pulsing.
	/// </summary>
	IEnumerator checkLevelComplete()
	{
		yield return new WaitForSeconds(0.5f);
		if(GameObject.FindGameObjectWithTag ("SoundsManager") != null && GameObject.FindGameObjectWithTag ("SoundsManager").GetComponent<SoundManager> () != null) {
			GameObject.FindGameObjectWithTag ("SoundsManager").GetComponent<SoundManager> ().LevelComplete ();
		}
		ShowSparkleAnimation (true);
		ZoomInOutNextButton (true);
		yield return new WaitForSeconds(2f);
		StartCoroutine (showAd ());
		ShowSparkleAnimation (false);
	}
	/// <summary>
	/// Each call but PrevLevel's sends a level-complete event, so NextLevel after this effect reports
	/// the level again.
	/// </summary>
	IEnumerator showAd(bool levelDone = true)
	{
		if (levelDone)
			LevelComplete ();
		// The Level7 scene shows the "game_complete" content instead of an interstitial.
		if (Constant.Current_Scene.Equals(Constant.scene.Level7)) {
			AdManager.ShowPHContent("game_complete");
			Debug.Log("PH_LEVEL_EIGHT_COMPLETE = ");
		} else {
			// Levels 3 and 6 show the video interstitial, then a plain one 2 s later.
			if (Constant.CurrentLevel == 3 || Constant.CurrentLevel == 6) {
				AdManager.ShowVideoInterstitial ();
				yield return new WaitForSeconds (2);
				AdManager.ShowInterstitial ();
			} else {
				AdManager.ShowInterstitial ();
			}
		}
		yield return new WaitForSeconds (0);
	}


	/// <summary>
	/// Only the first call per scene load starts the ad and its complete event.
	/// </summary>
	public void LevelUpForChangeDresses()
	{
		if(showAdAfterCompleteLevel)
		{
			showAdAfterCompleteLevel = false;
			StartCoroutine (showAd ());
		}
	}
	public void onSpriteChange() 
	{
		StartCoroutine (spriteChangeEffects ());
		
	}
	/// <summary>
	/// Overlapping calls each turn the sparkles off after their own 2.5 s, so an earlier call can
	/// end a later call's sparkle early.
	/// </summary>
	IEnumerator spriteChangeEffects() 
	{
		yield return new WaitForSeconds(0.5f);
		ShowSparkleAnimation (true);
		yield return new WaitForSeconds(2f);
		ShowSparkleAnimation (false);
	}
}
