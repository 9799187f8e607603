// Stand-in for the Unity engine's physics: box colliders, wheel colliders, rigidbodies that are not moved, rays and spheres.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	// A box around its object's position, sized by its transform's localScale
	public class Collider : Component
	{
		public bool isTrigger;

		internal Vector3 min { get { return transform.position - transform.localScale / 2; } }
		internal Vector3 max { get { return transform.position + transform.localScale / 2; } }
	}

	public class WheelCollider : Collider
	{
		public float radius, suspensionDistance, rpm, motorTorque, brakeTorque, steerAngle;

		// Each physics step the torque adds to rpm, and the brake takes it toward 0
		internal void Step()
		{
			rpm += motorTorque;
			rpm = rpm > 0 ? Math.Max(0, rpm - brakeTorque) : Math.Min(0, rpm + brakeTorque);
		}
	}

	public class Rigidbody : Component
	{
		public float mass = 1;
		public Vector3 centerOfMass, velocity;

		// A force over one physics step of 0.02 s
		public void AddForce(Vector3 force)
		{
			velocity = velocity + force * (0.02f / mass);
		}

		// Away from the centre, lowered by the upwards modifier, falling off to none at the radius
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
		{
			float distance = (transform.position - explosionPosition).magnitude;
			if (distance > explosionRadius) return;
			Vector3 away = transform.position - (explosionPosition - Vector3.up * upwardsModifier);
			AddForce(away.normalized * (explosionForce * (1 - distance / explosionRadius)));
		}
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public struct RaycastHit
	{
		public Vector3 point;
	}

	public static class Physics
	{
		static IEnumerable<Collider> colliders
		{
			get { return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Collider>()); }
		}

		// The nearest box on the ray within the distance, passing over boxes that hold the origin
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			bool hit = false;
			foreach (Collider c in colliders)
			{
				Vector3 min = c.min, max = c.max;
				if (Nearest(origin, min, max).Equals(origin)) continue;
				float enter = 0, exit = float.MaxValue;
				if (Slab(origin.x, d.x, min.x, max.x, ref enter, ref exit) && Slab(origin.y, d.y, min.y, max.y, ref enter, ref exit)
					&& Slab(origin.z, d.z, min.z, max.z, ref enter, ref exit) && enter <= distance)
				{
					distance = enter;
					hitInfo.point = origin + d * enter;
					hit = true;
				}
			}
			return hit;
		}

		static bool Slab(float o, float d, float min, float max, ref float enter, ref float exit)
		{
			if (d == 0) return o >= min && o <= max;
			float a = (min - o) / d, b = (max - o) / d;
			enter = Math.Max(enter, Math.Min(a, b));
			exit = Math.Min(exit, Math.Max(a, b));
			return enter <= exit;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			return colliders.Where(c => (Nearest(position, c.min, c.max) - position).magnitude <= radius).ToArray();
		}

		static Vector3 Nearest(Vector3 p, Vector3 min, Vector3 max)
		{
			return new Vector3(Math.Clamp(p.x, min.x, max.x), Math.Clamp(p.y, min.y, max.y), Math.Clamp(p.z, min.z, max.z));
		}
	}
}
