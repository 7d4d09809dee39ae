// Stand-in for the Unity engine, not Unity: plain 2D physics. Raycasts at a point, trigger
// messages for overlapping boxes, and gravity for non-kinematic bodies. Nothing more.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
		public Vector2 offset;

		public Bounds bounds
		{
			get
			{
				Vector2 half = HalfSize();
				Vector3 min = new Vector3(float.MaxValue, float.MaxValue), max = new Vector3(float.MinValue, float.MinValue);
				foreach (Vector2 corner in new[] { new Vector2(-half.x, -half.y), new Vector2(half.x, -half.y), new Vector2(-half.x, half.y), new Vector2(half.x, half.y) })
				{
					Vector3 p = transform.TransformPoint(new Vector3(offset.x + corner.x, offset.y + corner.y, 0));
					min = new Vector3(Math.Min(min.x, p.x), Math.Min(min.y, p.y));
					max = new Vector3(Math.Max(max.x, p.x), Math.Max(max.y, p.y));
				}
				Vector3 center = transform.TransformPoint(new Vector3(offset.x, offset.y, 0));
				Bounds b = new Bounds();
				b.center = new Vector3((min.x + max.x) / 2, (min.y + max.y) / 2, center.z);
				b.extents = new Vector3((max.x - min.x) / 2, (max.y - min.y) / 2, 0);
				return b;
			}
		}

		internal virtual Vector2 HalfSize() { return Vector2.zero; }

		internal bool Flat
		{
			get { Vector3 s = transform.lossyScale; return s.x == 0 || s.y == 0; }
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		internal override Vector2 HalfSize() { return new Vector2(size.x / 2, size.y / 2); }
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		internal override Vector2 HalfSize() { return new Vector2(radius, radius); }
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public bool isKinematic;
		public bool simulated = true;
		public float gravityScale = 1;
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public Vector2 point;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
		public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
	}

	public struct RaycastHit { }

	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2(0, -9.81f);
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		internal static void Reset() { touching.Clear(); }

		static List<Collider2D> LiveColliders()
		{
			List<Collider2D> list = new List<Collider2D>();
			foreach (GameObject go in Engine.AllObjects)
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components)
				{
					Collider2D col = c as Collider2D;
					if (col != null && col.enabled && !col.destroyed && !col.Flat) list.Add(col);
				}
			}
			return list;
		}

		// The enabled collider under the point that is nearest the camera (lowest world z).
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			RaycastHit2D best = new RaycastHit2D();
			float bestZ = float.MaxValue;
			foreach (Collider2D col in LiveColliders())
			{
				Bounds b = col.bounds;
				if (!b.Contains(origin)) continue;
				if (b.center.z < bestZ) { bestZ = b.center.z; best.collider = col; best.point = origin; }
			}
			return best;
		}

		static bool Overlap(Bounds a, Bounds b)
		{
			return a.min.x < b.max.x && b.min.x < a.max.x && a.min.y < b.max.y && b.min.y < a.max.y;
		}

		internal static void Simulate(float dt)
		{
			foreach (GameObject go in Engine.AllObjects)
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components)
				{
					Rigidbody2D body = c as Rigidbody2D;
					if (body == null || body.isKinematic || !body.simulated) continue;
					body.velocity = body.velocity + gravity * (body.gravityScale * dt);
					Vector3 p = body.transform.position;
					body.transform.position = new Vector3(p.x + body.velocity.x * dt, p.y + body.velocity.y * dt, p.z);
				}
			}

			List<Collider2D> colliders = LiveColliders();
			Bounds[] boxes = new Bounds[colliders.Count];
			Rigidbody2D[] bodies = new Rigidbody2D[colliders.Count];
			for (int i = 0; i < colliders.Count; i++) { boxes[i] = colliders[i].bounds; bodies[i] = colliders[i].GetComponentInParent<Rigidbody2D>(); }
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			List<(Collider2D, Collider2D)> entered = new List<(Collider2D, Collider2D)>(), stayed = new List<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					// Colliders of one body (or one object) never touch each other.
					if (colliders[i].gameObject == colliders[j].gameObject || (bodies[i] != null && bodies[i] == bodies[j])) continue;
					if (!Overlap(boxes[i], boxes[j])) continue;
					var pair = (colliders[i], colliders[j]);
					now.Add(pair);
					if (touching.Contains(pair)) stayed.Add(pair); else entered.Add(pair);
				}
			List<(Collider2D, Collider2D)> exited = new List<(Collider2D, Collider2D)>();
			foreach (var pair in touching) if (!now.Contains(pair)) exited.Add(pair);
			touching = now;

			foreach (var pair in exited) Send(pair, "OnTriggerExit2D");
			foreach (var pair in entered) Send(pair, "OnTriggerEnter2D");
			foreach (var pair in stayed) Send(pair, "OnTriggerStay2D");
		}

		static void Send((Collider2D, Collider2D) pair, string message)
		{
			Deliver(pair.Item1, pair.Item2, message);
			Deliver(pair.Item2, pair.Item1, message);
		}

		static void Deliver(Collider2D self, Collider2D other, string message)
		{
			if (self.destroyed || other.destroyed || !self.gameObject.activeInHierarchy) return;
			Engine.SendMessage(self.gameObject, message, other);
		}
	}
}
