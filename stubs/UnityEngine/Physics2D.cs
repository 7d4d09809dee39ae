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
				Vector3 p = transform.position, s = transform.lossyScale;
				Quaternion r = transform.rotation;
				Vector3 a = r * new Vector3(half.x * s.x, half.y * s.y, 0), b = r * new Vector3(half.x * s.x, -half.y * s.y, 0);
				Vector3 c = r * new Vector3(offset.x * s.x, offset.y * s.y, 0);
				Bounds box = new Bounds();
				box.center = new Vector3(p.x + c.x, p.y + c.y, p.z);
				box.extents = new Vector3(Math.Max(Math.Abs(a.x), Math.Abs(b.x)), Math.Max(Math.Abs(a.y), Math.Abs(b.y)), 0);
				return box;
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
		/// <summary>
		/// A circle is handled as its bounding square, so points near its corners but outside the
		/// radius still overlap and get raycast hits, unlike in Unity.
		/// </summary>
		internal override Vector2 HalfSize() { return new Vector2(radius, radius); }
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public bool isKinematic;
		public bool simulated = true;
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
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
			// direction is ignored and only the origin point is tested, while Unity's Raycast
			// sweeps along direction and returns the nearest hit along it.
			RaycastHit2D best = new RaycastHit2D();
			float bestZ = float.MaxValue;
			foreach (Collider2D col in LiveColliders())
			{
				Bounds b = col.bounds;
				if (!b.Contains(origin)) continue;
				if (b.center.z < bestZ) { bestZ = b.center.z; best.collider = col; }
			}
			return best;
		}

		static readonly Dictionary<Type, bool> listens = new Dictionary<Type, bool>();

		// Whether any script on the object takes trigger messages (the others need no pairs).
		static bool Listens(GameObject go)
		{
			foreach (Component c in go.components)
			{
				if (!(c is MonoBehaviour)) continue;
				Type t = c.GetType();
				bool result;
				if (!listens.TryGetValue(t, out result))
				{
					result = Engine.FindMethod(t, "OnTriggerEnter2D") != null || Engine.FindMethod(t, "OnTriggerStay2D") != null || Engine.FindMethod(t, "OnTriggerExit2D") != null;
					listens[t] = result;
				}
				if (result) return true;
			}
			return false;
		}

		static Rigidbody2D AttachedBody(Transform t)
		{
			for (; t != null; t = t.parent)
				foreach (Component c in t.gameObject.components)
					if (c is Rigidbody2D && !c.destroyed) return (Rigidbody2D)c;
			return null;
		}

		internal static void Simulate(float dt)
		{
			List<Collider2D> colliders = new List<Collider2D>();
			foreach (GameObject go in Engine.AllObjects)
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components)
				{
					Rigidbody2D body = c as Rigidbody2D;
					if (body != null && !body.isKinematic && body.simulated)
					{
						// Gravity alone moves bodies, with no gravityScale, mass, drag or solid
						// contacts as in Unity, so bodies fall through colliders.
						body.velocity = body.velocity + gravity * dt;
						Vector3 p = body.transform.position;
						body.transform.position = new Vector3(p.x + body.velocity.x * dt, p.y + body.velocity.y * dt, p.z);
					}
					Collider2D col = c as Collider2D;
					if (col != null && col.enabled && !col.destroyed && !col.Flat) colliders.Add(col);
				}
			}

			int n = colliders.Count;
			float[] minX = new float[n], maxX = new float[n], minY = new float[n], maxY = new float[n];
			bool[] listening = new bool[n];
			Rigidbody2D[] bodies = new Rigidbody2D[n];
			for (int i = 0; i < n; i++)
			{
				Bounds b = colliders[i].bounds;
				minX[i] = b.center.x - b.extents.x; maxX[i] = b.center.x + b.extents.x;
				minY[i] = b.center.y - b.extents.y; maxY[i] = b.center.y + b.extents.y;
				listening[i] = Listens(colliders[i].gameObject);
				bodies[i] = AttachedBody(colliders[i].transform);
			}
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			List<(Collider2D, Collider2D)> entered = new List<(Collider2D, Collider2D)>(), stayed = new List<(Collider2D, Collider2D)>();
			// Sweep along x: only boxes whose x ranges meet are compared.
			int[] order = new int[n];
			for (int i = 0; i < n; i++) order[i] = i;
			Array.Sort(order, (x, y) => minX[x].CompareTo(minX[y]));
			for (int oi = 0; oi < n; oi++)
				for (int oj = oi + 1; oj < n && minX[order[oj]] < maxX[order[oi]]; oj++)
				{
					int i = Math.Min(order[oi], order[oj]), j = Math.Max(order[oi], order[oj]);
					// Pairs count whether or not either collider is a trigger or has a
					// Rigidbody2D, while Unity needs a trigger and a body on at least one side.
					if (!listening[i] && !listening[j]) continue;
					if (!(minY[i] < maxY[j] && minY[j] < maxY[i])) continue;
					// Colliders of one body (or one object) never touch each other.
					if (ReferenceEquals(colliders[i].gameObject, colliders[j].gameObject) || (bodies[i] != null && ReferenceEquals(bodies[i], bodies[j]))) continue;
					var pair = (colliders[i], colliders[j]);
					now.Add(pair);
					if (touching.Contains(pair)) stayed.Add(pair); else entered.Add(pair);
				}
			entered.Sort(ByOrder);
			stayed.Sort(ByOrder);
			List<(Collider2D, Collider2D)> exited = new List<(Collider2D, Collider2D)>();
			foreach (var pair in touching) if (!now.Contains(pair)) exited.Add(pair);
			touching = now;

			foreach (var pair in exited) Send(pair, "OnTriggerExit2D");
			foreach (var pair in entered) Send(pair, "OnTriggerEnter2D");
			foreach (var pair in stayed) Send(pair, "OnTriggerStay2D");
		}

		static int ByOrder((Collider2D, Collider2D) x, (Collider2D, Collider2D) y)
		{
			int c = x.Item1.gameObject.order.CompareTo(y.Item1.gameObject.order);
			return c != 0 ? c : x.Item2.gameObject.order.CompareTo(y.Item2.gameObject.order);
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
