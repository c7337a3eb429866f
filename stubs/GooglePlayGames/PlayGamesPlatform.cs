// Stand-in for Google Play Games (a sign-in service, not rebuilt): the platform behind Unity's Social
// API. Its local user signs in when asked; the achievements and scores reported are kept for as long as
// the program runs, and its screens are printed instead of shown.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames {

	public class PlayGamesPlatform : ISocialPlatform {
		readonly LocalUser user = new LocalUser ();
		readonly Dictionary<string, Achievement> achievements = new Dictionary<string, Achievement> ();
		readonly Dictionary<string, long> scores = new Dictionary<string, long> ();

		/// <summary>
		/// Makes a platform the one behind Social.
		/// </summary>
		public static PlayGamesPlatform Activate () {
			var platform = new PlayGamesPlatform ();
			Social.Active = platform;
			return platform;
		}

		public ILocalUser localUser { get { return user; } }

		public void ReportProgress (string achievementID, double progress, Action<bool> callback) {
			if (user.authenticated)
				achievements [achievementID] = new Achievement { id = achievementID, percentCompleted = progress };
			Debug.Log ("[play games] achievement " + achievementID + " at " + progress + "%: " + (user.authenticated ? "kept" : "refused, signed out"));
			callback (user.authenticated);
		}

		public void ReportScore (long score, string board, Action<bool> callback) {
			if (user.authenticated)
				scores [board] = score;
			Debug.Log ("[play games] score " + score + " on " + board + ": " + (user.authenticated ? "kept" : "refused, signed out"));
			callback (user.authenticated);
		}

		public void LoadAchievements (Action<IAchievement[]> callback) {
			callback (new List<IAchievement> (achievements.Values).ToArray ());
		}

		public void ShowAchievementsUI () {
			Debug.Log ("[play games] achievements screen: " + string.Join (", ", achievements.Keys));
		}

		public void ShowLeaderboardUI (string leaderboardId) {
			long score;
			Debug.Log ("[play games] leaderboard screen " + leaderboardId + ": " + (scores.TryGetValue (leaderboardId, out score) ? "best " + score : "no score"));
		}

		class LocalUser : ILocalUser {
			public bool authenticated { get; private set; }

			public void Authenticate (Action<bool> callback) {
				authenticated = true;
				Debug.Log ("[play games] signed in");
				callback (true);
			}
		}

		class Achievement : IAchievement {
			public string id { get; set; }
			public double percentCompleted { get; set; }
		}
	}
}
