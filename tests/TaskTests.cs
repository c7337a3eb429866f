/*
 * Drives the game's tool tasks with simulated mouse presses and engine frames, then checks
 * positions, sprite alpha, active objects, printed sound lines and analytics events. Most tests
 * build a bare level with Setup, add a task object with one task component, and first hold the
 * towel on it to show that the wrong tool leaves it unchanged. Other tests load Level1 and use its
 * own objects. Ticks reads GA.API.Design.events, which World clears before each test, so counts
 * start from zero.
 */
using UnityEngine;
using Xunit;
using T = Constant.TOOLS;

public class TaskTests : World {
	/// <summary>
	/// Set by Setup or by a test; PressBesideAToolSelectsNothing reads its HintUIHandler.
	/// </summary>
	GameplayController gp;

	/// <summary>
	/// Builds an empty level and places one tool per type in a row at y -300, naming each by its
	/// type.
	/// </summary>
	ToolInfo[] Setup (params T[] types)
	{
		gp = Scenes.Level ();
		var tools = new ToolInfo[types.Length];
		for (int i = 0; i < types.Length; i++)
			tools [i] = Scenes.Tool (gp, types [i], types [i].ToString (), -150 + 100 * i, -300);
		return tools;
	}

	/// <summary>
	/// Every task sits at y 100 with a 40 by 40 box, so Drag onto its position lands inside the
	/// box.
	/// </summary>
	static GameObject Task (float x = 0, Transform parent = null)
	{
		GameObject go = Scenes.Make ("Task", parent, x, 100);
		Scenes.Sprite (go, "task");
		Scenes.Box (go, 40, 40, true);
		return go;
	}

	/// <summary>
	/// Makes an inactive object whose sprite has the same name. Tests pass it to a component as the
	/// mouth state that should show while the task runs.
	/// </summary>
	static tk2dSprite Hidden (string name)
	{
		tk2dSprite sprite = Scenes.Sprite (Scenes.Make (name), name);
		sprite.gameObject.SetActive (false);
		return sprite;
	}

	// Presses on the tool and moves the pointer to the point, still held: the tool touches what is there in the second frame.
	static void Drag (ToolInfo tool, Vector3 to)
	{
		Press (tool.transform.position);
		PointAt (to);
		Engine.Step ();
		Engine.Step ();
	}

	/// <summary>
	/// Keeps the tool on the task for one second, then lets go. The tests use it with the wrong
	/// tool before the real one.
	/// </summary>
	static void Hold (ToolInfo tool, GameObject task)
	{
		Drag (tool, task.transform.position);
		Engine.Run (1f);
		Release ();
	}

	static int Ticks (ToolInfo tool)
	{
		// Matches the whole "Level1:<tool>:Completed" string, so the count only rises when that
		// tool reports completion again. Tests expect 1 after repeated uses, which shows a second
		// use sends no second report.
		return GA.API.Design.events.FindAll (e => e == "Level1:" + tool.SelectedTool + ":Completed").Count;
	}

	static float Alpha (GameObject go)
	{
		// Needs a tk2dSprite on the object, because GetComponent returns null when there is none.
		return go.GetComponent<tk2dSprite> ().color.a;
	}

	[Fact]
	public void TowelIsPickedDraggedAndPutBack ()
	{
		Load (Constant.scene.Level1);
		ToolInfo towel = GameObject.Find ("TOWEL").GetComponent<ToolInfo> ();
		Transform hint = GameObject.Find ("HintPanel").transform;
		// Clears what loading printed, so the check after the press sees only the sounds played
		// since then.
		Printed ();
		// This is the towel's slot, so the press selects it. After the press the tool is at z -1,
		// and while it is dragged it is at z -7.
		Press (new Vector3 (-150, -300));
		Assert.Contains ("Level1:TOWEL:Start", GA.API.Design.events);
		Assert.Equal ("used-towel", towel.toolImage.CurrentSprite.name);
		Assert.Equal (new Vector3 (-150, -300, -1), towel.transform.localPosition);
		Assert.True (GameObject.Find ("Hint0").activeSelf);
		Engine.Run (0.5f);
		Assert.Equal (new Vector3 (0, 300), hint.localPosition);
		Assert.Contains ("plays hintIn once", Printed ());

		PointAt (new Vector3 (100, -100));
		Engine.Step ();
		Assert.Equal (new Vector3 (100, -100, -7), towel.transform.position);
		Release ();
		// After release, half a second is enough for the towel to return to its slot and for the
		// hint panel to move from (0, 300) back to (0, 500).
		Engine.Run (0.5f);
		Assert.Equal (new Vector3 (-150, -300), towel.transform.localPosition);
		Assert.Equal ("towel", towel.toolImage.CurrentSprite.name);
		Assert.Equal (new Vector3 (0, 500), hint.localPosition);
	}

