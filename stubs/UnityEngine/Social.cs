// Stand-in for Unity's engine (UnityEngine): the Social API, whose calls go to the platform in
// Social.Active (set by GooglePlayGames.PlayGamesPlatform.Activate).
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine {

	/// <summary>
	/// Active starts null in this stub, so every call below throws until a platform is assigned;
	/// Unity instead falls back to a default platform.
	/// </summary>
	public static class Social {
		public static ISocialPlatform Active { get; set; }

		public static ILocalUser localUser { get { return Active.localUser; } }

		public static void ReportProgress (string achievementID, double progress, Action<bool> callback) {
			Active.ReportProgress (achievementID, progress, callback);
		}

		public static void ReportScore (long score, string board, Action<bool> callback) {
			Active.ReportScore (score, board, callback);
		}

		public static void LoadAchievements (Action<IAchievement[]> callback) {
			Active.LoadAchievements (callback);
		}

		public static void ShowAchievementsUI () {
			Active.ShowAchievementsUI ();
		}
	}
}

namespace UnityEngine.SocialPlatforms {

	public interface ISocialPlatform {
		ILocalUser localUser { get; }
		void ReportProgress (string achievementID, double progress, Action<bool> callback);
		void ReportScore (long score, string board, Action<bool> callback);
		void LoadAchievements (Action<IAchievement[]> callback);
		void ShowAchievementsUI ();
	}

	public interface ILocalUser {
		bool authenticated { get; }
		void Authenticate (Action<bool> callback);
	}

	public interface IAchievement {
		string id { get; }
		double percentCompleted { get; }
	}
}
