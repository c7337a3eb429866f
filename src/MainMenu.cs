/*
 * Runs the main menu. On Start it requests ads, clears the pause flag, restores the saved mute
 * setting and starts background music unless muted. The mute button toggles the "BgMusic"
 * AudioSource and the muteState indicator and saves the choice in PlayerPrefs under "mute" as 1 or
 * 0. Update polls the Android back key, which quits the application.
 */
using UnityEngine;
using System.Collections;

public class MainMenu : MonoBehaviour
{
	public tk2dSprite muteBtn;
	public GameObject muteState;
	
	public GameObject audioSource;
	
	private bool exitGame;
	
	private  void  Start ()	
	{
		
		StartCoroutine(loadAndShowAds());
		
		Constant.isPausedVar = false;
		
			exitGame = false;
		
			// Replaces any value set in the inspector; if no object named "BgMusic" exists, this
			// is null and every music call below is skipped.
			audioSource = GameObject.Find("BgMusic");
			
			// A missing key reads as 0, so a first launch starts unmuted.
			if(PlayerPrefs.GetInt("mute", 0) == 1)
			Constant.mute = true;
			else
			Constant.mute = false;
			
			if(!Constant.mute)
			{
					if (audioSource != null)
					{
						// Checking isPlaying keeps an already playing track from restarting at the
						// beginning.
						if (!audioSource.GetComponent<AudioSource>().isPlaying)
						{
								audioSource.GetComponent<AudioSource>().Play ();
						}
					}
			}
			else
			{
				muteState.SetActive(true);
				
			}
			
	}

	// Play
	public void  OnPlayPressed ()
	{
		
			if(GameObject.FindGameObjectWithTag("SoundsManager") != null)
			if(GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>() != null)
			GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>().Click();
			
		Screens.gotoScreen(Constant.scene.LevelSelection);
	}
	
	/// <summary>
	/// Clears every PlayerPrefs key, mute included. Unity also calls a method named Reset in the
	/// editor when the component is added or reset.
	/// </summary>
	public void Reset()
	{
		PlayerPrefs.DeleteAll();
	
	}

	
	public void onMutePressed()
	{
		if(!Constant.mute)
		{
				if (audioSource != null)
				{
							audioSource.GetComponent<AudioSource>().Stop ();
				}
						
				muteState.SetActive(true);
				
				PlayerPrefs.SetInt("mute", 1);
				Constant.mute = true;
		}
		else
		{

					if (audioSource != null)
					{
							audioSource.GetComponent<AudioSource>().Play ();
					}
					
					muteState.SetActive(false);
					
					PlayerPrefs.SetInt("mute", 0);
					Constant.mute = false;
		}
	}
	
	private void Update ()
	{	
		onBackPressed();
	}
	
	
	public void  onBackPressed ()
	{
		if (Application.platform == RuntimePlatform.Android)
		{		
			if (Input.GetKeyUp (KeyCode.Escape))
				{     
					// exitGame makes Quit run at most once however many back presses arrive.
					if(!exitGame)
					{
						exitGame = true;
					
						Application.Quit();
					}
				}    
		}
		
	}
	

	
	
	IEnumerator showAdsAndQuit()
    {
    		Debug.Log ("showAdsAndQuit = "+true);
    		
        	AdManager.ShowInterstitial();						
			yield return new WaitForSeconds(0.5f);		
			Application.Quit();		
    }
    
    
    
   IEnumerator loadAndShowAds()
    {
     	
			AdManager.RequestBanner(true);
			
			// Islaunched is static on AdManager. The first menu load requests an interstitial and
			// shows the launch content, and later loads show the loaded interstitial, wait 2
			// seconds and request the next one.
			if(!AdManager.Islaunched)
			{
				 	AdManager.RequestInterstitial();						
			 		AdManager.Islaunched = true;
			 		
			 		AdManager.ShowPHContent("game_launch");
			}
			else
			{
						AdManager.ShowInterstitial();						
				 		yield return new WaitForSeconds(2f);	
				 		AdManager.RequestInterstitial();
			}
			
			yield return new WaitForSeconds(0);			
			
    } 
		
		
		private void DisplayLeaderboard()
	{
		GPGSController.DisplayLeaderboard();
	}
	
	
		private void DisplayAchievements()
	{
		GPGSController.DisplayAchievement();
	}

}
