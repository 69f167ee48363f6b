// Stand-in of the Unity engine's physics (no PhysX): boxes without rotation, bodies that fall under gravity and rest
// on what they meet, and sphere overlaps.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum CollisionDetectionMode { Discrete, Continuous }

	public enum RigidbodyInterpolation { None, Extrapolate }

	[Flags]
	public enum RigidbodyConstraints { None = 0, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32 }

	public class Collider : Component
	{
		public bool isTrigger;
	}

	/// <summary>Its box is position +- size / 2.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class Collision {}

	public class Rigidbody : Component
	{
		public CollisionDetectionMode collisionDetectionMode;
		public RigidbodyInterpolation interpolation;
		public RigidbodyConstraints constraints;
		public float mass = 1, drag;
		internal float speed;
		internal List<BoxCollider> contacts = new List<BoxCollider>();
	}

	public static class Physics
	{
		const float gravity = -9.81f;

		/// <summary>The active colliders, triggers included, whose box lies within the radius of the point.</summary>
		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			return Colliders().Where(c => Distance(c, position, true) <= radius + 1e-4f).ToArray();
		}

		internal static IEnumerable<BoxCollider> Colliders() { return Player.Live().SelectMany(o => o.components.OfType<BoxCollider>()); }

		/// <summary>From the point to the nearest point of the box; without depth, in x and y only.</summary>
		internal static float Distance(BoxCollider box, Vector3 point, bool depth)
		{
			Vector3 c = box.transform.position;
			float x = Gap(point.x, c.x, box.size.x), y = Gap(point.y, c.y, box.size.y), z = depth ? Gap(point.z, c.z, box.size.z) : 0;
			return (float)Math.Sqrt(x * x + y * y + z * z);
		}

		static float Gap(float p, float c, float size) { return Math.Max(0, Math.Abs(p - c) - size / 2); }

		static bool Overlap(BoxCollider a, Vector3 p, BoxCollider b)
		{
			Vector3 q = b.transform.position;
			return Math.Abs(p.x - q.x) < (a.size.x + b.size.x) / 2 && Math.Abs(p.y - q.y) < (a.size.y + b.size.y) / 2 && Math.Abs(p.z - q.z) < (a.size.z + b.size.z) / 2;
		}

		/// <summary>Each active body falls with its drag; meeting a non-trigger collider, it rests on top of it, and
		/// OnCollisionEnter goes to both on their first contact.</summary>
		internal static void Step()
		{
			float dt = Time.deltaTime;
			if (dt == 0) return;
			foreach (Rigidbody body in Player.Live().SelectMany(o => o.components.OfType<Rigidbody>()).ToArray())
			{
				BoxCollider box = (BoxCollider)body.collider;
				body.speed = (body.speed + gravity * dt) * (1 - body.drag * dt);
				Vector3 p = body.transform.position;
				p.y += body.speed * dt;
				List<BoxCollider> touching = Colliders().Where(c => c != box && !c.isTrigger && Overlap(box, p, c)).ToList();
				if (touching.Count > 0)
				{
					p.y = touching.Max(c => c.transform.position.y + c.size.y / 2) + box.size.y / 2;
					body.speed = 0;
				}
				body.transform.position = p;
				foreach (BoxCollider c in touching.Except(body.contacts))
				{
					body.gameObject.SendMessage("OnCollisionEnter", new Collision());
					c.gameObject.SendMessage("OnCollisionEnter", new Collision());
				}
				body.contacts = touching;
			}
		}
	}
}
