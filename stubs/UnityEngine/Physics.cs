// Stand-in for the game engine's physics (the Unity 3/4 scripting API): a plain box step with gravity,
// overlap resolution, collision and trigger messages, and raycasts against collider bounds. It is no
// physics engine, only enough for the scripts to run on.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Force }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;
		public bool useGravity = true;
		internal Vector3 force;

		public void AddForce(Vector3 force) { this.force = this.force + force; }
		public void AddForce(Vector3 force, ForceMode mode) { AddForce(force); }
	}

	public class Collider : Component
	{
		public bool isTrigger;
		public bool enabled = true;
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
		public override Bounds bounds { get { return new Bounds(transform.position + center, size); } }
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		public float height = 2;
		public override Bounds bounds { get { return new Bounds(transform.position + center, new Vector3(2 * radius, height, 2 * radius)); } }
	}

	public struct ContactPoint { public Vector3 point; }

	public class Collision
	{
		public GameObject gameObject;
		public ContactPoint[] contacts;
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Transform transform;
		public Collider collider;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		static HashSet<(int, int)> ignored = new HashSet<(int, int)>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static HashSet<(Collider, Collider)> in_trigger = new HashSet<(Collider, Collider)>();

		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
		{
			if (ignore) { ignored.Add((layer1, layer2)); ignored.Add((layer2, layer1)); }
			else { ignored.Remove((layer1, layer2)); ignored.Remove((layer2, layer1)); }
		}

		internal static void reset()
		{
			ignored.Clear();
			touching.Clear();
			in_trigger.Clear();
		}

		static List<Collider> colliders()
		{
			List<Collider> list = new List<Collider>();
			foreach (GameObject g in Engine.scene)
				foreach (Component c in g.components)
					if (c is Collider col && col.enabled) list.Add(col);
			return list;
		}

		static float gap(Bounds a, Bounds b, int axis)
		{
			return Math.Max(get(a.min, axis) - get(b.max, axis), get(b.min, axis) - get(a.max, axis));
		}

		static float get(Vector3 v, int axis) { return axis == 0 ? v.x : axis == 1 ? v.y : v.z; }

		static Vector3 with(Vector3 v, int axis, float value)
		{
			if (axis == 0) v.x = value; else if (axis == 1) v.y = value; else v.z = value;
			return v;
		}

		// Moves every rigidbody, pushes it out of the solid colliders it entered, then sends the messages.
		internal static void step()
		{
			float dt = Time.deltaTime;
			List<Collider> all = colliders();
			HashSet<(Collider, Collider)> now_touching = new HashSet<(Collider, Collider)>();
			List<Action> messages = new List<Action>();
			foreach (GameObject g in Engine.scene.ToArray())
			{
				Rigidbody body = g.rigidbody;
				if (!body) continue;
				if (body.useGravity) body.velocity = body.velocity + gravity * dt;
				body.velocity = body.velocity + body.force / body.mass * dt;
				body.force = Vector3.zero;
				g.transform.position = g.transform.position + body.velocity * dt;
				foreach (Collider mine in all.FindAll(c => c.gameObject == g))
					foreach (Collider other in all)
					{
						if (other.gameObject == g || ignored.Contains((g.layer, other.gameObject.layer))) continue;
						if (mine.isTrigger || other.isTrigger)
						{
							bool inside = overlaps(mine.bounds, other.bounds, 0);
							// Only OnTriggerEnter is sent, unlike Unity, which also sends
							// OnTriggerStay and OnTriggerExit.
							if (inside && other.isTrigger && !in_trigger.Contains((mine, other)))
								messages.Add(() => { g.SendMessage("OnTriggerEnter", other); other.gameObject.SendMessage("OnTriggerEnter", mine); });
							if (inside) in_trigger.Add((mine, other)); else in_trigger.Remove((mine, other));
							continue;
						}
						// Two objects that both have rigidbodies never collide here, unlike Unity,
						// where they push each other apart and get collision messages.
						if (other.gameObject.rigidbody) continue;
						resolve(body, mine, other.bounds);
						if (!overlaps(mine.bounds, other.bounds, 0.01f)) continue;
						now_touching.Add((mine, other));
						string message = touching.Contains((mine, other)) ? "OnCollisionStay" : "OnCollisionEnter";
						Vector3 point = closest(other.bounds, mine.bounds.center);
						messages.Add(() => send(message, g, other.gameObject, point));
					}
			}
			foreach ((Collider mine, Collider other) in touching)
				if (!now_touching.Contains((mine, other)) && mine && other)
					messages.Add(() => send("OnCollisionExit", mine.gameObject, other.gameObject, closest(other.bounds, mine.bounds.center)));
			touching = now_touching;
			foreach (Action m in messages) m();
		}

		static void send(string message, GameObject body, GameObject other, Vector3 point)
		{
			ContactPoint[] contacts = { new ContactPoint { point = point } };
			body.SendMessage(message, new Collision { gameObject = other, contacts = contacts });
			other.SendMessage(message, new Collision { gameObject = body, contacts = contacts });
		}

		static bool overlaps(Bounds a, Bounds b, float margin)
		{
			for (int axis = 0; axis < 3; axis++)
				if (gap(a, b, axis) > margin) return false;
			return true;
		}

		// Undoes an overlap along the axis of least overlap and stops the body on that axis.
		static void resolve(Rigidbody body, Collider mine, Bounds solid)
		{
			Bounds b = mine.bounds;
			int best = -1;
			float push = 0;
			for (int axis = 0; axis < 3; axis++)
			{
				if (gap(b, solid, axis) >= 0) return;
				float up = get(solid.max, axis) - get(b.min, axis), down = get(solid.min, axis) - get(b.max, axis);
				float move = up < -down ? up : down;
				if (best < 0 || Math.Abs(move) < Math.Abs(push)) { best = axis; push = move; }
			}
			Transform t = body.transform;
			t.position = with(t.position, best, get(t.position, best) + push);
			body.velocity = with(body.velocity, best, 0);
		}

		static Vector3 closest(Bounds b, Vector3 p)
		{
			return new Vector3(Mathf.Clamp(p.x, b.min.x, b.max.x), Mathf.Clamp(p.y, b.min.y, b.max.y), Mathf.Clamp(p.z, b.min.z, b.max.z));
		}

		// The nearest solid collider whose bounds the ray enters within the distance, skipping those that
		// hold the origin and those whose layer is not in the mask.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance, LayerMask layerMask)
		{
			hit = default(RaycastHit);
			Vector3 d = direction / direction.magnitude;
			float nearest = float.MaxValue;
			foreach (Collider c in colliders())
			{
				if (c.isTrigger || (layerMask.value & (1 << c.gameObject.layer)) == 0) continue;
				Bounds b = c.bounds;
				float enter = 0, exit = distance;
				bool inside = true;
				for (int axis = 0; axis < 3; axis++)
				{
					float o = get(origin, axis), v = get(d, axis), lo = get(b.min, axis), hi = get(b.max, axis);
					if (o < lo || o > hi) inside = false;
					if (Math.Abs(v) < 1e-6f) { if (o < lo || o > hi) exit = -1; continue; }
					float t1 = (lo - o) / v, t2 = (hi - o) / v;
					enter = Math.Max(enter, Math.Min(t1, t2));
					exit = Math.Min(exit, Math.Max(t1, t2));
				}
				if (inside || enter > exit || enter >= nearest) continue;
				nearest = enter;
				hit = new RaycastHit { point = origin + d * enter, distance = enter, transform = c.transform, collider = c };
			}
			return nearest != float.MaxValue;
		}
	}
}
