// Stand-in for Unity's engine (UnityEngine): the frame loop, coroutines and scene loading. Engine is the
// host's side of the stand-in, which Unity itself would be: the example and the tests register a
// builder for each scene (no scene files here), load one and step the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine {

	public static class Engine {
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Object> destroyQueue = new List<Object> ();
		static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo> ();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();
		internal static string pendingScene;
		internal static int frameCount;

		/// <summary>
		/// Seconds a frame lasts in Run.
		/// </summary>
		public static float frameTime = 1f / 30f;

		/// <summary>
		/// Set by Application.Quit; Run stops there.
		/// </summary>
		public static bool quit;

		/// <summary>
		/// A fresh world: no objects, scenes, coroutines or input, time at zero.
		/// </summary>
		public static void Reset () {
			objects.Clear ();
			destroyQueue.Clear ();
			coroutines.Clear ();
			scenes.Clear ();
			touching.Clear ();
			pendingScene = null;
			frameCount = 0;
			quit = false;
			Time.time = 0;
			Time.deltaTime = 0;
			Input.Reset ();
			Application.platform = RuntimePlatform.LinuxPlayer;
			Application.loadedLevelName = "";
			Social.Active = null;
		}

		/// <summary>
		/// Registers what builds the scene of that name when Application.LoadLevel asks for it.
		/// </summary>
		public static void AddScene (string name, Action build) {
			scenes [name] = build;
		}

		/// <summary>
		/// Takes an object out of the scene, as a prefab that Instantiate copies into it.
		/// </summary>
		public static void Prefab (GameObject go) {
			objects.Remove (go);
			foreach (Transform child in go.transform.children)
				Prefab (child.gameObject);
		}

		public static void Run (float seconds) {
			float end = Time.time + seconds - frameTime / 2;
			while (Time.time < end && !quit)
				Step ();
		}

		/// <summary>
		/// One frame, in Unity's order: Start, trigger messages, coroutines waiting for the physics
		/// step, Update, other coroutines, LateUpdate, end-of-frame coroutines, then destruction and
		/// a requested scene load.
		/// </summary>
		public static void Step () {
			frameCount++;
			Time.deltaTime = frameTime;
			Time.time += frameTime;

			foreach (MonoBehaviour script in Scripts ()) {
				if (!script.started && Runs (script)) {
					script.started = true;
					Call (script, "Start");
				}
			}
			Triggers ();
			Resume (c => c.waitFor is WaitForFixedUpdate);
			Send ("Update");
			Resume (c => c.frame < frameCount && (c.waitFor == null
				|| c.waitFor is WaitForSeconds && Time.time >= c.until - 1e-4f
				|| c.waitFor is Coroutine && ((Coroutine)c.waitFor).done));
			Send ("LateUpdate");
			Resume (c => c.waitFor is WaitForEndOfFrame);

			foreach (Object obj in destroyQueue.ToArray ())
				DestroyNow (obj);
			destroyQueue.Clear ();
			if (pendingScene != null)
				Load ();
			Input.EndFrame ();
		}

		static bool Runs (MonoBehaviour script) {
			return script.enabled && script.gameObject.activeInHierarchy;
		}

		static List<MonoBehaviour> Scripts () {
			var scripts = new List<MonoBehaviour> ();
			foreach (GameObject go in objects.ToArray ()) {
				if (!go.activeInHierarchy)
					continue;
				foreach (Component component in go.components) {
					if (component is MonoBehaviour)
						scripts.Add ((MonoBehaviour)component);
				}
			}
			return scripts;
		}

		static void Send (string message) {
			foreach (MonoBehaviour script in Scripts ()) {
				if (script.started && Runs (script))
					Call (script, message);
			}
		}

		/// <summary>
		/// Calls a script's method by name, private ones included, as Unity does.
		/// </summary>
		internal static void Call (MonoBehaviour script, string name, params object[] args) {
			Type type = script.GetType ();
			string key = type.FullName + "." + name + "/" + args.Length;
			MethodInfo method;
			if (!methods.TryGetValue (key, out method)) {
				for (Type t = type; method == null && t != typeof (MonoBehaviour); t = t.BaseType) {
					foreach (MethodInfo m in t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						if (m.Name == name && m.GetParameters ().Length == args.Length && method == null)
							method = m;
					}
				}
				methods [key] = method;
			}
			if (method == null)
				return;
			try {
				method.Invoke (script, args);
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
			}
		}

		/// <summary>
		/// OnTriggerEnter on the first frame two colliders overlap (one of them a trigger) and
		/// OnTriggerStay on each later frame, to the scripts of both objects with the other collider.
		/// </summary>
		static void Triggers () {
			var colliders = new List<Collider> ();
			foreach (GameObject go in objects) {
				Collider c = go.GetComponent<Collider> ();
				if (c != null && c.enabled && go.activeInHierarchy)
					colliders.Add (c);
			}
			var now = new HashSet<(Collider, Collider)> ();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders [i], b = colliders [j];
					if ((a.isTrigger || b.isTrigger) && a.Overlaps (b))
						now.Add ((a, b));
				}
			}
			foreach ((Collider a, Collider b) in now) {
				string message = touching.Contains ((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
				Message (a.gameObject, message, b);
				Message (b.gameObject, message, a);
			}
			touching = now;
		}

		static void Message (GameObject go, string message, Collider other) {
			foreach (Component component in go.components.ToArray ()) {
				if (component is MonoBehaviour && go.activeInHierarchy)
					Call ((MonoBehaviour)component, message, other);
			}
		}

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine) {
			var coroutine = new Coroutine (owner, routine);
			coroutines.Add (coroutine);
			Advance (coroutine);
			return coroutine;
		}

		static void Advance (Coroutine c) {
			c.frame = frameCount;
			if (!c.routine.MoveNext ()) {
				c.done = true;
				return;
			}
			c.waitFor = c.routine.Current;
			if (c.waitFor is WaitForSeconds)
				c.until = Time.time + ((WaitForSeconds)c.waitFor).seconds;
		}

		/// <summary>
		/// Resumes the waiting coroutines that are due; a coroutine whose object is gone or inactive
		/// ends, as in Unity.
		/// </summary>
		static void Resume (Predicate<Coroutine> due) {
			foreach (Coroutine c in coroutines.ToArray ()) {
				if (!c.done && !c.owner.gameObject.activeInHierarchy)
					c.done = true;
				if (!c.done && due (c))
					Advance (c);
			}
			coroutines.RemoveAll (c => c.done);
		}

		static void DestroyNow (Object obj) {
			var go = obj as GameObject;
			if (go == null) {
				var component = (Component)obj;
				component.gameObject.components.Remove (component);
				return;
			}
			if (go.destroyed)
				return;
			foreach (Transform child in go.transform.children.ToArray ())
				DestroyNow (child.gameObject);
			go.destroyed = true;
			go.transform.SetParent (null, false);
			objects.Remove (go);
		}

		/// <summary>
		/// Destroys every object not kept by DontDestroyOnLoad and builds the requested scene; a
		/// scene no builder was registered for loads empty.
		/// </summary>
		static void Load () {
			string name = pendingScene;
			pendingScene = null;
			foreach (GameObject go in objects.ToArray ()) {
				if (go.transform.parent == null && !go.keptOnLoad)
					DestroyNow (go);
			}
			Application.loadedLevelName = name;
			Debug.Log ("[scene] " + name + " loaded");
			Action build;
			if (scenes.TryGetValue (name, out build))
				build ();
			else
				Debug.Log ("[scene] " + name + " has no builder: it is empty");
		}
	}

	public class YieldInstruction {
	}

	public class Coroutine : YieldInstruction {
		internal readonly MonoBehaviour owner;
		internal readonly IEnumerator routine;
		internal object waitFor;
		internal float until;
		internal int frame;
		internal bool done;

		internal Coroutine (MonoBehaviour owner, IEnumerator routine) {
			this.owner = owner;
			this.routine = routine;
		}
	}

	public sealed class WaitForSeconds : YieldInstruction {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public sealed class WaitForFixedUpdate : YieldInstruction {
	}

	public sealed class WaitForEndOfFrame : YieldInstruction {
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}
}
