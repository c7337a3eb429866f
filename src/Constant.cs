/*
 * Holds game-wide static state: level numbers, preference keys, scene names, the tool enum and
 * pause flags. Pausing is tracked in GAME_TIMESCALE rather than Time.timeScale. pauseResumeGame
 * toggles it between 0 and 1, and _sync hands callers a coroutine to yield on that waits until it
 * is back at 1. AnimateText counts a TextMesh from one integer to another over a given time.
 */
using UnityEngine;
using System.Collections;


public class Constant
{
	public static int GAME_TIMESCALE = 1;

	 
	public static int CurrentLevel = 1;
	public static int MaxLevel = 7;
	public static string ScoreKey = "pScore";
	public static string TutorialPlayed = "TutorialPlayed";


	public enum TOOLS{
		TOWEL,
		CROWN,
		NECKLACE,
		DRESS,
		BOW,
		HAIR_BRUSH,
		SHAVING_RAZOR ,
		HARP,
		BLUSHON,
		GLOBE ,
		POWDER ,
		THREAD,  
		SADDLE ,
		MOUTH_PIECE ,
		SYRUP_SPOON ,
		FEEDER ,
		UNDERWEAR ,
		TOOTHBRUSH ,
		EARING,
		ICEBAG ,
		THREAD_CAT ,
		CAGE ,
	}
	public class scene{

		public const string prefix="Level";
		//scene names
		public const  string Game_Play_Scene = "GamePlayScene";
		public const  string Main_Menu_Scene = "MainMenu";
		public const string Game_Over = "GameOver";
		public const string Tutorial_Scene = "TutorialScene";
		public const string LevelSelection = "LevelSelection";
		public const string Level1 = "Level1";
		public const string Level2 = "Level2";
		public const string Level3 = "Level3";
		public const string Level4 = "Level4";
		public const string Level5 = "Level5";
		public const string Level6 = "Level6";
		public const string Level7 = "Level7";


	}
	public enum FADETYPE  {FADE_IN,FADE_OUT, }
	public static string Current_Scene = scene.Main_Menu_Scene;
	public static int howtoTaped;
	public static string howtoTaped_ID = "howtoplay";

	/// <summary>
	/// Returns null when not paused or when the behaviour's object is inactive; yielding null
	/// inside a coroutine just waits one frame.
	/// </summary>
	public static Coroutine _sync (MonoBehaviour onBehaviour) {

		if (GAME_TIMESCALE == 1) {
			return null;
		}

		if (!(onBehaviour.gameObject.activeSelf)) {
			return null;
		}

		return onBehaviour.StartCoroutine (Constant.PauseRoutine ());
	}

	public static IEnumerator PauseRoutine () {

		// Polls once per fixed update until resumed, then waits one more end of frame before the
		// caller continues.
		while (GAME_TIMESCALE != 1) {
			yield return new WaitForFixedUpdate ();
		}

		yield return new WaitForEndOfFrame ();
	}

	/// <summary>
	/// isPausedVar starts false, so the first call pauses and the next resumes.
	/// </summary>
	public static bool pauseResumeGame()
	{
		isPausedVar =! isPausedVar;
		if(isPausedVar)
			GAME_TIMESCALE = 0;
		else
			GAME_TIMESCALE = 1;	
		return isPausedVar;
	}
	public static bool isPausedVar;

	public static bool isLoginScreenShow;
	public static bool isFirstTime;
	public static int score;
	public static bool mute;

	public static void AnimateText(MonoBehaviour mono,TextMesh txt,int from,int to,float time)
	{
		mono.StartCoroutine(animateTextCoroutine(txt,from,to,time));
	}

	/// <summary>
	/// from and to become floats so fractional progress accumulates between frames. Example: 0 to
	/// 100 over 2 s gives 50 per second, about 0.83 per frame at 60 fps.
	/// </summary>
	private static IEnumerator animateTextCoroutine(TextMesh txt, float from, float to,float time) {

		float speed=(to-from)/time;
		// When from equals to, speed is 0 and the else loop does not run, so only the final
		// assignment happens.
		if(speed>0){
			while (from < to) {

				from+=speed*Time.deltaTime;
				yield return null;
				// The text updates after each yield, so the first frame keeps the old value.
				txt.text = ((int)from).ToString();
			}
		}else{
			while (from > to) {
				from+=speed*Time.deltaTime;
				yield return null;
				txt.text = ((int)from).ToString();
			}
		}

		// The last step can overshoot, so the text is snapped to the exact target.
		txt.text = ((int)to).ToString();

	}
}
