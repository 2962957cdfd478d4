// Stand-in for the Unity engine's 2D physics: bodies, box and circle colliders, contacts and
// triggers, and the overlap and ray queries. PlayerLoop steps it once a frame; there is no gravity.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Position advances once a frame by velocity times Time.deltaTime, while forces scale by
	/// fixedDeltaTime; Unity moves bodies in fixed steps of fixedDeltaTime, which can be several or
	/// none in one frame.
	/// </summary>
	public static class Physics2D
	{
		internal static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		static List<Collider2D> Colliders() => PlayerLoop.objects.Where(o => o.activeInHierarchy)
			.SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();

		static bool Dynamic(Rigidbody2D body) => !(body is null) && !body.isKinematic;

		internal static void Step()
		{
			foreach (Rigidbody2D body in PlayerLoop.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Rigidbody2D>()))
			{
				if (!Dynamic(body))
					continue;
				body.velocity += body.force * (Time.fixedDeltaTime / body.mass);
				body.force = Vector2.zero;
				body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
			}

			List<Collider2D> colliders = Colliders();
			Rigidbody2D[] bodies = colliders.Select(c => c.attachedRigidbody).ToArray();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			List<Action> messages = new List<Action>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider2D a = colliders[i], b = colliders[j];
					Rigidbody2D bodyA = bodies[i], bodyB = bodies[j];
					bool trigger = a.isTrigger || b.isTrigger;
					// Two colliders of one body never touch; a trigger needs a body on either side,
					// a solid pair a body that is not kinematic.
					if (ReferenceEquals(bodyA, bodyB) || !trigger && !Dynamic(bodyA) && !Dynamic(bodyB) || !Overlap(a, b, out Vector2 normal))
						continue;
					(Collider2D, Collider2D) pair = a.id < b.id ? (a, b) : (b, a);
					now.Add(pair);
					if (touching.Contains(pair))
						continue;
					if (trigger)
					{
						messages.Add(() => Send(a, "OnTriggerEnter2D", b));
						messages.Add(() => Send(b, "OnTriggerEnter2D", a));
						continue;
					}
					// Every solid contact here reflects the velocity in full and leaves the
					// overlap in place; in Unity the bounce follows the physics material's
					// bounciness, which is zero by default, and the solver pushes the bodies
					// apart.
					Bounce(bodyA, normal);
					Bounce(bodyB, -normal);
					messages.Add(() => Send(a, "OnCollisionEnter2D", new Collision2D(b)));
					messages.Add(() => Send(b, "OnCollisionEnter2D", new Collision2D(a)));
				}
			}
			HashSet<Collider2D> counted = new HashSet<Collider2D>(colliders);
			foreach ((Collider2D a, Collider2D b) in touching)
			{
				// Only triggers get an exit message; Unity also sends OnCollisionExit2D when solid
				// colliders part, and Stay messages on each step, which this stub never sends.
				if (!now.Contains((a, b)) && (a.isTrigger || b.isTrigger) && counted.Contains(a) && counted.Contains(b))
				{
					messages.Add(() => Send(a, "OnTriggerExit2D", b));
					messages.Add(() => Send(b, "OnTriggerExit2D", a));
				}
			}
			touching.Clear();
			touching.UnionWith(now);
			foreach (Action message in messages)
				message();
		}

		static void Send(Collider2D receiver, string message, object other)
		{
			// Messages go only to the collider's own object; Unity also sends them to the attached
			// Rigidbody2D's object when that is another one.
			foreach (MonoBehaviour behaviour in receiver.gameObject.components.OfType<MonoBehaviour>().ToArray())
				if (behaviour.awoken && !behaviour.destroyed)
					behaviour.Send(message, other);
		}

		// The velocity is reflected on the contact's normal, where the body moves into the other.
		static void Bounce(Rigidbody2D body, Vector2 normal)
		{
			if (!Dynamic(body))
				return;
			float into = Vector2.Dot(body.velocity, normal);
			if (into < 0)
				body.velocity -= normal * (2 * into);
		}

		// The normal points from b to a.
		static bool Overlap(Collider2D a, Collider2D b, out Vector2 normal)
		{
			if (a is CircleCollider2D circle)
				return CircleOverlap(circle, b, out normal);
			if (b is CircleCollider2D other)
			{
				bool hit = CircleOverlap(other, a, out normal);
				normal = -normal;
				return hit;
			}
			Bounds p = a.bounds, q = b.bounds;
			Vector2 d = p.center - q.center;
			float overlapX = p.extents.x + q.extents.x - Math.Abs(d.x), overlapY = p.extents.y + q.extents.y - Math.Abs(d.y);
			normal = overlapX < overlapY ? new Vector2(Math.Sign(d.x), 0) : new Vector2(0, Math.Sign(d.y));
			return overlapX > 0 && overlapY > 0;
		}

		static bool CircleOverlap(CircleCollider2D circle, Collider2D other, out Vector2 normal)
		{
			Vector2 center = circle.bounds.center;
			Vector2 nearest = other.ClosestPoint(center);
			Vector2 away = center - nearest;
			normal = (away == Vector2.zero ? center - (Vector2)other.bounds.center : away).normalized;
			return away.magnitude < circle.worldRadius;
		}

		public static Collider2D[] OverlapCircleAll(Vector2 point, float radius) =>
			Colliders().Where(c => Vector2.Distance(point, c.ClosestPoint(point)) <= radius).ToArray();

		// Every collider along the unbounded line, nearest first.
		public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction)
		{
			Vector2 unit = direction.normalized;
			return Colliders().Select(c => new RaycastHit2D { collider = c, distance = c.RayDistance(origin, unit) })
				.Where(hit => hit.distance >= 0).OrderBy(hit => hit.distance).ToArray();
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float mass = 1;
		public bool isKinematic;
		[NonSerialized] internal Vector2 force;

		// The velocity changes by force / mass x fixedDeltaTime at the next step.
		public void AddForce(Vector2 force) => this.force += force;
	}

	public abstract class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;

		public Rigidbody2D attachedRigidbody => GetComponentInParent<Rigidbody2D>();
		public abstract Bounds bounds { get; }
		public abstract Vector2 ClosestPoint(Vector2 position);
		// How far along the ray the collider starts, 0 from inside, below 0 where it misses.
		internal abstract float RayDistance(Vector2 origin, Vector2 direction);

		protected Vector2 center => transform.TransformPoint(offset);
	}

	// Turned by quarter turns, as the bricks are: its bounds are its shape.
	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);

		public override Bounds bounds
		{
			get
			{
				Vector3 corner = transform.TransformPoint(offset + size / 2) - (Vector3)center;
				Vector3 other = transform.TransformPoint(offset + new Vector2(size.x / 2, -size.y / 2)) - (Vector3)center;
				return new Bounds(center, new Vector3(2 * Math.Max(Math.Abs(corner.x), Math.Abs(other.x)), 2 * Math.Max(Math.Abs(corner.y), Math.Abs(other.y)), 0));
			}
		}

		public override Vector2 ClosestPoint(Vector2 position)
		{
			Bounds b = bounds;
			return new Vector2(Math.Clamp(position.x, b.min.x, b.max.x), Math.Clamp(position.y, b.min.y, b.max.y));
		}

		internal override float RayDistance(Vector2 origin, Vector2 direction)
		{
			Bounds b = bounds;
			float near = 0, far = float.MaxValue;
			float[] from = { origin.x, origin.y }, along = { direction.x, direction.y };
			float[] low = { b.min.x, b.min.y }, high = { b.max.x, b.max.y };
			for (int axis = 0; axis < 2; axis++)
			{
				if (Math.Abs(along[axis]) < 1e-6f)
				{
					if (from[axis] < low[axis] || from[axis] > high[axis])
						return -1;
					continue;
				}
				float t1 = (low[axis] - from[axis]) / along[axis], t2 = (high[axis] - from[axis]) / along[axis];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near <= far ? near : -1;
		}
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;

		internal float worldRadius => radius * (transform.TransformPoint(Vector3.right) - transform.position).magnitude;

		public override Bounds bounds => new Bounds(center, new Vector3(2 * worldRadius, 2 * worldRadius, 0));

		public override Vector2 ClosestPoint(Vector2 position)
		{
			Vector2 fromCenter = position - center;
			return fromCenter.magnitude <= worldRadius ? position : center + fromCenter.normalized * worldRadius;
		}

		internal override float RayDistance(Vector2 origin, Vector2 direction)
		{
			Vector2 fromCenter = origin - center;
			float along = Vector2.Dot(fromCenter, direction), outside = Vector2.Dot(fromCenter, fromCenter) - worldRadius * worldRadius;
			if (outside <= 0)
				return 0;
			float discriminant = along * along - outside;
			return along > 0 || discriminant < 0 ? -1 : -along - (float)Math.Sqrt(discriminant);
		}
	}

	public class Collision2D
	{
		readonly Collider2D other;

		internal Collision2D(Collider2D other) { this.other = other; }

		// The other collider's transform.
		public Transform transform => other.transform;
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public float distance;

		public Transform transform => collider.transform;
	}
}
