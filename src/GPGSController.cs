/*
 * Connects the game to Google Play Games through Unity's Social API. Start activates
 * PlayGamesPlatform as the active social platform and keeps this object across scene loads. SignIn
 * authenticates the local user and then loads the achievement list to log how many came back.
 * UnlockAchievement and saveLeaderboard do nothing unless the local user is already authenticated,
 * so sign-in has to finish first. Their results arrive later in callbacks and are only logged. The
 * three UnlockAchievementsFor methods turn a running count into a tier and unlock every
 * achievement ID at or below that tier.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;

public class GPGSController : MonoBehaviour
{
	
		private const string LEADERBOARD_ID = "LEADERBOARD_ID_PLACEHOLDER";
	public static string NO_OF_TIMES_LEVELFAIL_KEY="NO_OF_TIMES_LEVELFAIL_KEY";
	public static string NO_OF_TIMES_HEALTHPACK_COLLECTED_KEY="NO_OF_TIMES_HEALTHPACK_COLLECTED_KEY";

	
	public const string A_TEN_SCORE="ACHIEVEMENT_ID_PLACEHOLDER_01";
	public const string A_TWENTY_SCORE="ACHIEVEMENT_ID_PLACEHOLDER_02";
	public const string A_THIRTY_SCORE="ACHIEVEMENT_ID_PLACEHOLDER_03";
	public const string A_FORTY_SCORE="ACHIEVEMENT_ID_PLACEHOLDER_04";
	public const string A_FIFTY_SCORE="ACHIEVEMENT_ID_PLACEHOLDER_05";
	public const string A_SEVENTY_FIVE_SCORE="ACHIEVEMENT_ID_PLACEHOLDER_06";
	public const string A_HUNDRED_SCORE="ACHIEVEMENT_ID_PLACEHOLDER_07";
	
	public const string A_TEN_HEALTHPACK_COLLECTED="ACHIEVEMENT_ID_PLACEHOLDER_08";
	public const string A_TWENTY_HEALTHPACK_COLLECTED="ACHIEVEMENT_ID_PLACEHOLDER_09";
	public const string A_FIFTY_HEALTHPACK_COLLECTED="ACHIEVEMENT_ID_PLACEHOLDER_10";
	public const string A_HUNDRED_HEALTHPACK_COLLECTED="ACHIEVEMENT_ID_PLACEHOLDER_11";
	
	public const string A_TEN_LEVELFAIL="ACHIEVEMENT_ID_PLACEHOLDER_12";
	public const string A_TWENTY_LEVELFAIL="ACHIEVEMENT_ID_PLACEHOLDER_13";
	public const string A_FIFTY_LEVELFAIL="ACHIEVEMENT_ID_PLACEHOLDER_14";
	public const string A_HUNDRED_LEVELFAIL="ACHIEVEMENT_ID_PLACEHOLDER_15";
	
	
	
	
	
	
	private static GPGSController instance=null;

	// Use this for initialization
	void Start ()
	{
				instance = this;
				// Activate makes PlayGamesPlatform the object behind Social.Active;
				// DisplayLeaderboard casts Social.Active to that type and depends on this having
				// run.
				PlayGamesPlatform.Activate ();
				// The object survives scene changes, so the platform is activated once for the
				// whole session.
				DontDestroyOnLoad (gameObject);
		}
	public static void SignIn ()
	{
		try
		{
			Debug.Log("SignIn");
		   
		    // The callback runs for either outcome and loads achievements without reading success,
		    // so the list load is attempted even when authentication fails.
		    Social.localUser.Authenticate((bool success) => {
			Debug.Log("Authenticated");
			Social.LoadAchievements((IAchievement[] achievements) => {
					if (achievements.Length > 0) {
							Debug.Log ("Got " + achievements.Length + " achievement instances");
							string myAchievements = "My achievements:\n";
					Debug.Log(myAchievements);
					} else
				{
							Debug.Log ("No achievements returned");
						}
				});
			});
		}
		catch(UnityException e)
		{
			Debug.Log("achievements unlock error");
		}
	}
		
	/// <summary>
	/// Reporting 100 percent progress fully unlocks the achievement with this id. When the user is
	/// not authenticated the call does nothing and gives no feedback, and a failed report is only
	/// logged.
	/// </summary>
	public static void UnlockAchievement (string id)
	{
				try {
					if (Social.localUser.authenticated) {
						Social.ReportProgress (id, 100.0f, (bool success) => {
							if (success) {
								Debug.Log ("UnlockAchievement");
							} else {
								Debug.Log ("UnlockAchievementfailed");
							}
						});
					}
				} catch (UnityException e) {
					Debug.Log ("achievements unlock error");
				}
			
		}
	
	
	/// <summary>
	/// Submits the score to the single board named by LEADERBOARD_ID. Like UnlockAchievement, it is
	/// skipped when nobody is signed in, and the outcome is only logged.
	/// </summary>
	public static void saveLeaderboard (int score)
	{
		if (Social.localUser.authenticated) {
			Social.ReportScore (score, LEADERBOARD_ID, (bool success) => {
								if (success) {
									Debug.Log ("SaveLeaderboard");
								} else {
									Debug.Log ("SaveLeaderboardfailed");
								}
						});
				}
		}

	public static void DisplayLeaderboard ()
	{
				Debug.Log("DisplayLeaderboard");
				(Social.Active as PlayGamesPlatform).ShowLeaderboardUI (LEADERBOARD_ID);
		}
		
	/// <summary>
	/// Shows the platform's built-in achievements screen for the active social platform.
	/// </summary>
	public static void DisplayAchievement ()
	{
				Social.ShowAchievementsUI ();
		}
		
	
	/// <summary>
	/// Besides returning the flag, this starts an asynchronous achievement load when the user is
	/// signed in. The returned value is read immediately and does not wait for that load.
	/// </summary>
	public static bool IsLoggedIn ()
	{
				if (Social.localUser.authenticated) {
							Social.LoadAchievements ((IAchievement[] achievements) => {
									if (achievements.Length > 0) {
									Debug.Log ("Got " + achievements.Length + " achievement instances");
											string myAchievements = "My achievements:\n";
									Debug.Log (myAchievements);
									} else {
									Debug.Log ("No achievements returned");
										}
								});
						}
		return Social.localUser.authenticated;
		}

	/// <summary>
	/// The branches run from highest to lowest, so only the first matching tier runs, and it also
	/// unlocks every lower tier. For example, a score of 120 fails 500 and 200 and matches 100,
	/// which unlocks the FIFTY, FORTY, THIRTY, TWENTY and TEN ids. Any score below 10 unlocks
	/// nothing. Achievements that are already unlocked are simply reported again.
	/// </summary>
	public static void UnlockAchievementsForScore(int score)
	{
		if (score >= 500)
		{
			UnlockAchievement(A_HUNDRED_SCORE);
			UnlockAchievement(A_SEVENTY_FIVE_SCORE);
			UnlockAchievement(A_FIFTY_SCORE);
			UnlockAchievement(A_FORTY_SCORE);
			UnlockAchievement(A_THIRTY_SCORE);
			UnlockAchievement(A_TWENTY_SCORE);
			UnlockAchievement(A_TEN_SCORE);
		} 
		
		else if (score >= 200) 
		{
			UnlockAchievement(A_SEVENTY_FIVE_SCORE);
			UnlockAchievement(A_FIFTY_SCORE);
			UnlockAchievement(A_FORTY_SCORE);
			UnlockAchievement(A_THIRTY_SCORE);
			UnlockAchievement(A_TWENTY_SCORE);
			UnlockAchievement(A_TEN_SCORE);
		}
		
		else if (score >= 100) 
		{
			UnlockAchievement(A_FIFTY_SCORE);
			UnlockAchievement(A_FORTY_SCORE);
			UnlockAchievement(A_THIRTY_SCORE);
			UnlockAchievement(A_TWENTY_SCORE);
			UnlockAchievement(A_TEN_SCORE);
		} 
		
		else if (score >= 75) 
		{
			UnlockAchievement(A_FORTY_SCORE);
			UnlockAchievement(A_THIRTY_SCORE);
			UnlockAchievement(A_TWENTY_SCORE);
			UnlockAchievement(A_TEN_SCORE);
		} 
		
		else if (score >= 50) 
		{
			UnlockAchievement(A_THIRTY_SCORE);
			UnlockAchievement(A_TWENTY_SCORE);
			UnlockAchievement(A_TEN_SCORE);
		} 
		
		else if (score >= 25) 
		{
			UnlockAchievement(A_TWENTY_SCORE);
			UnlockAchievement(A_TEN_SCORE);
		} 
		
		else if (score >= 10) 
		{
			UnlockAchievement(A_TEN_SCORE);
		}
	}
		
		/// <summary>
		/// This uses four tiers at 10, 50, 100 and 500, and a match also unlocks every lower tier.
		/// For example, 60 fails 500 and 100, matches 50, and unlocks TWENTY and TEN.
		/// </summary>
		public static void UnlockAchievementsForLevelFail(int levelFailCount)
	{

		if (levelFailCount >= 500) 
		{
			UnlockAchievement(A_HUNDRED_LEVELFAIL);
			UnlockAchievement(A_FIFTY_LEVELFAIL);
			UnlockAchievement(A_TWENTY_LEVELFAIL);
			UnlockAchievement(A_TEN_LEVELFAIL);
		} 
		
		else if (levelFailCount >= 100) 
		{
			UnlockAchievement(A_FIFTY_LEVELFAIL);
			UnlockAchievement(A_TWENTY_LEVELFAIL);
			UnlockAchievement(A_TEN_LEVELFAIL);
		} 
		
		else if (levelFailCount >= 50) 
		{
			UnlockAchievement(A_TWENTY_LEVELFAIL);
			UnlockAchievement(A_TEN_LEVELFAIL);
		}
		
		else if (levelFailCount >= 10) 
		{
			UnlockAchievement(A_TEN_LEVELFAIL);
		}
	}

	/// <summary>
	/// Uses the same four thresholds as the level-fail method. For example, 9 unlocks nothing and
	/// 500 or more unlocks all four healthpack ids.
	/// </summary>
	public static void UnlockAchievementsForHealthPackCollected(int Count)
	{
		
		if (Count >= 500) 
		{
			UnlockAchievement(A_HUNDRED_HEALTHPACK_COLLECTED);
			UnlockAchievement(A_FIFTY_HEALTHPACK_COLLECTED);
			UnlockAchievement(A_TWENTY_HEALTHPACK_COLLECTED);
			UnlockAchievement(A_TEN_HEALTHPACK_COLLECTED);
		} 
		
		else if (Count >= 100) 
		{
			UnlockAchievement(A_FIFTY_HEALTHPACK_COLLECTED);
			UnlockAchievement(A_TWENTY_HEALTHPACK_COLLECTED);
			UnlockAchievement(A_TEN_HEALTHPACK_COLLECTED);
		} 
		
		else if (Count >= 50) 
		{
			UnlockAchievement(A_TWENTY_HEALTHPACK_COLLECTED);
			UnlockAchievement(A_TEN_HEALTHPACK_COLLECTED);
		}
		
		else if (Count >= 10) 
		{
			UnlockAchievement(A_TEN_HEALTHPACK_COLLECTED);
		}
	}


}
