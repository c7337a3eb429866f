// Stand-in for Unity's engine (UnityEngine): objects, components and the transform hierarchy that the
// game's scripts build on. A GameObject made with `new` joins the current scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		string objectName;

		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}

		/// <summary>
		/// Copies the object of the original (a GameObject or one of its components) with its
		/// components, their field values and its children, and returns the copy of the original.
		/// References inside the copied hierarchy are pointed at the copies, as in Unity.
		/// </summary>
		public static Object Instantiate (Object original) {
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object> ();
			GameObject copy = Copy (source, null, map);
			copy.name = source.name + "(Clone)";
			foreach (Object made in map.Values) {
				if (made is MonoBehaviour)
					PointAtCopies (made, map);
			}
			return map [original];
		}

		public static T Instantiate<T> (T original) where T : Object {
			return (T)Instantiate ((Object)original);
		}

		static GameObject Copy (GameObject source, Transform parent, Dictionary<Object, Object> map) {
			var copy = new GameObject (source.name);
			copy.tag = source.tag;
			copy.SetActive (source.activeSelf);
			map [source] = copy;
			map [source.transform] = copy.transform;
			if (parent != null)
				copy.transform.SetParent (parent, false);
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.localEulerAngles = source.transform.localEulerAngles;
			foreach (Component component in source.components) {
				if (component is Transform)
					continue;
				var made = (Component)component.MemberwiseClone ();
				made.Attach (copy);
				map [component] = made;
			}
			foreach (Transform child in source.transform.children.ToArray ())
				Copy (child.gameObject, copy.transform, map);
			return copy;
		}

		static void PointAtCopies (Object made, Dictionary<Object, Object> map) {
			for (Type type = made.GetType (); type != typeof (MonoBehaviour); type = type.BaseType) {
				foreach (FieldInfo field in type.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					var value = field.GetValue (made) as Object;
					if (value != null && map.ContainsKey (value))
						field.SetValue (made, map [value]);
				}
			}
		}

		/// <summary>
		/// Destroys a GameObject (with its children and their scripts' coroutines) or removes a
		/// component, at the end of the frame.
		/// </summary>
		public static void Destroy (Object obj) {
			Engine.destroyQueue.Add (obj);
		}

		/// <summary>
		/// Keeps the root of the target's object through scene loads.
		/// </summary>
		public static void DontDestroyOnLoad (Object target) {
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.transform.root.gameObject.keptOnLoad = true;
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component> ();
		internal bool keptOnLoad;
		internal bool destroyed;
		bool active = true;

		public string tag = "Untagged";

		public GameObject (string name) {
			this.name = name;
			new Transform ().Attach (this);
			Engine.objects.Add (this);
		}

		public GameObject () : this ("New Game Object") {
		}

		public Transform transform { get { return (Transform)components [0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			active = value;
		}

		public T AddComponent<T> () where T : Component, new() {
			var component = new T ();
			component.Attach (this);
			return component;
		}

		public T GetComponent<T> () {
			return (T)(object)GetComponent (typeof (T));
		}

		public Component GetComponent (Type type) {
			foreach (Component component in components) {
				if (type.IsInstanceOfType (component))
					return component;
			}
			return null;
		}

		/// <summary>
		/// The components of this object and of its descendants, active objects only.
		/// </summary>
		public T[] GetComponentsInChildren<T> () {
			var found = new List<T> ();
			Collect (transform, found);
			return found.ToArray ();
		}

		static void Collect<T> (Transform node, List<T> found) {
			if (!node.gameObject.activeInHierarchy)
				return;
			foreach (Component component in node.gameObject.components) {
				if (component is T)
					found.Add ((T)(object)component);
			}
			foreach (Transform child in node.children)
				Collect (child, found);
		}

		/// <summary>
		/// Calls the named method, private ones too, on every script of this object that has one.
		/// </summary>
		public void SendMessage (string methodName) {
			foreach (Component component in components.ToArray ()) {
				if (component is MonoBehaviour)
					Engine.Call ((MonoBehaviour)component, methodName);
			}
		}

		/// <summary>
		/// An active object of the current scene with that name, or null.
		/// </summary>
		public static GameObject Find (string name) {
			foreach (GameObject go in Engine.objects) {
				if (go.name == name && go.activeInHierarchy)
					return go;
			}
			return null;
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			foreach (GameObject go in Engine.objects) {
				if (go.tag == tag && go.activeInHierarchy)
					return go;
			}
			return null;
		}
	}

	public class Component : Object {
		GameObject owner;

		internal void Attach (GameObject go) {
			owner = go;
			go.components.Add (this);
			if (this is MonoBehaviour)
				((MonoBehaviour)this).started = false;
		}

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }

		public override string name {
			get { return owner.name; }
			set { owner.name = value; }
		}

		public string tag {
			get { return owner.tag; }
			set { owner.tag = value; }
		}

		/// <summary>
		/// The old shortcut to the object's Collider.
		/// </summary>
		public Collider collider { get { return owner.GetComponent<Collider> (); } }

		public T GetComponent<T> () { return owner.GetComponent<T> (); }
		public T[] GetComponentsInChildren<T> () { return owner.GetComponentsInChildren<T> (); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public Coroutine StartCoroutine (IEnumerator routine) {
			return Engine.StartCoroutine (this, routine);
		}
	}

	/// <summary>
	/// Position, scale and angles of an object; position and scale go through the parent (a child
	/// moves and scales with it; angles turn only the object itself in this 2D stand-in).
	/// </summary>
	public class Transform : Component {
		internal readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;
		Vector3 local;
		Vector3 scale = Vector3.one;
		Vector3 angles;

		public Transform parent {
			get { return parentTransform; }
			set { SetParent (value, true); }
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

		public void SetParent (Transform newParent, bool worldPositionStays) {
			Vector3 world = position;
			if (parentTransform != null)
				parentTransform.children.Remove (this);
			parentTransform = newParent;
			if (newParent != null)
				newParent.children.Add (this);
			if (worldPositionStays)
				position = world;
		}

		public Vector3 localPosition {
			get { return local; }
			set { local = value; }
		}

		public Vector3 position {
			get { return parentTransform == null ? local : parentTransform.position + Vector3.Scale (parentTransform.lossyScale, local); }
			set {
				if (parentTransform == null) {
					local = value;
				} else {
					Vector3 s = parentTransform.lossyScale;
					Vector3 d = value - parentTransform.position;
					local = new Vector3 (d.x / s.x, d.y / s.y, d.z / s.z);
				}
			}
		}

		public Vector3 localScale {
			get { return scale; }
			set { scale = value; }
		}

		public Vector3 lossyScale {
			get { return parentTransform == null ? scale : Vector3.Scale (parentTransform.lossyScale, scale); }
		}

		/// <summary>
		/// Angles in degrees, kept between 0 and 360 as Unity reports them.
		/// </summary>
		public Vector3 localEulerAngles {
			get { return angles; }
			set { angles = new Vector3 (Wrap (value.x), Wrap (value.y), Wrap (value.z)); }
		}

		public void Rotate (float xAngle, float yAngle, float zAngle) {
			localEulerAngles = angles + new Vector3 (xAngle, yAngle, zAngle);
		}

		static float Wrap (float angle) {
			angle %= 360f;
			return angle < 0 ? angle + 360f : angle;
		}
	}
}
