// Stand-in for the Unity engine's 2D physics: Rigidbody2D, box colliders, HingeJoint2D, Collision2D, Raycast and
// the step that moves bodies and reports the contacts that start (no collision response).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode2D { Force, Impulse }

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float angularVelocity;
		public float mass = 1f;
		public float gravityScale = 1f;
		public float drag;
		public bool isKinematic;
		internal Vector2 force;
		internal float torque;

		// Unity's kinematic bodies take no forces.
		public void AddForce(Vector2 f, ForceMode2D mode = ForceMode2D.Force)
		{
			if (isKinematic) return;
			if (mode == ForceMode2D.Impulse) velocity += f / mass;
			else force += f;
		}

		public void AddTorque(float t, ForceMode2D mode = ForceMode2D.Force)
		{
			if (isKinematic) return;
			if (mode == ForceMode2D.Impulse) angularVelocity += t / mass * Mathf.Rad2Deg;
			else torque += t;
		}

		public void AddForceAtPosition(Vector2 f, Vector2 position, ForceMode2D mode = ForceMode2D.Force)
		{
			Vector2 r = position - (Vector2)transform.position;
			AddForce(f, mode);
			AddTorque(r.x * f.y - r.y * f.x, mode);
		}
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;

		internal virtual Vector2 LocalSize { get { return Vector2.zero; } }
		public Bounds bounds { get { return Bounds.Box(transform, offset, LocalSize); } }
		public Rigidbody2D attachedRigidbody { get { return GetComponentInParent<Rigidbody2D>(); } }
	}

	public class BoxCollider2D : Collider2D
	{
		Vector2 boxSize;
		bool sized;

		// Until it is set, the box fits the sprite of the object (as Unity sizes it when added), else 1 x 1.
		public Vector2 size
		{
			get
			{
				if (sized) return boxSize;
				SpriteRenderer sr = GetComponent<SpriteRenderer>();
				return sr != null && sr.sprite != null ? sr.sprite.size : Vector2.one;
			}
			set { boxSize = value; sized = true; }
		}

		internal override Vector2 LocalSize { get { return size; } }
	}

	// Joints are not solved: a dynamic body with an enabled hinge moves with its connected body (or stays put
	// without one); disabling the hinge frees it. Where hinges close a loop, the body that closes it moves freely,
	// and the loop with it. Bodies joined by a hinge do not collide with each other.
	public class HingeJoint2D : Behaviour
	{
		public Rigidbody2D connectedBody;
	}

	public class Collision2D
	{
		public Collider2D collider { get; internal set; }
		public Rigidbody2D rigidbody { get; internal set; }
		public GameObject gameObject { get { return rigidbody != null ? rigidbody.gameObject : collider.gameObject; } }
		public Transform transform { get { return gameObject.transform; } }
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public Vector2 point;
		public float distance;

		public Transform transform { get { return collider != null ? collider.transform : null; } }
		public Rigidbody2D rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
		public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
	}

	public static class Physics2D
	{
		public const int DefaultRaycastLayers = ~4;
		public static Vector2 gravity = new Vector2(0f, -9.81f);
		static readonly uint[] ignoredLayers = new uint[32];
		static HashSet<(Collider2D, Collider2D)> ignoredPairs = new HashSet<(Collider2D, Collider2D)>();
		static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
		static readonly HashSet<Rigidbody2D> moving = new HashSet<Rigidbody2D>();

		internal static void Reset()
		{
			gravity = new Vector2(0f, -9.81f);
			Array.Clear(ignoredLayers, 0, 32);
			ignoredPairs = new HashSet<(Collider2D, Collider2D)>();
			contacts = new HashSet<(Collider2D, Collider2D)>();
		}

		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
		{
			if (ignore) { ignoredLayers[layer1] |= 1u << layer2; ignoredLayers[layer2] |= 1u << layer1; }
			else { ignoredLayers[layer1] &= ~(1u << layer2); ignoredLayers[layer2] &= ~(1u << layer1); }
		}

		public static bool GetIgnoreLayerCollision(int layer1, int layer2) { return (ignoredLayers[layer1] & (1u << layer2)) != 0; }

		public static void IgnoreCollision(Collider2D a, Collider2D b, bool ignore = true)
		{
			if (ignore) ignoredPairs.Add(Key(a, b));
			else ignoredPairs.Remove(Key(a, b));
		}

		static (Collider2D, Collider2D) Key(Collider2D a, Collider2D b)
		{
			return a.GetInstanceID() < b.GetInstanceID() ? (a, b) : (b, a);
		}

		static IEnumerable<Component> LiveComponents()
		{
			foreach (GameObject go in Engine.SceneObjects)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (!c.destroyed) yield return c;
		}

		// The nearest collider box along the ray; a box holding the origin is hit at distance 0.
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			Vector2 dir = direction.normalized;
			var best = new RaycastHit2D();
			float bestT = distance;
			foreach (Component c in LiveComponents())
			{
				var col = c as Collider2D;
				if (col == null || !col.enabled || (layerMask & (1 << col.gameObject.layer)) == 0) continue;
				Bounds b = col.bounds;
				float t0 = 0f, t1 = bestT;
				if (!Slab(origin.x, dir.x, b.min.x, b.max.x, ref t0, ref t1) || !Slab(origin.y, dir.y, b.min.y, b.max.y, ref t0, ref t1)) continue;
				if (best.collider != null && t0 >= bestT) continue;
				best.collider = col;
				best.distance = t0;
				best.point = origin + dir * t0;
				bestT = t0;
			}
			return best;
		}

		static bool Slab(float o, float d, float min, float max, ref float t0, ref float t1)
		{
			if (Math.Abs(d) < 1e-9f) return o >= min && o <= max;
			float a = (min - o) / d, b = (max - o) / d;
			if (a > b) { float s = a; a = b; b = s; }
			t0 = Math.Max(t0, a);
			t1 = Math.Min(t1, b);
			return t0 <= t1;
		}

		// One fixed step: moves the bodies, then reports the colliders that started to touch during the step.
		internal static void Step(float dt)
		{
			var start = new Dictionary<Rigidbody2D, Vector3>();
			var colliders = new List<Collider2D>();
			foreach (Component c in LiveComponents())
			{
				if (c is Rigidbody2D) start[(Rigidbody2D)c] = c.transform.position;
				else if (c is Collider2D && ((Collider2D)c).enabled) colliders.Add((Collider2D)c);
			}
			var moved = new Dictionary<Rigidbody2D, Vector2>();
			foreach (Rigidbody2D b in start.Keys) Move(b, dt, start, moved);

			var boxes = new List<(Collider2D c, Rigidbody2D body, Bounds box, Vector2 d)>();
			foreach (Collider2D c in colliders)
			{
				Rigidbody2D body = c.attachedRigidbody;
				Vector2 d = Vector2.zero;
				if (body != null) moved.TryGetValue(body, out d);
				boxes.Add((c, body, c.bounds, d));
			}
			var now = new HashSet<(Collider2D, Collider2D)>();
			var started = new List<(int i, int j, float t)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
				{
					var a = boxes[i];
					var b = boxes[j];
					if (a.body == b.body || !Collides(a.c, a.body, b.c, b.body)) continue;
					float t = Swept(a.box, a.d, b.box, b.d);
					if (t < 0) continue;
					var key = Key(a.c, b.c);
					now.Add(key);
					if (!contacts.Contains(key)) started.Add((i, j, t));
				}
			contacts = now;
			ignoredPairs.RemoveWhere(p => p.Item1 == null || p.Item2 == null);
			// In the order the bodies reach them; a moving body stops at its first solid contact of the step, as with
			// continuous detection, so the boxes behind it are not hit.
			var stopped = new HashSet<Rigidbody2D>();
			foreach (var s in started.OrderBy(s => s.t))
			{
				var a = boxes[s.i];
				var b = boxes[s.j];
				if (!a.c.enabled || !b.c.enabled || !a.c.gameObject.activeInHierarchy || !b.c.gameObject.activeInHierarchy) continue;
				bool solid = !a.c.isTrigger && !b.c.isTrigger;
				if (solid && (stopped.Contains(a.body) || stopped.Contains(b.body))) { contacts.Remove(Key(a.c, b.c)); continue; }
				if (solid && a.body != null && a.d != Vector2.zero) stopped.Add(a.body);
				if (solid && b.body != null && b.d != Vector2.zero) stopped.Add(b.body);
				if (!solid)
				{
					Send(a.c, a.body, "OnTriggerEnter2D", b.c);
					Send(b.c, b.body, "OnTriggerEnter2D", a.c);
				}
				else
				{
					Send(a.c, a.body, "OnCollisionEnter2D", new Collision2D { collider = b.c, rigidbody = b.body });
					Send(b.c, b.body, "OnCollisionEnter2D", new Collision2D { collider = a.c, rigidbody = a.body });
				}
			}
		}

		// Unity's rules: a contact needs a dynamic body (a trigger any body), layers that collide, no IgnoreCollision
		// and no hinge joining the two bodies.
		static bool Collides(Collider2D a, Rigidbody2D ab, Collider2D b, Rigidbody2D bb)
		{
			bool trigger = a.isTrigger || b.isTrigger;
			if (trigger ? ab == null && bb == null : !Dynamic(ab) && !Dynamic(bb)) return false;
			if (GetIgnoreLayerCollision(a.gameObject.layer, b.gameObject.layer) || ignoredPairs.Contains(Key(a, b))) return false;
			return !Joined(ab, bb) && !Joined(bb, ab);
		}

		static bool Dynamic(Rigidbody2D b) { return b != null && !b.isKinematic; }

		static bool Joined(Rigidbody2D a, Rigidbody2D b)
		{
			HingeJoint2D h = a == null ? null : a.GetComponent<HingeJoint2D>();
			return h != null && h.enabled && b != null && h.connectedBody == b;
		}

		// The first time of the step (0 to 1) at which the boxes, each moved by its displacement d during the step,
		// overlap; -1 when they don't.
		static float Swept(Bounds a, Vector2 da, Bounds b, Vector2 db)
		{
			Vector2 d = da - db, p = (Vector2)(a.center - b.center) - d, e = (Vector2)(a.extents + b.extents);
			float t0 = 0f, t1 = 1f;
			return Overlap(p.x, d.x, e.x, ref t0, ref t1) && Overlap(p.y, d.y, e.y, ref t0, ref t1) ? t0 : -1f;
		}

		// Narrows [t0, t1] to the times when |p + d t| < e; touching edges do not count.
		static bool Overlap(float p, float d, float e, ref float t0, ref float t1)
		{
			if (Math.Abs(d) < 1e-9f) return Math.Abs(p) < e;
			float a = (-e - p) / d, b = (e - p) / d;
			t0 = Math.Max(t0, Math.Min(a, b));
			t1 = Math.Min(t1, Math.Max(a, b));
			return t0 < t1;
		}

		static void Send(Collider2D c, Rigidbody2D body, string message, object arg)
		{
			c.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
			if (body != null && body.gameObject != c.gameObject) body.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
		}

		// Moves a body (after the bodies above it and the body it hangs on) and returns how far it went.
		static Vector2 Move(Rigidbody2D b, float dt, Dictionary<Rigidbody2D, Vector3> start, Dictionary<Rigidbody2D, Vector2> moved)
		{
			Vector2 done;
			if (moved.TryGetValue(b, out done)) return done;
			// A body reached again while it is being moved (a hinge loop) has not moved yet.
			if (!moving.Add(b)) return Vector2.zero;
			for (Transform p = b.transform.parent; p != null; p = p.parent)
			{
				Rigidbody2D pb = p.GetComponent<Rigidbody2D>();
				if (pb != null && start.ContainsKey(pb)) { Move(pb, dt, start, moved); break; }
			}
			HingeJoint2D hinge = b.GetComponent<HingeJoint2D>();
			Rigidbody2D other = hinge != null ? hinge.connectedBody : null;
			Vector3 from = start[b], to;
			if (b.isKinematic) to = b.transform.position + (Vector3)(b.velocity * dt);
			else if (hinge != null && hinge.enabled && !moving.Contains(other))
			{
				to = from + (Vector3)(other != null && start.ContainsKey(other) ? Move(other, dt, start, moved) : Vector2.zero);
				b.velocity = Vector2.zero;
			}
			else
			{
				b.velocity += (gravity * b.gravityScale + b.force / b.mass) * dt;
				// Unity's linear drag.
				b.velocity *= 1f / (1f + dt * b.drag);
				b.angularVelocity += b.torque / b.mass * Mathf.Rad2Deg * dt;
				to = from + (Vector3)(b.velocity * dt);
			}
			b.force = Vector2.zero;
			b.torque = 0f;
			if (to != b.transform.position) b.transform.position = new Vector3(to.x, to.y, from.z);
			if (b.angularVelocity != 0f)
			{
				Vector3 e = b.transform.eulerAngles;
				b.transform.eulerAngles = new Vector3(e.x, e.y, e.z + b.angularVelocity * dt);
			}
			Vector2 d = (Vector2)(b.transform.position - from);
			moved[b] = d;
			moving.Remove(b);
			return d;
		}
	}
}
