// Stand-in for the Unity engine (UnityEngine): rigid bodies, box colliders, collisions and ray casts.
// A Rigidbody moves by its velocity each physics step; a BoxCollider is an axis-aligned box scaled with its
// object; WheelCollider and BoxCollider2D only hold their values.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public Vector3 centerOfMass { get; set; }
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }

		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (t.GetComponent<Rigidbody>() is Rigidbody rb) return rb;
				return null;
			}
		}

		internal virtual Bounds WorldBounds => new Bounds(transform.position, Vector3.zero);
	}

	public class BoxCollider : Collider
	{
		public Vector3 size { get; set; } = Vector3.one;
		public Vector3 center { get; set; }

		/// <summary>
		/// An axis-aligned box that ignores the object's rotation, unlike Unity's BoxCollider,
		/// which turns with its transform.
		/// </summary>
		internal override Bounds WorldBounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				Vector3 box = Vector3.Scale(size, s);
				return new Bounds(transform.position + Vector3.Scale(center, s),
					new Vector3(System.Math.Abs(box.x), System.Math.Abs(box.y), System.Math.Abs(box.z)));
			}
		}
	}

	public class WheelCollider : Component
	{
		public float steerAngle { get; set; }
		public float rpm { get; set; }
		public float motorTorque { get; set; }
		public float brakeTorque { get; set; }
		public float radius { get; set; } = 0.5f;
		public float suspensionDistance { get; set; } = 0.1f;
	}

	public class BoxCollider2D : Behaviour { }

	public class Collision
	{
		public Collider collider { get; internal set; }
		public GameObject gameObject => (collider.attachedRigidbody?.gameObject) ?? collider.gameObject;
		public Transform transform => gameObject.transform;
	}

	public struct RaycastHit
	{
		public Vector3 point { get; internal set; }
		public Vector3 normal { get; internal set; }
		public float distance { get; internal set; }
		public Collider collider { get; internal set; }
		public Transform transform => (collider.attachedRigidbody?.transform) ?? collider.transform;
	}

	public static class Physics
	{
		static HashSet<(Collider, Collider)> sContacts = new HashSet<(Collider, Collider)>();

		internal static void Reset() => sContacts.Clear();

		static List<Collider> Colliders()
		{
			var list = new List<Collider>();
			foreach (GameObject go in Host.Objects())
				foreach (Component c in go.mComponents)
					if (c is Collider col && col.enabled) list.Add(col);
			return list;
		}

		static bool Overlap(Bounds a, Bounds b) =>
			a.min.x < b.max.x && b.min.x < a.max.x && a.min.y < b.max.y && b.min.y < a.max.y && a.min.z < b.max.z && b.min.z < a.max.z;

		// one physics step: bodies move by their velocity, then the first step of each overlap is reported
		internal static void Step()
		{
			// Velocity alone moves a body here, with no gravity, mass or drag, unlike Unity's
			// Rigidbody, which falls under gravity by default.
			foreach (GameObject go in Host.Objects())
				if (go.GetComponent<Rigidbody>() is Rigidbody rb)
					go.transform.position += rb.velocity * Time.deltaTime;
			List<Collider> cols = Colliders();
			var now = new HashSet<(Collider, Collider)>();
			var enter = new List<(Collider, Collider)>();
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++)
				{
					Rigidbody ra = cols[i].attachedRigidbody, rb = cols[j].attachedRigidbody;
					if ((ra == null && rb == null) || ra == rb || !Overlap(cols[i].WorldBounds, cols[j].WorldBounds)) continue;
					now.Add((cols[i], cols[j]));
					if (!sContacts.Contains((cols[i], cols[j]))) enter.Add((cols[i], cols[j]));
				}
			sContacts = now;
			// Only the Enter messages are sent: this stub never sends OnCollisionStay,
			// OnCollisionExit, OnTriggerStay or OnTriggerExit, which Unity does.
			foreach (var (a, b) in enter)
			{
				if (a.isTrigger || b.isTrigger)
				{
					Notify(a, "OnTriggerEnter", b);
					Notify(b, "OnTriggerEnter", a);
				}
				else
				{
					Notify(a, "OnCollisionEnter", new Collision { collider = b });
					Notify(b, "OnCollisionEnter", new Collision { collider = a });
				}
			}
		}

		static void Notify(Collider self, string message, object arg)
		{
			if (!Host.IsLive(self.gameObject)) return;
			Host.Send(self.gameObject, message, arg);
			Rigidbody rb = self.attachedRigidbody;
			if (rb != null && rb.gameObject != self.gameObject) Host.Send(rb.gameObject, message, arg);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) =>
			Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity);

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default;
			Vector3 d = direction.normalized;
			float best = maxDistance;
			bool found = false;
			foreach (Collider c in Colliders())
			{
				Bounds b = c.WorldBounds;
				float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
				Vector3 normal = Vector3.zero;
				bool miss = false;
				for (int axis = 0; axis < 3 && !miss; axis++)
				{
					float o = Get(origin, axis), dir = Get(d, axis), lo = Get(b.min, axis), hi = Get(b.max, axis);
					if (System.Math.Abs(dir) < 1e-7f) { miss = o < lo || o > hi; continue; }
					float t1 = (lo - o) / dir, t2 = (hi - o) / dir;
					if (t1 > t2) (t1, t2) = (t2, t1);
					if (t1 > tmin)
					{
						tmin = t1;
						normal = Vector3.zero;
						normal = Set(normal, axis, dir > 0 ? -1 : 1);
					}
					if (t2 < tmax) tmax = t2;
					miss = tmin > tmax;
				}
				if (miss || tmin < 0 || tmin > best) continue;
				best = tmin;
				found = true;
				hitInfo = new RaycastHit { point = origin + d * tmin, normal = normal, distance = tmin, collider = c };
			}
			return found;
		}

		static float Get(Vector3 v, int axis) => axis == 0 ? v.x : axis == 1 ? v.y : v.z;
		static Vector3 Set(Vector3 v, int axis, float f)
		{
			if (axis == 0) v.x = f; else if (axis == 1) v.y = f; else v.z = f;
			return v;
		}
	}
}
