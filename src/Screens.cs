using UnityEngine;

/// <summary>
/// Moves between the game's screens, remembering the current one in Constant.Current_Scene.
/// </summary>
public class Screens {

	public static void gotoScreen (string screenName)
	{
		Constant.Current_Scene = screenName;
		Application.LoadLevel (screenName);
	}
}