	[Fact]
	public void PressBesideAToolSelectsNothing ()
	{
		ToolInfo towel = Setup (T.TOWEL) [0];
		// This point is 70 units right of the towel at -150, outside the tool. Its sprite keeps
		// the name "TOWEL" that Setup gave it; it does not change to a used image.
		Press (new Vector3 (-80, -300));
		PointAt (new Vector3 (0, 0));
		Engine.Run (0.5f);
		Assert.Empty (GA.API.Design.events.FindAll (e => e.Contains ("TOWEL")));
		Assert.Equal (new Vector3 (-150, -300), towel.transform.localPosition);
		Assert.Equal ("TOWEL", towel.toolImage.CurrentSprite.name);
		Assert.Equal (new Vector3 (0, 500), gp.HintUIHandler.transform.localPosition);
	}

	[Fact]
	public void MagnifierOpensForThreadOnly ()
	{
		ToolInfo[] tools = Setup (T.THREAD, T.TOWEL);
		// The test makes the magnifier and sets both positions itself, so it starts at sourcePos
		// with its one view active.
		MagnifierUIHandler magnifier = Scenes.Make ("Magnifier", null, 0, -600).AddComponent<MagnifierUIHandler> ();
		magnifier.sourcePos = new Vector3 (0, -600);
		magnifier.desPos = new Vector3 (0, -400);
		magnifier.MagnifyView = new[] { Scenes.Make ("View", magnifier.transform) };
		gp.MagnifierUIHandler = magnifier;
		// tools[1] is the towel. Pressing it must leave the magnifier at sourcePos with its view
		// off, while pressing the thread must open it.
		Press (tools [1].transform.position);
		Engine.Run (0.5f);
		Assert.False (magnifier.MagnifyView [0].activeSelf);
		Assert.Equal (magnifier.sourcePos, magnifier.transform.localPosition);
		Release ();
		Press (tools [0].transform.position);
		Engine.Run (0.5f);
		Assert.True (magnifier.MagnifyView [0].activeSelf);
		Assert.Equal (magnifier.desPos, magnifier.transform.localPosition);
		Release ();
		Engine.Run (0.5f);
		Assert.Equal (magnifier.sourcePos, magnifier.transform.localPosition);
	}

	[Fact]
	public void FadeInShowsTheSpriteWithItsToolOnly ()
	{
		ToolInfo[] tools = Setup (T.BLUSHON, T.TOWEL);
		GameObject cheek = Task (0, Scenes.Make ("Cheeks").transform);
		FadeEffect fade = cheek.AddComponent<FadeEffect> ();
		fade.Tool = tools [0].gameObject;
		fade.hideColor = new Color (1, 1, 1, 0);
		Hold (tools [1], cheek);
		Assert.Equal (0, Alpha (cheek));
		// The pointer stays held. After 1 s the alpha is near half, and after 2.2 s it is full
		// with one tick, so the fade takes about two seconds.
		Drag (tools [0], cheek.transform.position);
		Engine.Run (1f);
		Assert.InRange (Alpha (cheek), 0.4f, 0.6f);
		Assert.False (tools [0].isDone);
		Engine.Run (1.2f);
		Assert.Equal (1, Alpha (cheek));
		Assert.Equal (1, Ticks (tools [0]));
	}

	[Fact]
	public void FadeOutTicksOnlyWhenEverySiblingIsDone ()
	{
		Load (Constant.scene.Level1);
		ToolInfo towel = GameObject.Find ("TOWEL").GetComponent<ToolInfo> ();
		// Relies on Level1 having Dirt0 under (-60, 100) and Dirt1 under (60, 100). Cleaning Dirt0
		// alone must not complete the towel.
		Drag (towel, new Vector3 (-60, 100));
		Engine.Run (2.5f);
		Assert.Equal (0, Alpha (GameObject.Find ("Dirt0")));
		Assert.Equal (1, Alpha (GameObject.Find ("Dirt1")));
		Assert.False (towel.isDone);
		// The button is still held, so moving the pointer drags the towel onto the second dirt.
		PointAt (new Vector3 (60, 100));
		Engine.Run (2.5f);
		Assert.Equal (0, Alpha (GameObject.Find ("Dirt1")));
		Assert.Equal (1, Ticks (towel));
	}

