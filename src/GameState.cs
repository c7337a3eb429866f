using UnityEngine;

/// <summary>
/// Kept across scene loads; starts ads and analytics once in Start.
/// </summary>
public class GameState : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// A copy of this object in a later-loaded scene would also survive and start ads again.
		DontDestroyOnLoad (this.gameObject);
		AdManager.InitializeAdsAnalytics ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void onBackPressed()
	{
	}
}
