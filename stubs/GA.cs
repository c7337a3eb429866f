// Stand-in for GameAnalytics (an analytics service): keeps and prints each design event instead of
// sending it.
using System.Collections.Generic;
using UnityEngine;

public static class GA {
	public static readonly Api API = new Api ();

	public class Api {
		public readonly DesignEvents Design = new DesignEvents ();
	}

	public class DesignEvents {
		public readonly List<string> events = new List<string> ();

		public void NewEvent (string eventName) {
			events.Add (eventName);
			Debug.Log ("[analytics] " + eventName);
		}
	}
}