	[Fact]
	public void FeederDropsThriceThenTicksOnce ()
	{
		ToolInfo[] tools = Setup (T.FEEDER, T.TOWEL);
		GameObject mouth = Task ();
		Feeder feeder = mouth.AddComponent<Feeder> ();
		feeder.GO = tools [0].gameObject;
		feeder.ShowColor = Color.white;
		// The drops sprite is a child placed 30 units above the mouth.
		feeder.FeederDrops = Scenes.Sprite (Scenes.Make ("Drops", mouth.transform, 0, 30), "drop").gameObject;
		feeder.MoutStats = Hidden ("MouthOpen");
		Hold (tools [1], mouth);
		Assert.Equal (0, Alpha (mouth));
		// Clears earlier output, so the count below covers both feeder drags.
		Printed ();
		Drag (tools [0], mouth.transform.position);
		// Right after touching the mouth, the feeder is already back in its slot while the mouth
		// opens.
		Assert.Equal (new Vector3 (-150, -300), tools [0].transform.localPosition);
		Assert.True (feeder.MoutStats.gameObject.activeSelf);
		// At 3.2 s the feeding is not done, and by 3.4 s it has ticked and the mouth has closed.
		Engine.Run (3.2f);
		Assert.False (tools [0].isDone);
		Engine.Run (0.2f);
		Assert.Equal (1, Ticks (tools [0]));
		Assert.False (feeder.MoutStats.gameObject.activeSelf);
		Release ();
		// Feeding again after the task is done plays its drops but must not add a tick.
		Drag (tools [0], mouth.transform.position);
		Engine.Run (4f);
		// a drop sound as the feeding starts and one as each of the three drops lands
		Assert.Equal (4, Count (Printed (), "plays dropfall once"));
		Assert.Equal (1, Ticks (tools [0]));
	}

	[Fact]
	public void GlobeFadesInAndTicksOnce ()
	{
		ToolInfo[] tools = Setup (T.GLOBE, T.TOWEL);
		GameObject globe = Task ();
		globe.AddComponent<Globe> ().GO = tools [0].gameObject;
		Hold (tools [1], globe);
		Assert.Equal (0, Alpha (globe));
		Drag (tools [0], globe.transform.position);
		// Released at once, yet the globe keeps fading in, reaching about half at 1 s and full by
		// 2.2 s.
		Release ();
		Engine.Run (1f);
		Assert.InRange (Alpha (globe), 0.4f, 0.6f);
		Assert.False (tools [0].isDone);
		Engine.Run (1.2f);
		Assert.Equal (1, Alpha (globe));
		// A second use after the globe is done must leave the tick count at 1.
		Drag (tools [0], globe.transform.position);
		Engine.Run (3f);
		Assert.Equal (1, Ticks (tools [0]));
	}

	[Fact]
	public void GramophoneTicksOnceThoughTheHarpIsDroppedTwice ()
	{
		ToolInfo[] tools = Setup (T.HARP, T.TOWEL);
		GameObject horn = Task ();
		Gramophone gramophone = horn.AddComponent<Gramophone> ();
		gramophone.Tool = tools [0].gameObject;
		gramophone.ShowColor = Color.white;
		gramophone.MoveMarginX = 20;
		gramophone.MoveMarginY = 10;
		Hold (tools [1], horn);
		Assert.Equal (0, Alpha (horn));
		Printed ();
		Drag (tools [0], horn.transform.position);
		Release ();
		Assert.Equal (new Vector3 (-150, -300), tools [0].transform.localPosition);
		Assert.Equal (1, Alpha (horn));
		Engine.Run (1.1f);
		// The horn starts at (0, 100), and MoveMarginX 20 and MoveMarginY 10 move it to (20, 110).
		Assert.Equal (new Vector3 (20, 110), horn.transform.localPosition);
		Assert.Contains ("plays gramophone once", Printed ());
		Drag (tools [0], horn.transform.position);
		Release ();
		// After the second drop there is no tick at 8.5 s, but there is one by 11.5 s. By then the
		// horn has faded back to alpha 0 and stays where the margins put it.
		Engine.Run (8.5f);
		Assert.False (tools [0].isDone);
		Engine.Run (3f);
		Assert.Equal (1, Ticks (tools [0]));
		Assert.Equal (new Vector3 (20, 110), horn.transform.localPosition);
		Assert.Equal (0, Alpha (horn));
	}

