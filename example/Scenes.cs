using UnityEngine;

/// <summary>
/// What Unity's scene files would hold: the objects of the main menu, the level selection and level 1,
/// made in code with the game's scripts and the fields a scene sets.
/// </summary>
public static class Scenes {

	public static void Register ()
	{
		Engine.AddScene (Constant.scene.Main_Menu_Scene, MainMenu);
		Engine.AddScene (Constant.scene.LevelSelection, LevelSelection);
		Engine.AddScene (Constant.scene.Level1, Level1);
	}

	public static GameObject Make (string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
	{
		var go = new GameObject (name);
		if (parent != null)
			go.transform.SetParent (parent, false);
		go.transform.localPosition = new Vector3 (x, y, z);
		return go;
	}

	public static Collider Box (GameObject go, float width, float height, bool isTrigger = false)
	{
		Collider box = go.AddComponent<Collider> ();
		box.size = new Vector3 (width, height, 40);
		box.isTrigger = isTrigger;
		return box;
	}

	public static tk2dSprite Sprite (GameObject go, string spriteName)
	{
		tk2dSprite sprite = go.AddComponent<tk2dSprite> ();
		sprite.SetSprite (spriteName);
		return sprite;
	}

	/// <summary>
	/// The objects every scene has: the sound manager and the camera.
	/// </summary>
	public static void Common ()
	{
		GameObject sounds = Make ("SoundsManager");
		sounds.tag = "SoundsManager";
		sounds.AddComponent<AudioSource> ();
		SoundManager manager = sounds.AddComponent<SoundManager> ();
		foreach (var field in typeof (SoundManager).GetFields ()) {
			if (field.FieldType == typeof (AudioClip))
				field.SetValue (manager, new AudioClip (field.Name.Replace ("Clip", "")));
		}
		GameObject camera = Make ("tk2dCamera", null, 0, 0, -10);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera> ();
	}

	static void MainMenu ()
	{
		Common ();
		// The first scene's objects, which keep themselves across loads.
		if (GameObject.Find ("GameState") == null) {
			Make ("GameState").AddComponent<GameState> ();
			Make ("GPGSController").AddComponent<GPGSController> ();
		}
		Make ("BgMusic").AddComponent<AudioSource> ().clip = new AudioClip ("menu-music");
		GameObject menu = Make ("MainMenu");
		MainMenu script = menu.AddComponent<MainMenu> ();
		script.muteBtn = Sprite (Make ("MuteButton", menu.transform, 180, -340), "sound-on");
		script.muteState = Make ("MuteState", script.muteBtn.transform);
		script.muteState.SetActive (false);
	}

	/// <summary>
	/// Buttons "1" to "7" in a row of four and a row of three, 100 pixels apart.
	/// </summary>
	public static Vector3 LevelButton (int level)
	{
		return new Vector3 (-150 + ((level - 1) % 4) * 100, 100 - ((level - 1) / 4) * 120, 0);
	}

	static void LevelSelection ()
	{
		Common ();
		Make ("LevelSelection").AddComponent<LevelSelection> ();
		Make ("HUD").AddComponent<HUD> ();
		for (int level = 1; level <= Constant.MaxLevel; level++) {
			Vector3 at = LevelButton (level);
			Box (Make (level.ToString (), null, at.x, at.y), 80, 80);
		}
	}

	/// <summary>
	/// The HUD, the controllers and the hint panel of a level, with no tool yet.
	/// </summary>
	public static GameplayController Level ()
	{
		Common ();
		HUD hud = Make ("HUD").AddComponent<HUD> ();
		hud.sparkleParent = Make ("Sparkles", hud.transform);
		hud.sparkleParent.SetActive (false);
		hud.nextButton = Make ("NextButton", hud.transform, 180, -340);
		hud.nextButton.AddComponent<ScaleUpDownAnimation> ().enabled = false;

		GameplayController gameplay = Make ("GameplayController").AddComponent<GameplayController> ();
		gameplay.Hud = hud;
		gameplay.toolsController = Make ("ToolsController").AddComponent<ToolsController> ();
		gameplay.toolsController.Hud = hud;
		gameplay.toolsController.toolsCollection = new ToolInfo[0];
		gameplay.HintUIHandler = Make ("HintPanel", null, 0, 500).AddComponent<HintPanelUIHandler> ();
		gameplay.HintUIHandler.sourcePos = new Vector3 (0, 500, 0);
		gameplay.HintUIHandler.desPos = new Vector3 (0, 300, 0);
		gameplay.HintUIHandler.hints = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			gameplay.HintUIHandler.hints [i] = Make ("Hint" + i, gameplay.HintUIHandler.transform);
			gameplay.HintUIHandler.hints [i].SetActive (false);
		}
		return gameplay;
	}

	/// <summary>
	/// A tool of the level, resting at (x, y) on the tool shelf, with its tick.
	/// </summary>
	public static ToolInfo Tool (GameplayController gameplay, Constant.TOOLS type, string spriteName, float x, float y)
	{
		GameObject shelf = GameObject.Find ("Tools") ?? Make ("Tools");
		GameObject go = Make (type.ToString (), shelf.transform, x, y);
		ToolInfo info = go.AddComponent<ToolInfo> ();
		info.SelectedTool = type;
		info.toolsController = gameplay.toolsController;
		info.toolImage = Sprite (go, spriteName);
		info.tickGO = Make ("Tick", go.transform, 30, 30);
		info.tickGO.AddComponent<ScaleUpDownAnimationDone> ().enabled = false;
		info.tickTargetPos = new Vector3 (0, 60, 0);
		info.startsAnim = Make ("Stars", go.transform);
		info.startsAnim.SetActive (false);
		ToolTouchHandler touch = go.AddComponent<ToolTouchHandler> ();
		touch.GP_Controller = gameplay;
		touch.orignalPosition = go.transform.localPosition;
		Box (go, 60, 60);

		ToolsController tools = gameplay.toolsController;
		var collection = new ToolInfo[tools.toolsCollection.Length + 1];
		tools.toolsCollection.CopyTo (collection, 0);
		collection [collection.Length - 1] = info;
		tools.toolsCollection = collection;
		return info;
	}

	/// <summary>
	/// Level 1: a towel that wipes two spots of dirt off the face.
	/// </summary>
	static void Level1 ()
	{
		GameplayController gameplay = Level ();
		ToolInfo towel = Tool (gameplay, Constant.TOOLS.TOWEL, "towel", -150, -300);
		GameObject dirt = Make ("Dirt", null, 0, 100);
		for (int i = 0; i < 2; i++) {
			GameObject spot = Make ("Dirt" + i, dirt.transform, i * 40 - 20, 0);
			Sprite (spot, "dirt");
			Box (spot, 40, 40, true);
			FadeEffect fade = spot.AddComponent<FadeEffect> ();
			fade.Tool = towel.gameObject;
			fade.FadeType = Constant.FADETYPE.FADE_OUT;
		}
	}
}
