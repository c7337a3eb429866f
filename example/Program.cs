using UnityEngine;

/// <summary>
/// Does Unity's part for the game's scripts: loads the main menu, steps the frames and plays a short
/// session as a player would, from the menu to level 2. What the scripts and the stand-ins print is
/// the output.
/// </summary>
public static class Program {

	// The screen point over a world point, with the camera at the origin.
	static Vector3 Screen (Vector3 world)
	{
		return new Vector3 (world.x + UnityEngine.Screen.width / 2f, world.y + UnityEngine.Screen.height / 2f, 0);
	}

	static void Say (string what)
	{
		Debug.Log ("--- player: " + what);
	}

	public static int Main ()
	{
		Scenes.Register ();
		Application.LoadLevel (Constant.scene.Main_Menu_Scene);
		Engine.Run (1f);

		Say ("presses Play");
		GameObject.Find ("MainMenu").SendMessage ("OnPlayPressed");
		Engine.Run (1f);

		Say ("taps the level 1 button");
		Input.mousePosition = Screen (Scenes.LevelButton (1));
		GameObject.Find ("LevelSelection").SendMessage ("SelectedLevel");
		Engine.Run (1.5f);

		Say ("presses on the towel");
		Input.mousePosition = Screen (GameObject.Find ("TOWEL").transform.position);
		Input.SetMouseButton (0, true);
		Engine.Run (0.5f);

		Say ("drags it onto the dirt and holds it there");
		Input.mousePosition = Screen (GameObject.Find ("Dirt").transform.position);
		Engine.Run (3f);
		Debug.Log ("dirt alpha: " + GameObject.Find ("Dirt0").GetComponent<tk2dSprite> ().color.a);
		Engine.Run (3f);
		Debug.Log ("tick at " + GameObject.Find ("Tick").transform.localPosition);

		Say ("lets go");
		Input.SetMouseButton (0, false);
		Engine.Run (1f);
		Debug.Log ("towel back at " + GameObject.Find ("TOWEL").transform.localPosition);

		Say ("presses Next");
		GameObject.Find ("HUD").SendMessage ("NextLevel");
		Engine.Run (1f);
		Debug.Log ("session over in " + Application.loadedLevelName + " (Current_Scene " + Constant.Current_Scene + ")");
		return 0;
	}
}