	[Fact]
	public void EaringIsPlacedByTheMarginsAndTicks ()
	{
		ToolInfo[] tools = Setup (T.EARING, T.TOWEL);
		GameObject ear = Task ();
		PlacementObject place = ear.AddComponent<PlacementObject> ();
		place.GO = tools [0].gameObject;
		place.ShowColor = Color.white;
		place.MoveMargin = 10;
		place.MoveMarginX = 5;
		Hold (tools [1], ear);
		Assert.Equal (0, Alpha (ear));
		Printed ();
		Drag (tools [0], ear.transform.position);
		Assert.Equal (new Vector3 (-150, -300), tools [0].transform.localPosition);
		Assert.Equal (1, Alpha (ear));
		Assert.Contains ("plays dressChange once", Printed ());
		Engine.Run (0.4f);
		// From (0, 100), MoveMarginX 5 moves x to 5 and MoveMargin 10 lowers y to 90. The tick
		// comes within the same 0.4 s.
		Assert.Equal (new Vector3 (5, 90), ear.transform.localPosition);
		Assert.Equal (1, Ticks (tools [0]));
	}

	[Fact]
	public void CageShowsTheSecondFaceForFiveSeconds ()
	{
		ToolInfo cage = Setup (T.CAGE) [0];
		GameObject bird = Task ();
		SwitchTwoObjects face = Scenes.Make ("Face").AddComponent<SwitchTwoObjects> ();
		// With auto behaviour off, the face switches only when the placement tells it to. objClose
		// starts hidden, so the switch is visible.
		face.isAutoBehave = false;
		face.objOpen = Scenes.Make ("Open");
		face.objClose = Scenes.Make ("Close");
		face.objClose.SetActive (false);
		PlacementObject place = bird.AddComponent<PlacementObject> ();
		place.GO = cage.gameObject;
		place.secondFace = face;
		Drag (cage, bird.transform.position);
		Assert.Contains ("plays cagein once", Printed ());
		Assert.True (face.objClose.activeSelf);
		Assert.False (face.objOpen.activeSelf);
		// objClose stays shown at 4.8 s and is swapped back by 5.1 s, which brackets the five
		// seconds.
		Engine.Run (4.8f);
		Assert.True (face.objClose.activeSelf);
		Engine.Run (0.3f);
		Assert.True (face.objOpen.activeSelf);
		Assert.False (face.objClose.activeSelf);
	}

	[Fact]
	public void ThreadTicksWhenEveryStitchIsSewn ()
	{
		ToolInfo[] tools = Setup (T.THREAD, T.TOWEL);
		foreach (ToolInfo tool in tools)
			Scenes.Box (Scenes.Make ("Needle", tool.transform), 20, 20);
		Transform wound = Scenes.Make ("Wound").transform;
		GameObject scar = Scenes.Make ("Scar");
		var stitches = new GameObject[2];
		for (int i = 0; i < 2; i++) {
			// The stitches are at x -60 and 60 under one Wound parent, and they share one scar
			// object.
			stitches [i] = Task (i * 120 - 60, wound);
			Stitch stitch = stitches [i].AddComponent<Stitch> ();
			stitch.GO = tools [0].gameObject;
			stitch.ShowColor = Color.white;
			stitch.chScar = stitch.mgScar = scar;
		}
		Hold (tools [1], stitches [0]);
		Assert.Equal (0, Alpha (stitches [0]));
		Drag (tools [0], stitches [0].transform.position);
		Assert.Equal (1, Alpha (stitches [0]));
		Assert.False (tools [0].isDone);
		// Still held, the thread moves on. The two steps give the touch its second frame, as in
		// Drag.
		PointAt (stitches [1].transform.position);
		Engine.Step ();
		Engine.Step ();
		Assert.Equal (1, Alpha (stitches [1]));
		Assert.Equal (1, Ticks (tools [0]));
		Assert.Equal (new Vector3 (-150, -300), tools [0].transform.localPosition);
		// The scar stays shown at 2.9 s and is gone by 3.1 s.
		Engine.Run (2.9f);
		Assert.True (scar.activeSelf);
		Engine.Run (0.2f);
		Assert.False (scar.activeSelf);
	}

