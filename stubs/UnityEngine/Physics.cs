// Stand-in for Unity's engine: Camera (fixed top-down projection), raycasts, sphere colliders and triggers, Rigidbody, NavMeshAgent.
using System;
using System.Collections.Generic;
using System.Linq;
namespace UnityEngine {
	// Screen (x, y) = world (x, z) * 10 + (500, 500), looking straight down.
	public class Camera : Behaviour {
		public float fieldOfView = 60;
		public float aspect { get { return (float)Screen.width / Screen.height; } }
		public static Camera main { get {
			foreach (GameObject go in Host.live) if (go.tag == "MainCamera" && go.activeInHierarchy) { var c = go.GetComponent<Camera>(); if (c != null && c.enabled) return c; }
			return null;
		} }
		/// <summary>
		/// Unlike a Unity perspective camera, fieldOfView, aspect and the camera's own position
		/// play no part in this projection.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 s) { return new Ray(new Vector3((s.x - 500) / 10, 1000, (s.y - 500) / 10), new Vector3(0, -1, 0)); }
		public Vector3 WorldToScreenPoint(Vector3 p) { return new Vector3(p.x * 10 + 500, p.z * 10 + 500, transform.position.y - p.y); }
	}

	public struct Ray {
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}
	public struct RaycastHit {
		public Collider collider; public Vector3 point; public float distance;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public class Collider : Component {
		public bool enabled = true, isTrigger;
		public float radius = 0.5f;
		public Vector3 center;
		public Rigidbody attachedRigidbody { get { for (Transform t = transform; t != null; t = t.parent) { var r = t.gameObject.GetComponent(typeof(Rigidbody)); if (r != null) return (Rigidbody)r; } return null; } }
		internal Vector3 Centre { get { return transform.TransformPoint(center); } }
		internal float Size { get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); } }
		internal bool On { get { return enabled && !destroyed && gameObject.activeInHierarchy; } }
	}
	public class SphereCollider : Collider {}
	/// <summary>
	/// Box, capsule and mesh colliders are all treated as spheres of radius, with no size, height
	/// or mesh of their own as in Unity.
	/// </summary>
	public class BoxCollider : Collider {}
	public class CapsuleCollider : Collider {}
	public class MeshCollider : Collider {}

	// Keeps what is set; bodies are moved by their agents, not by physics.
	public class Rigidbody : Component {
		public Vector3 velocity;
	}

	public static class Physics {
		static Dictionary<long, Collider[]> touching = new Dictionary<long, Collider[]>();
		internal static void Clear() { touching.Clear(); }
		static List<Collider> All() { return Host.live.Where(g => g.activeInHierarchy).SelectMany(g => g.comps.OfType<Collider>()).Where(c => c.On).ToList(); }

		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance = float.PositiveInfinity, int layerMask = -1) {
			hit = new RaycastHit();
			float best = float.NegativeInfinity;
			foreach (Collider c in All()) {
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				Vector3 o = c.Centre, v = o - ray.origin;
				float t = Vector3.Dot(v, ray.direction), r = c.Size, d2 = (v - ray.direction * t).sqrMagnitude;
				if (d2 > r * r || t < -r) continue;
				float at = Math.Max(0, t - (float)Math.Sqrt(r * r - d2));
				// Among all hits, the collider whose centre is highest wins, not the nearest along
				// the ray as in Unity.
				if (at > maxDistance || o.y <= best) continue;
				best = o.y;
				hit = new RaycastHit { collider = c, point = ray.origin + ray.direction * at, distance = at };
			}
			return hit.collider != null;
		}

		// Each frame: agents walk, then trigger spheres that start or stop overlapping a body send OnTriggerEnter/Exit to both objects.
		internal static void Frame() {
			foreach (GameObject go in Host.live.ToArray())
				if (go.activeInHierarchy) foreach (NavMeshAgent a in go.comps.OfType<NavMeshAgent>().ToArray()) if (a.enabled && !a.destroyed) a.Walk();
			List<Collider> all = All();
			var at = all.Select(c => c.Centre).ToArray(); var size = all.Select(c => c.Size).ToArray(); var body = all.Select(Body).ToArray();
			var now = new Dictionary<long, Collider[]>();
			for (int i = 0; i < all.Count; i++)
				if (all[i].isTrigger)
					for (int j = 0; j < all.Count; j++) {
						// No OnTriggerStay is ever sent. A collider whose object has a
						// NavMeshAgent but no Rigidbody also counts as a body here, which Unity
						// does not do for trigger events.
						if (i == j || (all[j].isTrigger && j < i) || !(body[i] || body[j])) continue;
						float r = size[i] + size[j];
						if ((at[i] - at[j]).sqrMagnitude < r * r) now[Key(all[i], all[j])] = new[] { all[i], all[j] };
					}
			foreach (var kv in now) if (!touching.ContainsKey(kv.Key)) Tell("OnTriggerEnter", kv.Value[0], kv.Value[1]);
			foreach (var kv in touching) if (!now.ContainsKey(kv.Key) && kv.Value[0].On && kv.Value[1].On) Tell("OnTriggerExit", kv.Value[0], kv.Value[1]);
			touching = now;
		}
		static long Key(Collider a, Collider b) { int x = a.GetInstanceID(), y = b.GetInstanceID(); return x < y ? ((long)x << 32) | (uint)y : ((long)y << 32) | (uint)x; }
		static bool Body(Collider c) { return c.attachedRigidbody != null || c.GetComponent<NavMeshAgent>() != null; }
		static void Tell(string m, Collider a, Collider b) {
			if (a.On && b.On) a.gameObject.SendMessage(m, b, SendMessageOptions.DontRequireReceiver);
			if (a.On && b.On) b.gameObject.SendMessage(m, a, SendMessageOptions.DontRequireReceiver);
		}
	}

	// Walks its transform in a straight line to the destination at speed, facing the way it walks.
	public class NavMeshAgent : Behaviour {
		public float speed = 3.5f, stoppingDistance, radius = 0.5f;
		public bool updatePosition = true, updateRotation = true, isStopped;
		Vector3 dest, vel; bool path;
		public Vector3 destination { get { return path ? dest : transform.position; } set { SetDestination(value); } }
		public bool SetDestination(Vector3 target) { dest = target; path = true; return true; }
		public Vector3 velocity { get { return vel; } set { vel = value; } }
		public Vector3 desiredVelocity { get { return vel; } }
		/// <summary>
		/// The setter ignores the value, unlike Unity, where it moves the agent's simulated
		/// position.
		/// </summary>
		public Vector3 nextPosition { get { return transform.position; } set {} }
		internal void Walk() {
			Vector3 d = dest - transform.position;
			float left = d.magnitude - stoppingDistance, step = speed * Time.deltaTime;
			if (!path || isStopped || left <= 0.01f || step <= 0) { vel = Vector3.zero; return; }
			Vector3 dir = d / d.magnitude;
			vel = dir * speed;
			transform.position += dir * Math.Min(step, left);
			Vector3 flat = new Vector3(dir.x, 0, dir.z);
			if (updateRotation && flat.sqrMagnitude > 1e-6f) transform.rotation = Quaternion.LookRotation(flat);
			if (left <= step) vel = Vector3.zero;
		}
	}

	public class CharacterController : Collider {}
}
