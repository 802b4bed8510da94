// Stand-in for the Unity engine's physics: rigidbodies, axis-aligned box colliders, collisions, ray and sphere casts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode
	{
		Acceleration
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;

		public bool isKinematic;

		/// <summary>
		/// An acceleration changes the velocity by one physics step's worth, whatever the mass.
		/// </summary>
		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (!this.isKinematic)
			{
				this.velocity += force * Time.fixedDeltaTime;
			}
		}
	}

	/// <summary>
	/// A box around its object's position, turned with the world axes.
	/// </summary>
	public class BoxCollider : Component
	{
		public Vector3 center;

		public Vector3 size = Vector3.one;
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	/// <summary>
	/// What the host hands to OnCollisionEnter: the other object, the speed of the impact and the
	/// contact points.
	/// </summary>
	public class Collision
	{
		public Transform transform;

		public Vector3 relativeVelocity;

		public ContactPoint[] contacts;
	}

	public struct Ray
	{
		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}

		public Vector3 origin;

		public Vector3 direction;
	}

	public struct RaycastHit
	{
		public Vector3 point;

		public Vector3 normal;

		public float distance;

		public BoxCollider collider;

		public Transform transform => this.collider.transform;

		public Rigidbody rigidbody => this.collider.GetComponentInParent<Rigidbody>();
	}

	public struct LayerMask
	{
		public int value;

		public static implicit operator int(LayerMask mask) => mask.value;

		public static implicit operator LayerMask(int value) => new LayerMask { value = value };
	}

	public static class Physics
	{
		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance, int layerMask) => Physics.Cast(ray, 0f, maxDistance, layerMask);

		/// <summary>
		/// As RaycastAll with a sphere; boxes the sphere already touches at the start are hit at
		/// distance 0, with a zero point.
		/// </summary>
		public static RaycastHit[] SphereCastAll(Ray ray, float radius, float maxDistance, int layerMask) => Physics.Cast(ray, radius, maxDistance, layerMask);

		/// <summary>
		/// The active box colliders on the mask's layers that the ray, grown by radius, enters
		/// within maxDistance, in no set order, as the engine gives them.
		/// </summary>
		private static RaycastHit[] Cast(Ray ray, float radius, float maxDistance, int layerMask)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			Vector3[] axes = { Vector3.right, Vector3.up, Vector3.forward };
			foreach (BoxCollider box in Engine.Active<BoxCollider>().Where(box => (layerMask & 1 << box.gameObject.layer) != 0))
			{
				Vector3 half = box.size * 0.5f + Vector3.one * radius;
				Vector3 min = box.transform.position + box.center - half;
				Vector3 max = box.transform.position + box.center + half;
				float enter = float.NegativeInfinity;
				float exit = float.PositiveInfinity;
				Vector3 normal = -ray.direction;
				for (int i = 0; i < 3; i++)
				{
					float o = ray.origin[i];
					float d = ray.direction[i];
					if (Math.Abs(d) < 1E-07f)
					{
						exit = o < min[i] || o > max[i] ? float.NegativeInfinity : exit;
						continue;
					}
					float near = Math.Min((min[i] - o) / d, (max[i] - o) / d);
					if (near > enter)
					{
						enter = near;
						normal = axes[i] * -Math.Sign(d);
					}
					exit = Math.Min(exit, Math.Max((min[i] - o) / d, (max[i] - o) / d));
				}
				if (enter > exit || exit < 0f || enter > maxDistance || (enter < 0f && radius <= 0f))
				{
					continue;
				}
				if (enter < 0f)
				{
					hits.Add(new RaycastHit { normal = -ray.direction, collider = box });
					continue;
				}
				hits.Add(new RaycastHit { point = ray.origin + ray.direction * enter - normal * radius, normal = normal, distance = enter, collider = box });
			}
			return hits.ToArray();
		}
	}
}
