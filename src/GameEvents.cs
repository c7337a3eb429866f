using UnityEngine;

/// <summary>
/// Static helpers that send GameAnalytics design events; event names join level and tool with
/// colons.
/// </summary>
public class GameEvents : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	
	
	// google analytics events  ///////////////////////////////
	
	private static void  GAEvent (string eventName)
	{
			Debug.Log (eventName);
			GA.API.Design.NewEvent (eventName);
	}

	//call when level started irrespective of loaded/unloaded
	public static void  LevelStartEvent (int levelNo)
	{
	
	// Sends both a bare "LevelN" event and "LevelN:Start", for example "Level3" and
	// "Level3:Start".
	GAEvent ("Level" + levelNo);
	GAEvent ("Level" + levelNo + ":Start");
	}
	
	public static void  LevelCompleteEvent (int levelNo)
	{
	GAEvent ("Level" + levelNo + ":Completed");
	}

	
	//for ga
	
	public static void  ToolStartEvent (int levelNo, Constant.TOOLS toolTyp)
	{
			// For example level 2 with TOWEL sends "Level2:TOWEL" and then "Level2:TOWEL:Start".
			GAEvent ("Level"+levelNo+":"+toolTyp.ToString());
			GAEvent ("Level" + levelNo + ":"+toolTyp.ToString()+":Start");
	}

	public static void  ToolCompleteEvent (int levelNo, Constant.TOOLS toolTyp)
	{
			GAEvent ("Level"+levelNo+":"+toolTyp.ToString());
			GAEvent ("Level" + levelNo + ":"+toolTyp.ToString()+":Completed");
	}
}