	[Fact]
	public void SyrupSpoonEmptiesThenTicks ()
	{
		ToolInfo[] tools = Setup (T.SYRUP_SPOON, T.TOWEL);
		GameObject mouth = Task ();
		SyrupSpoon syrup = mouth.AddComponent<SyrupSpoon> ();
		syrup.GO = tools [0].gameObject;
		syrup.ShowColor = Color.white;
		syrup.SYRUP_SPOON = Scenes.Sprite (Scenes.Make ("Spoon"), "spoon").gameObject;
		syrup.MoutStats = Hidden ("MouthOpen");
		Hold (tools [1], mouth);
		Assert.False (syrup.MoutStats.gameObject.activeSelf);
		Drag (tools [0], mouth.transform.position);
		Assert.Equal (new Vector3 (-150, -300), tools [0].transform.localPosition);
		Assert.Equal (1, Alpha (syrup.SYRUP_SPOON));
		Assert.True (syrup.MoutStats.gameObject.activeSelf);
		// The spoon shows "spoon_empty" by 1.7 s. The task is not done at 2.2 s, and by 2.4 s the
		// spoon sprite is reset, the mouth is closed and the tool has ticked.
		Engine.Run (1.7f);
		Assert.Equal ("spoon_empty", syrup.SYRUP_SPOON.GetComponent<tk2dSprite> ().CurrentSprite.name);
		Engine.Run (0.5f);
		Assert.False (tools [0].isDone);
		Engine.Run (0.2f);
		Assert.Equal ("spoon", syrup.SYRUP_SPOON.GetComponent<tk2dSprite> ().CurrentSprite.name);
		Assert.False (syrup.MoutStats.gameObject.activeSelf);
		Assert.Equal (1, Ticks (tools [0]));
	}

	[Fact]
	public void TickPulsesFliesAndTheLevelCompletes ()
	{
		Load (Constant.scene.Level1);
		ToolInfo towel = GameObject.Find ("TOWEL").GetComponent<ToolInfo> ();
		HUD hud = GameObject.Find ("HUD").GetComponent<HUD> ();
		// a rate whose pulse is off the tick's scale when its second ends
		towel.tickGO.GetComponent<ScaleUpDownAnimationDone> ().pulsesPerSecond = 1.25f;
		Drag (towel, new Vector3 (0, 100));
		// Steps at most 150 frames, so the loop stops if the towel never finishes.
		for (int i = 0; i < 150 && !towel.isDone; i++)
			Engine.Step ();
		Engine.Run (0.1f);
		Assert.True (towel.startsAnim.activeSelf);
		Assert.NotEqual (Vector3.one, towel.tickGO.transform.localScale);
		Engine.Run (1f);
		// Exactly Vector3.one after one second, with the pulse component disabled, shows the scale
		// was reset rather than left partway through a pulse.
		Assert.Equal (Vector3.one, towel.tickGO.transform.localScale);
		Assert.False (towel.startsAnim.activeSelf);
		Assert.False (towel.tickGO.GetComponent<ScaleUpDownAnimationDone> ().enabled);
		Engine.Run (0.6f);
		// By then the tick has reached its target and the HUD shows sparkles and a pulsing next
		// button, but the level is not yet reported complete.
		Assert.Equal (towel.tickTargetPos, towel.tickGO.transform.localPosition);
		Assert.True (hud.sparkleParent.activeSelf);
		Assert.True (hud.nextButton.GetComponent<ScaleUpDownAnimation> ().enabled);
		Assert.DoesNotContain ("Level1:Completed", GA.API.Design.events);
		// Clears output, so the interstitial check sees only what printed in the next two seconds.
		Printed ();
		Engine.Run (2f);
		Assert.Contains ("Level1:Completed", GA.API.Design.events);
		Assert.Contains ("[ads] ShowInterstitial", Printed ());
		Assert.False (hud.sparkleParent.activeSelf);
	}

	[Fact]
	public void LevelCompletesOnlyWithTheLastTool ()
	{
		Load (Constant.scene.Level1);
		gp = GameObject.Find ("GameplayController").GetComponent<GameplayController> ();
		ToolInfo towel = GameObject.Find ("TOWEL").GetComponent<ToolInfo> ();
		// Adds a crown tool to the loaded level at (0, -300). Its task is a head at (150, 100), so
		// the towel alone no longer finishes the level.
		ToolInfo crown = Scenes.Tool (gp, T.CROWN, "crown", 0, -300);
		ScaleUpDownAnimation next = GameObject.Find ("NextButton").GetComponent<ScaleUpDownAnimation> ();
		GameObject head = Task (150);
		head.AddComponent<PlacementObject> ().GO = crown.gameObject;
		Drag (towel, new Vector3 (0, 100));
		Engine.Run (6f);
		Release ();
		Assert.Equal (1, Ticks (towel));
		Assert.False (next.enabled);
		Assert.DoesNotContain ("Level1:Completed", GA.API.Design.events);
		// Only this last tool enables the next button and sends the level's completion event.
		Drag (crown, head.transform.position);
		Engine.Run (4f);
		Assert.True (next.enabled);
		Assert.Contains ("Level1:Completed", GA.API.Design.events);
	}
}
