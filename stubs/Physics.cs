// Stand-in for Unity's 2D physics (Rigidbody2D, Collider2D, BoxCollider2D, CircleCollider2D,
// Physics2D): bodies keep and integrate their velocity, colliders overlap as plain shapes and send
// trigger messages; no gravity, no collisions, no response. Not Unity or Box2D.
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
		public bool isKinematic;
		public float gravityScale = 1f;
		public float mass = 1f;
		/// <summary>
		/// Kept but never applied by Step, whereas Unity damps angularVelocity by it each step.
		/// </summary>
		public float angularDrag = 0.05f;

		public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
		{
			velocity += force / mass * (mode == ForceMode2D.Force ? Time.fixedDeltaTime : 1f);
		}
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;
		public Rigidbody2D attachedRigidbody
		{
			get
			{
				Rigidbody2D body = null;
				for (Transform t = transform; body == null && !ReferenceEquals(t, null); t = t.parent) body = t.GetComponent<Rigidbody2D>();
				return body;
			}
		}
		internal Vector2 center { get { return transform.TransformPoint(offset); } }
		internal virtual Vector2 half { get { return Vector2.zero; } }
		internal virtual float radius2 { get { return -1f; } }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		internal override Vector2 half
		{
			// Boxes are treated as axis-aligned and ignore the transform's rotation, whereas
			// Unity's BoxCollider2D turns with its transform.
			get { Vector3 s = transform.lossyScale; return new Vector2(Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2); }
		}
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		internal override float radius2
		{
			get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y)); }
		}
	}

	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2(0f, -9.81f);
		internal static readonly HashSet<Tuple<Collider2D, Collider2D>> contacts = new HashSet<Tuple<Collider2D, Collider2D>>();

		static List<Collider2D> Live()
		{
			return EngineHost.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components)
				.OfType<Collider2D>().Where(c => c.enabled && !c.destroyed).ToList();
		}

		static bool Overlap(Collider2D a, Collider2D b)
		{
			if (a.radius2 >= 0) return Touches(b, a.center, a.radius2);
			if (b.radius2 >= 0) return Touches(a, b.center, b.radius2);
			Vector2 d = a.center - b.center;
			return Math.Abs(d.x) < a.half.x + b.half.x && Math.Abs(d.y) < a.half.y + b.half.y;
		}

		/// <summary>Whether the collider overlaps the circle of radius r around p.</summary>
		static bool Touches(Collider2D col, Vector2 p, float r)
		{
			if (col.radius2 >= 0) return (col.center - p).magnitude < r + col.radius2;
			Vector2 c = col.center, h = col.half;
			var nearest = new Vector2(Mathf.Clamp(p.x, c.x - h.x, c.x + h.x), Mathf.Clamp(p.y, c.y - h.y, c.y + h.y));
			return (p - nearest).magnitude < r;
		}

		public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
		{
			return Live().FirstOrDefault(c => (layerMask & 1 << c.gameObject.layer) != 0 && Touches(c, point, radius));
		}

		public static Collider2D OverlapPoint(Vector2 point)
		{
			return Live().FirstOrDefault(c => c.radius2 >= 0 ? (c.center - point).magnitude <= c.radius2
				: Math.Abs(point.x - c.center.x) <= c.half.x && Math.Abs(point.y - c.center.y) <= c.half.y);
		}

		/// <summary>One fixed step: bodies move by their velocity, then trigger contacts begin, stay or end.</summary>
		internal static void Step()
		{
			float dt = Time.fixedDeltaTime;
			// Kinematic bodies are left in place here. In Unity, a kinematic Rigidbody2D still
			// moves by its velocity, and only forces and collisions leave it alone.
			foreach (Rigidbody2D body in EngineHost.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<Rigidbody2D>().ToList())
				if (!body.isKinematic)
				{
					body.transform.position += (Vector3)(body.velocity * dt);
					body.transform.Rotate(new Vector3(0f, 0f, body.angularVelocity * dt));
				}

			List<Collider2D> live = Live();
			var now = new HashSet<Tuple<Collider2D, Collider2D>>();
			for (int i = 0; i < live.Count; i++)
				for (int j = i + 1; j < live.Count; j++)
				{
					Collider2D a = live[i], b = live[j];
					if ((a.isTrigger || b.isTrigger) && (a.attachedRigidbody != null || b.attachedRigidbody != null) && Overlap(a, b))
						now.Add(Tuple.Create(a, b));
				}
			foreach (var pair in contacts.Except(now).ToList()) Message(pair, "OnTriggerExit2D");
			foreach (var pair in now) Message(pair, contacts.Contains(pair) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
			contacts.Clear();
			contacts.UnionWith(now);
		}

		static void Message(Tuple<Collider2D, Collider2D> pair, string message)
		{
			Deliver(pair.Item1, pair.Item2, message);
			Deliver(pair.Item2, pair.Item1, message);
		}

		static void Deliver(Collider2D self, Collider2D other, string message)
		{
			if (self.gameObject.destroyed) return;
			foreach (MonoBehaviour s in self.gameObject.components.ToList().OfType<MonoBehaviour>())
				if (!s.destroyed) EngineHost.Call(s, message, other, true);
		}
	}
}
