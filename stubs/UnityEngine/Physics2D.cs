// Stand-in for the Unity engine's 2D contacts: each frame, enabled box and circle colliders on
// active objects that begin to overlap (from their transforms and sizes) get OnTriggerEnter2D,
// or OnCollisionEnter2D when neither is a trigger, on both sides. No rigid-body physics: what
// moves, the game's own code moves. Written for this project; see README.md.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Behaviour
	{
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;

		public Vector2 center
		{
			get { return offset; }
			set { offset = value; }
		}
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
	}

	/// <summary>
	/// Here velocity, gravityScale and isKinematic are plain fields that Physics2D never reads,
	/// unlike Unity, where the physics step moves the body by them.
	/// </summary>
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1f;
		public bool isKinematic;
	}

	public class Collision2D
	{
		public Collider2D collider { get; internal set; }
		public Collider2D otherCollider { get; internal set; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics2D
	{
		static readonly HashSet<long> s_touching = new HashSet<long>();

		internal static void Clear() { s_touching.Clear(); }

		static long Key(Collider2D a, Collider2D b)
		{
			int x = a.GetInstanceID(), y = b.GetInstanceID();
			return x < y ? ((long)x << 32) | (uint)y : ((long)y << 32) | (uint)x;
		}

		internal static void Contacts(IList<GameObject> roots)
		{
			List<Collider2D> all = new List<Collider2D>();
			foreach (GameObject root in new List<GameObject>(roots)) Collect(root, all);
			HashSet<long> now = new HashSet<long>();
			List<KeyValuePair<Collider2D, Collider2D>> begun = new List<KeyValuePair<Collider2D, Collider2D>>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					// Any two overlapping colliders on different objects count here, with no
					// Rigidbody2D needed on either, unlike Unity, which sends these messages only
					// when at least one side has a Rigidbody2D.
					if (all[i].gameObject == all[j].gameObject || !Overlap(all[i], all[j])) continue;
					long key = Key(all[i], all[j]);
					now.Add(key);
					if (!s_touching.Contains(key)) begun.Add(new KeyValuePair<Collider2D, Collider2D>(all[i], all[j]));
				}
			s_touching.Clear();
			s_touching.UnionWith(now);
			// Only Enter messages are sent in this stub; Unity also sends the Stay and Exit
			// messages.
			foreach (KeyValuePair<Collider2D, Collider2D> pair in begun)
			{
				Collider2D a = pair.Key, b = pair.Value;
				if (a.isTrigger || b.isTrigger)
				{
					Tell(a, "OnTriggerEnter2D", b);
					Tell(b, "OnTriggerEnter2D", a);
				}
				else
				{
					Tell(a, "OnCollisionEnter2D", new Collision2D { collider = b, otherCollider = a });
					Tell(b, "OnCollisionEnter2D", new Collision2D { collider = a, otherCollider = b });
				}
			}
		}

		static void Tell(Collider2D self, string message, object other)
		{
			if (self.m_destroyed || !self.isActiveAndEnabled) return;
			Messages.Deliver(self.gameObject, message, other, true);
		}

		static void Collect(GameObject go, List<Collider2D> all)
		{
			if (!go.activeInHierarchy) return;
			foreach (Component c in go.m_components)
			{
				Collider2D col = c as Collider2D;
				if (col != null && col.enabled && !col.m_destroyed) all.Add(col);
			}
			foreach (Transform child in go.transform.m_children) Collect(child.m_gameObject, all);
		}

		struct Shape { public bool circle; public Vector2 centre; public Vector2 half; public float radius; }

		static Shape ShapeOf(Collider2D c)
		{
			Transform t = c.transform;
			Vector3 scale = t.lossyScale;
			Vector2 centre = t.TransformPoint(new Vector3(c.offset.x, c.offset.y, 0));
			BoxCollider2D box = c as BoxCollider2D;
			if (box != null)
				return new Shape { centre = centre, half = new Vector2(Math.Abs(box.size.x * scale.x) / 2f, Math.Abs(box.size.y * scale.y) / 2f) };
			float r = ((CircleCollider2D)c).radius * Math.Max(Math.Abs(scale.x), Math.Abs(scale.y));
			return new Shape { circle = true, centre = centre, radius = r };
		}

		internal static bool Overlap(Collider2D a, Collider2D b)
		{
			Shape s = ShapeOf(a), t = ShapeOf(b);
			if (s.circle && t.circle) return (s.centre - t.centre).magnitude <= s.radius + t.radius;
			if (!s.circle && !t.circle)
				return Math.Abs(s.centre.x - t.centre.x) <= s.half.x + t.half.x && Math.Abs(s.centre.y - t.centre.y) <= s.half.y + t.half.y;
			Shape circle = s.circle ? s : t, box = s.circle ? t : s;
			float dx = Math.Max(Math.Abs(circle.centre.x - box.centre.x) - box.half.x, 0f);
			float dy = Math.Max(Math.Abs(circle.centre.y - box.centre.y) - box.half.y, 0f);
			return dx * dx + dy * dy <= circle.radius * circle.radius;
		}
	}
}
