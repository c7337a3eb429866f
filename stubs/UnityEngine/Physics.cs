// Stand-in for Unity's engine (UnityEngine): box colliders, ray casts and the orthographic pixel camera
// of a 2D game.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	/// <summary>
	/// A box around the object's position: centre and size in the object's space, scaled with it.
	/// </summary>
	public class Collider : Behaviour {
		public Vector3 center;
		public Vector3 size = Vector3.one;
		public bool isTrigger;

		Vector3 Centre () { return transform.position + Vector3.Scale (center, transform.lossyScale); }

		Vector3 Extents () {
			Vector3 s = Vector3.Scale (size, transform.lossyScale);
			return new Vector3 (Math.Abs (s.x), Math.Abs (s.y), Math.Abs (s.z)) / 2f;
		}

		internal bool Overlaps (Collider other) {
			Vector3 d = Centre () - other.Centre ();
			Vector3 e = Extents () + other.Extents ();
			return Math.Abs (d.x) < e.x && Math.Abs (d.y) < e.y && Math.Abs (d.z) < e.z;
		}

		/// <summary>
		/// Casts the ray against this collider alone.
		/// </summary>
		public bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit ();
			Vector3 c = Centre (), e = Extents ();
			float near = 0, far = maxDistance;
			float[] origin = { ray.origin.x, ray.origin.y, ray.origin.z };
			float[] direction = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] low = { c.x - e.x, c.y - e.y, c.z - e.z };
			float[] high = { c.x + e.x, c.y + e.y, c.z + e.z };
			for (int i = 0; i < 3; i++) {
				if (Math.Abs (direction [i]) < 1e-9f) {
					if (origin [i] < low [i] || origin [i] > high [i])
						return false;
					continue;
				}
				float t1 = (low [i] - origin [i]) / direction [i];
				float t2 = (high [i] - origin [i]) / direction [i];
				near = Math.Max (near, Math.Min (t1, t2));
				far = Math.Min (far, Math.Max (t1, t2));
				if (near > far)
					return false;
			}
			hitInfo = new RaycastHit { collider = this, distance = near, point = ray.origin + ray.direction * near };
			return true;
		}
	}

	public struct Ray {
		public Vector3 origin;
		public Vector3 direction;

		public Ray (Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction / direction.magnitude;
		}
	}

	public struct RaycastHit {
		public Collider collider;
		public Vector3 point;
		public float distance;

		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics {
		/// <summary>
		/// The nearest enabled collider of an active object on the ray.
		/// </summary>
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity) {
			RaycastHit[] hits = RaycastAll (ray.origin, ray.direction, maxDistance);
			hitInfo = new RaycastHit ();
			foreach (RaycastHit hit in hits) {
				if (hitInfo.collider == null || hit.distance < hitInfo.distance)
					hitInfo = hit;
			}
			return hitInfo.collider != null;
		}

		public static RaycastHit[] RaycastAll (Vector3 origin, Vector3 direction, float maxDistance) {
			var ray = new Ray (origin, direction);
			var hits = new List<RaycastHit> ();
			foreach (GameObject go in Engine.objects.ToArray ()) {
				Collider c = go.GetComponent<Collider> ();
				RaycastHit hit;
				if (c != null && c.enabled && go.activeInHierarchy && c.Raycast (ray, out hit, maxDistance))
					hits.Add (hit);
			}
			return hits.ToArray ();
		}
	}

	/// <summary>
	/// The orthographic pixel camera of a 2D game: one world unit a pixel, the screen's centre at the
	/// camera's position.
	/// </summary>
	public class Camera : Behaviour {
		public float far = 1000f;

		/// <summary>
		/// The active camera tagged "MainCamera".
		/// </summary>
		public static Camera main {
			get {
				foreach (GameObject go in Engine.objects) {
					Camera camera = go.GetComponent<Camera> ();
					if (camera != null && camera.enabled && go.tag == "MainCamera" && go.activeInHierarchy)
						return camera;
				}
				return null;
			}
		}

		public Vector3 ScreenToWorldPoint (Vector3 position) {
			Vector3 c = transform.position;
			return new Vector3 (c.x + position.x - Screen.width / 2f, c.y + position.y - Screen.height / 2f, c.z + position.z);
		}

		/// <summary>
		/// From the camera's plane at that screen point, straight into the scene (+z).
		/// </summary>
		public Ray ScreenPointToRay (Vector3 position) {
			Vector3 p = ScreenToWorldPoint (position);
			return new Ray (new Vector3 (p.x, p.y, transform.position.z), Vector3.forward);
		}
	}
}
