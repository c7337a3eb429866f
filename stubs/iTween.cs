// Stand-in for iTween (tweening): each tween is a script on the moved object that moves, turns or
// scales it over the frames of its time, ends on the target and then sends "oncomplete" to the
// object's scripts. A new tween of the same kind on an object replaces the running one.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {

	public enum EaseType {
		linear,
		spring,
	}

	enum Kind {
		Move,
		Rotate,
		Scale,
	}

	Kind kind;
	Vector3 from, to;
	float time, elapsed;
	bool isLocal;
	EaseType easeType;
	string onComplete;

	public static Hashtable Hash (params object[] args) {
		var hash = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash [args [i]] = args [i + 1];
		return hash;
	}

	/// <summary>
	/// Reads "position", "time", "islocal", "easetype" and "oncomplete".
	/// </summary>
	public static void MoveTo (GameObject target, Hashtable args) {
		bool local = args.ContainsKey ("islocal") && (bool)args ["islocal"];
		Launch (target, Kind.Move, local ? target.transform.localPosition : target.transform.position, (Vector3)args ["position"],
			Convert.ToSingle (args ["time"]), local,
			args.ContainsKey ("easetype") ? (EaseType)args ["easetype"] : EaseType.linear, args ["oncomplete"] as string);
	}

	public static void RotateTo (GameObject target, Vector3 rotation, float time) {
		Launch (target, Kind.Rotate, target.transform.localEulerAngles, rotation, time, true, EaseType.linear, null);
	}

	public static void ScaleTo (GameObject target, Vector3 scale, float time) {
		Launch (target, Kind.Scale, target.transform.localScale, scale, time, true, EaseType.linear, null);
	}

	static void Launch (GameObject target, Kind kind, Vector3 from, Vector3 to, float time, bool local, EaseType ease, string onComplete) {
		foreach (Component component in target.components) {
			var running = component as iTween;
			if (running != null && running.kind == kind && running.enabled) {
				running.enabled = false;
				Destroy (running);
			}
		}
		iTween tween = target.AddComponent<iTween> ();
		tween.kind = kind;
		tween.from = from;
		tween.to = kind == Kind.Rotate ? from + new Vector3 (Turn (from.x, to.x), Turn (from.y, to.y), Turn (from.z, to.z)) : to;
		tween.time = time;
		tween.isLocal = local;
		tween.easeType = ease;
		tween.onComplete = onComplete;
	}

	// The shorter way round from one angle to another.
	static float Turn (float from, float to) {
		float turn = (to - from) % 360f;
		if (turn > 180f)
			turn -= 360f;
		if (turn < -180f)
			turn += 360f;
		return turn;
	}

	void Update () {
		elapsed += Time.deltaTime;
		float t = time <= 0 ? 1f : Math.Min (elapsed / time, 1f);
		Apply (Vector3.LerpUnclamped (from, to, Ease (t)));
		if (t < 1f)
			return;
		enabled = false;
		Destroy (this);
		if (onComplete != null)
			gameObject.SendMessage (onComplete);
	}

	// Spring overshoots the target and settles on it as a damped swing.
	float Ease (float t) {
		if (easeType == EaseType.spring)
			return 1f - (1f - t) * (1f - t) * (float)Math.Cos (t * Math.PI * 3);
		return t;
	}

	void Apply (Vector3 value) {
		if (kind == Kind.Rotate)
			transform.localEulerAngles = value;
		else if (kind == Kind.Scale)
			transform.localScale = value;
		else if (isLocal)
			transform.localPosition = value;
		else
			transform.position = value;
	}
}
