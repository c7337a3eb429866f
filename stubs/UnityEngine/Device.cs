// Stand-in for Unity's engine (UnityEngine): the device the game runs on. Input is what the host sets
// between frames, PlayerPrefs live in a file, Debug.Log and the sound device print to the console.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {

	public enum RuntimePlatform {
		LinuxPlayer,
		Android,
		IPhonePlayer,
	}

	public enum KeyCode {
		None,
		Escape,
	}

	public static class Input {
		static bool mouseButton;
		static readonly HashSet<KeyCode> released = new HashSet<KeyCode> ();

		/// <summary>
		/// In screen pixels from the bottom left; the host sets it.
		/// </summary>
		public static Vector3 mousePosition { get; set; }

		public static bool GetMouseButton (int button) {
			return button == 0 && mouseButton;
		}

		/// <summary>
		/// True only during the frame after the host released the key.
		/// </summary>
		public static bool GetKeyUp (KeyCode key) {
			return released.Contains (key);
		}

		/// <summary>
		/// The host presses (true) or lets go of (false) the left button.
		/// </summary>
		public static void SetMouseButton (int button, bool down) {
			if (button == 0)
				mouseButton = down;
		}

		/// <summary>
		/// The host lets go of a key; scripts see it in the next frame.
		/// </summary>
		public static void ReleaseKey (KeyCode key) {
			released.Add (key);
		}

		internal static void EndFrame () {
			released.Clear ();
		}

		internal static void Reset () {
			mouseButton = false;
			released.Clear ();
			mousePosition = Vector3.zero;
		}
	}

	public static class Screen {
		public static int width = 480;
		public static int height = 800;
	}

	public static class Application {
		/// <summary>
		/// The device; the host sets Android when it plays one.
		/// </summary>
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

		public static string loadedLevelName { get; internal set; }

		/// <summary>
		/// Loads the scene at the end of the frame.
		/// </summary>
		public static void LoadLevel (string name) {
			Engine.pendingScene = name;
		}

		public static void Quit () {
			Debug.Log ("[application] quit");
			Engine.quit = true;
		}
	}

	/// <summary>
	/// Integer settings kept in a file, one "key=value" a line, so that they survive a restart.
	/// </summary>
	public static class PlayerPrefs {
		public static string path = Path.Combine (AppContext.BaseDirectory, "PlayerPrefs.txt");

		static Dictionary<string, int> Read () {
			var values = new Dictionary<string, int> ();
			if (File.Exists (path)) {
				foreach (string line in File.ReadAllLines (path)) {
					int at = line.LastIndexOf ('=');
					if (at > 0)
						values [line.Substring (0, at)] = int.Parse (line.Substring (at + 1));
				}
			}
			return values;
		}

		public static int GetInt (string key, int defaultValue = 0) {
			int value;
			return Read ().TryGetValue (key, out value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value) {
			Dictionary<string, int> values = Read ();
			values [key] = value;
			var lines = new List<string> ();
			foreach (KeyValuePair<string, int> pair in values)
				lines.Add (pair.Key + "=" + pair.Value);
			File.WriteAllLines (path, lines);
		}

		public static void DeleteAll () {
			File.Delete (path);
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	public class AudioClip : Object {
		public AudioClip (string name) {
			this.name = name;
		}
	}

	/// <summary>
	/// The sound device: says what it plays.
	/// </summary>
	public class AudioSource : Behaviour {
		public AudioClip clip;

		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = true;
			Debug.Log ("[audio] " + name + " plays " + (clip == null ? "nothing" : clip.name));
		}

		public void Stop () {
			isPlaying = false;
			Debug.Log ("[audio] " + name + " stops");
		}

		public void PlayOneShot (AudioClip clip) {
			Debug.Log ("[audio] " + name + " plays " + clip.name + " once");
		}
	}

	public class TextMesh : Component {
		public string text;
	}

	public static class Random {
		static readonly System.Random source = new System.Random ();

		/// <summary>
		/// An int from min up to max, max excluded.
		/// </summary>
		public static int Range (int min, int max) {
			return max <= min ? min : source.Next (min, max);
		}

		/// <summary>
		/// A float between the two ends, both included, given in either order.
		/// </summary>
		public static float Range (float min, float max) {
			return min + (max - min) * (float)source.NextDouble ();
		}
	}
}
