// Stand-in for the Unity engine's physics, kept plain: every collider is an axis-aligned box,
// rays hit the nearest box, a CharacterController moves, lands and stops against boxes, and trigger
// overlaps send OnTriggerEnter/Exit.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	[Flags] public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask m) { return m.value; }
		public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
	}

	public class Collider : Component
	{
		internal bool enabledFlag = true;
		public bool enabled { get { return enabledFlag; } set { enabledFlag = value; Physics.Changed(); } }
		public bool isTrigger;
		public Rigidbody attachedRigidbody { get { return GetComponent<Rigidbody>(); } }
		internal virtual Bounds LocalBox { get { return new Bounds(Vector3.zero, Vector3.one); } }
		/// <summary>The world box: the local box turned and scaled with the object, then made axis-aligned.</summary>
		public Bounds bounds
		{
			get
			{
				Bounds local = LocalBox;
				Vector3 min = Vector3.one * float.MaxValue, max = Vector3.one * float.MinValue;
				for (int i = 0; i < 8; i++)
				{
					Vector3 corner = new Vector3((i & 1) == 0 ? local.min.x : local.max.x, (i & 2) == 0 ? local.min.y : local.max.y, (i & 4) == 0 ? local.min.z : local.max.z);
					Vector3 w = transform.TransformPoint(corner);
					min = Vector3.Min(min, w); max = Vector3.Max(max, w);
				}
				return new Bounds { min = min, max = max };
			}
		}
		internal bool Live { get { return !destroyed && enabledFlag && gameObject.activeInHierarchy; } }
		// A collider that moves by itself: its object or a parent has a CharacterController or Rigidbody.
		internal bool Mover
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parentTransform)
					if (t.GetComponent<CharacterController>() != null || t.GetComponent<Rigidbody>() != null) return true;
				return false;
			}
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
		internal override Bounds LocalBox { get { return new Bounds(center, size); } }
	}

	/// <summary>
	/// Rigidbody has no mass, velocity or gravity here and never moves its object, unlike Unity's.
	/// In this stub it only marks a collider as a mover for trigger and collision messages.
	/// </summary>
	public class Rigidbody : Component { }

	public class CharacterController : Collider
	{
		public float radius = 0.5f, height = 2, stepOffset = 0.3f;
		public Vector3 center;
		public bool isGrounded { get; private set; }
		public Vector3 velocity { get; private set; }
		public CollisionFlags collisionFlags { get; private set; }
		/// <summary>
		/// The controller's shape is a box, radius * 2 wide and deep and height tall, where Unity's
		/// CharacterController is a capsule.
		/// </summary>
		internal override Bounds LocalBox { get { return new Bounds(center, new Vector3(radius * 2, height, radius * 2)); } }

		const float Skin = 0.001f;

		public CollisionFlags Move(Vector3 motion)
		{
			Vector3 start = transform.position;
			CollisionFlags flags = CollisionFlags.None;
			List<ControllerColliderHit> hits = new List<ControllerColliderHit>();
			// vertical first: land on the top of a box below, stop under a box above
			if (motion.y != 0)
			{
				transform.position += new Vector3(0, motion.y, 0);
				Bounds me = bounds;
				foreach (Collider c in Physics.Blocking(this, me))
				{
					Bounds b = c.bounds;
					if (motion.y < 0)
					{
						float lift = b.max.y - me.min.y;
						if (lift > 0 && lift <= -motion.y + Skin * 10 + stepOffset) { transform.position += new Vector3(0, lift, 0); me = bounds; flags |= CollisionFlags.Below; hits.Add(Hit(c, Vector3.up, motion)); }
					}
					else
					{
						float drop = me.max.y - b.min.y;
						if (drop > 0 && drop <= motion.y + Skin * 10) { transform.position -= new Vector3(0, drop, 0); me = bounds; flags |= CollisionFlags.Above; hits.Add(Hit(c, Vector3.down, motion)); }
					}
				}
			}
			// then across: stop at the first box run into
			Vector3 across = new Vector3(motion.x, 0, motion.z);
			if (across.sqrMagnitude > 0)
			{
				Vector3 before = transform.position;
				transform.position += across;
				foreach (Collider c in Physics.Blocking(this, bounds))
				{
					Bounds b = c.bounds, me = bounds;
					if (b.max.y - me.min.y <= stepOffset) { transform.position += new Vector3(0, b.max.y - me.min.y, 0); continue; }
					// A side hit puts the controller back where it was for the whole horizontal
					// step, unlike Unity's controller, which slides along the surface it meets.
					transform.position = before;
					flags |= CollisionFlags.Sides;
					hits.Add(Hit(c, -across.normalized, motion));
					break;
				}
			}
			isGrounded = (flags & CollisionFlags.Below) != 0 || motion.y == 0 && Physics.Blocking(this, Shifted(bounds, -Skin * 10)).Count > 0;
			collisionFlags = flags;
			velocity = Time.deltaTime > 0 ? (transform.position - start) / Time.deltaTime : Vector3.zero;
			foreach (ControllerColliderHit h in hits) gameObject.SendMessage("OnControllerColliderHit", h, SendMessageOptions.DontRequireReceiver);
			return flags;
		}

		static Bounds Shifted(Bounds b, float dy) { return new Bounds { min = b.min + new Vector3(0, dy, 0), max = b.max + new Vector3(0, dy, 0) }; }

		ControllerColliderHit Hit(Collider c, Vector3 normal, Vector3 motion)
		{
			// point is the controller's position after the move, not the contact point on the
			// surface that Unity reports.
			return new ControllerColliderHit { controller = this, collider = c, normal = normal, moveDirection = motion.normalized, moveLength = motion.magnitude, point = transform.position };
		}
	}

	public class ControllerColliderHit
	{
		public CharacterController controller;
		public Collider collider;
		public Vector3 point, normal, moveDirection;
		public float moveLength;
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	/// <summary>
	/// Only the other collider is given here. Unity's Collision also carries contact points,
	/// impulse and relative velocity.
	/// </summary>
	public class Collision
	{
		public Collider collider;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point, normal;
		public float distance;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics
	{
		public const int IgnoreRaycastLayer = 1 << 2;
		public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;
		// Ignored pairs, dropped when either collider is switched off or deactivated, as in Unity.
		static Dictionary<long, Collider[]> ignored = new Dictionary<long, Collider[]>();
		static Dictionary<long, Collider[]> touching = new Dictionary<long, Collider[]>();

		// Every collider made (destroyed ones are dropped on the next rebuild) and, until something
		// is made, destroyed, switched on or off or moved in the hierarchy, the live ones.
		static List<Collider> all = new List<Collider>();
		static List<Collider> live;

		internal static void Reset() { ignored.Clear(); touching.Clear(); all.Clear(); live = null; }
		internal static void Added(Collider c) { all.Add(c); live = null; }
		internal static void Changed() { live = null; }
		static long Key(Collider a, Collider b)
		{
			long x = a.GetInstanceID(), y = b.GetInstanceID();
			return x < y ? x << 32 ^ (uint)y : y << 32 ^ (uint)x;
		}

		public static void IgnoreCollision(Collider a, Collider b) { IgnoreCollision(a, b, true); }
		public static void IgnoreCollision(Collider a, Collider b, bool ignore)
		{
			if (a == null || b == null) return;
			if (ignore) ignored[Key(a, b)] = new[] { a, b }; else ignored.Remove(Key(a, b));
		}

		static List<Collider> Colliders()
		{
			if (live == null)
			{
				all.RemoveAll(c => c.destroyed);
				live = all.FindAll(c => c.Live);
				foreach (KeyValuePair<long, Collider[]> pair in new List<KeyValuePair<long, Collider[]>>(ignored))
					if (!pair.Value[0].Live || !pair.Value[1].Live) ignored.Remove(pair.Key);
			}
			return live;
		}

		static bool Overlap(Bounds a, Bounds b, float eps)
		{
			return a.min.x < b.max.x - eps && a.max.x > b.min.x + eps && a.min.y < b.max.y - eps && a.max.y > b.min.y + eps && a.min.z < b.max.z - eps && a.max.z > b.min.z + eps;
		}

		// Solid boxes that a controller at the given box would stand in.
		internal static List<Collider> Blocking(CharacterController self, Bounds box)
		{
			List<Collider> list = new List<Collider>();
			foreach (Collider c in Colliders())
			{
				if (c == self || c.isTrigger || c.transform.IsChildOf(self.transform) || ignored.ContainsKey(Key(c, self))) continue;
				if (Overlap(box, c.bounds, 0.001f)) list.Add(c);
			}
			return list;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance) { return Raycast(origin, direction, out hit, distance, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance) { return Raycast(ray.origin, ray.direction, out hit, distance, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance, int layerMask) { return Raycast(ray.origin, ray.direction, out hit, distance, layerMask); }

		/// <summary>The nearest box in the mask that the ray enters within the distance; a box holding the origin is not hit.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance, int layerMask)
		{
			hit = new RaycastHit();
			Vector3 dir = direction.normalized;
			if (dir.sqrMagnitude == 0) return false;
			float best = distance;
			foreach (Collider c in Colliders())
			{
				if ((layerMask & 1 << c.gameObject.layer) == 0) continue;
				Bounds b = c.bounds;
				float enter = 0, exit = float.MaxValue;
				int axisHit = -1;
				bool miss = false;
				for (int i = 0; i < 3 && !miss; i++)
				{
					if (Math.Abs(dir[i]) < 1e-8f) { if (origin[i] < b.min[i] || origin[i] > b.max[i]) miss = true; continue; }
					float t1 = (b.min[i] - origin[i]) / dir[i], t2 = (b.max[i] - origin[i]) / dir[i];
					if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
					if (t1 > enter) { enter = t1; axisHit = i; }
					exit = Math.Min(exit, t2);
					if (enter > exit) miss = true;
				}
				if (miss || axisHit < 0 || enter > best) continue;
				best = enter;
				Vector3 normal = Vector3.zero;
				normal[axisHit] = -Math.Sign(dir[axisHit]);
				hit = new RaycastHit { collider = c, distance = enter, point = origin + dir * enter, normal = normal };
			}
			return hit.collider != null;
		}

		/// <summary>Sends OnTriggerEnter/Exit (and OnCollisionEnter for a Rigidbody) for overlaps that began or ended this frame.</summary>
		internal static void CheckTriggers()
		{
			List<Collider> colliders = new List<Collider>(Colliders());
			Bounds[] boxes = colliders.ConvertAll(c => c.bounds).ToArray();
			Dictionary<long, Collider[]> now = new Dictionary<long, Collider[]>();
			for (int i = 0; i < colliders.Count; i++)
			{
				Collider m = colliders[i];
				if (!m.Mover) continue;
				for (int j = 0; j < colliders.Count; j++)
				{
					Collider c = colliders[j];
					if (c == m || c.gameObject == m.gameObject) continue;
					bool trigger = m.isTrigger || c.isTrigger;
					if (!trigger && m.attachedRigidbody == null && c.attachedRigidbody == null) continue;
					long key = Key(m, c);
					if (now.ContainsKey(key) || ignored.ContainsKey(key) || !Overlap(boxes[i], boxes[j], 0)) continue;
					now[key] = new[] { m, c };
				}
			}
			// Only Enter and Exit are sent. Unity also sends OnTriggerStay and OnCollisionStay on
			// each physics step while the overlap lasts.
			foreach (KeyValuePair<long, Collider[]> p in now)
				if (!touching.ContainsKey(p.Key)) Notify(p.Value, "Enter");
			foreach (KeyValuePair<long, Collider[]> p in touching)
				if (!now.ContainsKey(p.Key)) Notify(p.Value, "Exit");
			touching = now;
		}

		static void Notify(Collider[] pair, string phase)
		{
			Collider a = pair[0], b = pair[1];
			if (a.isTrigger || b.isTrigger)
			{
				if (a.Live) a.gameObject.SendMessage("OnTrigger" + phase, b, SendMessageOptions.DontRequireReceiver);
				if (b.Live) b.gameObject.SendMessage("OnTrigger" + phase, a, SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				if (a.Live) a.gameObject.SendMessage("OnCollision" + phase, new Collision { collider = b }, SendMessageOptions.DontRequireReceiver);
				if (b.Live) b.gameObject.SendMessage("OnCollision" + phase, new Collision { collider = a }, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
