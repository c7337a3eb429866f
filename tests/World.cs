using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is shared, so the tests run one after another.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh world: no objects, no saved settings, the game's statics as at launch,
/// the example's scenes registered, and what is printed captured.
/// </summary>
public abstract class World : IDisposable {
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter ();

	protected World ()
	{
		Engine.Reset ();
		PlayerPrefs.DeleteAll ();
		Scenes.Register ();
		Constant.CurrentLevel = 1;
		Constant.Current_Scene = Constant.scene.Main_Menu_Scene;
		Constant.mute = false;
		Constant.isPausedVar = false;
		Constant.GAME_TIMESCALE = 1;
		AdManager.Islaunched = false;
		GA.API.Design.events.Clear ();
		Console.SetOut (output);
	}

	public void Dispose ()
	{
		Console.SetOut (console);
	}

	/// <summary>
	/// What was printed since the last call.
	/// </summary>
	protected string Printed ()
	{
		string text = output.ToString ();
		output.GetStringBuilder ().Clear ();
		return text;
	}

	protected static int Count (string text, string part)
	{
		return text.Split (part).Length - 1;
	}

	protected static void Load (string scene)
	{
		Application.LoadLevel (scene);
		Engine.Step ();
	}

	/// <summary>
	/// Points the mouse at a world point (the camera is at the origin).
	/// </summary>
	protected static void PointAt (Vector3 world)
	{
		Input.mousePosition = new Vector3 (world.x + Screen.width / 2f, world.y + Screen.height / 2f, 0);
	}

	protected static void Press (Vector3 world)
	{
		PointAt (world);
		Input.SetMouseButton (0, true);
		Engine.Step ();
	}

	protected static void Release ()
	{
		Input.SetMouseButton (0, false);
		Engine.Step ();
	}
}
