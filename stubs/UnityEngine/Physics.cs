// Stand-in for the Unity engine: a plain 2D physics of boxes, triggers, forces and rays.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
		/// <summary>
		/// Only three layer names are known here, fixed to these numbers, unlike Unity, which reads
		/// the names from the project's settings; any other name gives -1 as in Unity.
		/// </summary>
		public static int NameToLayer(string layerName)
		{
			switch (layerName)
			{
				case "Default": return 0;
				case "Player": return 8;
				case "Ground": return 9;
				default: return -1;
			}
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1, mass = 1;
		Vector2 force;
		public void AddForce(Vector2 f) { force += f; }
		/// <summary>
		/// The position is ignored here, unlike Unity, where a force off the centre of mass also
		/// adds torque.
		/// </summary>
		public void AddForceAtPosition(Vector2 f, Vector2 position) { force += f; }

		internal void Step(float dt)
		{
			velocity += (force / mass + new Vector2(0, -9.81f * gravityScale)) * dt;
			force = Vector2.zero;
			transform.position += (Vector3)(velocity * dt);
		}
	}

	// A box of host-set size around its object's position; every contact is a trigger.
	public class Collider2D : Behaviour
	{
		public Vector2 size = new Vector2(1, 1);

		internal bool Live { get { return this && enabled && gameObject.activeInHierarchy; } }
		internal float MinX { get { return transform.position.x - size.x / 2; } }
		internal float MaxX { get { return transform.position.x + size.x / 2; } }
		internal float MinY { get { return transform.position.y - size.y / 2; } }
		internal float MaxY { get { return transform.position.y + size.y / 2; } }

		internal bool Overlaps(Collider2D o)
		{
			return MinX <= o.MaxX && o.MinX <= MaxX && MinY <= o.MaxY && o.MinY <= MaxY;
		}
	}

	public class DistanceJoint2D : Component { }

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public Vector2 point;
	}

	public static class Physics2D
	{
		static HashSet<KeyValuePair<Collider2D, Collider2D>> contacts = new HashSet<KeyValuePair<Collider2D, Collider2D>>();

		static List<Collider2D> Colliders()
		{
			List<Collider2D> all = new List<Collider2D>();
			foreach (GameObject go in Host.Objects)
				foreach (Component c in go.components) if (c is Collider2D col && col.enabled) all.Add(col);
			return all;
		}

		/// <summary>
		/// Only OnTriggerEnter2D is sent in this stub, unlike Unity, which also sends
		/// OnTriggerStay2D and OnTriggerExit2D.
		/// </summary>
		internal static void Step(float dt)
		{
			foreach (GameObject go in Host.Objects)
				foreach (Component c in go.components) if (c is Rigidbody2D body) body.Step(dt);
			List<Collider2D> all = Colliders();
			HashSet<KeyValuePair<Collider2D, Collider2D>> now = new HashSet<KeyValuePair<Collider2D, Collider2D>>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider2D a = all[i], b = all[j];
					if (a.gameObject == b.gameObject || a.rigidbody2D == null && b.rigidbody2D == null || !a.Overlaps(b)) continue;
					KeyValuePair<Collider2D, Collider2D> pair = new KeyValuePair<Collider2D, Collider2D>(a, b);
					now.Add(pair);
					if (contacts.Contains(pair)) continue;
					if (a.Live && b.Live) a.gameObject.SendMessage("OnTriggerEnter2D", b, SendMessageOptions.DontRequireReceiver);
					if (a.Live && b.Live) b.gameObject.SendMessage("OnTriggerEnter2D", a, SendMessageOptions.DontRequireReceiver);
				}
			contacts = now;
		}

		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			RaycastHit2D hit = new RaycastHit2D();
			Vector2 d = direction.normalized;
			float best = distance;
			foreach (Collider2D c in Colliders())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				float near = 0, far = best;
				if (!Slab(origin.x, d.x, c.MinX, c.MaxX, ref near, ref far) || !Slab(origin.y, d.y, c.MinY, c.MaxY, ref near, ref far)) continue;
				best = near;
				hit.collider = c;
				hit.point = origin + d * near;
			}
			return hit;
		}

		static bool Slab(float o, float d, float min, float max, ref float near, ref float far)
		{
			if (Math.Abs(d) < 1e-6f) return o >= min && o <= max;
			float t1 = (min - o) / d, t2 = (max - o) / d;
			near = Math.Max(near, Math.Min(t1, t2));
			far = Math.Min(far, Math.Max(t1, t2));
			return near <= far;
		}
	}
}
