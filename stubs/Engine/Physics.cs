// Stands in for the game engine: colliders, raycasts against boxes, and plain physics holders (nothing is simulated).
using System;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode
	{
		VelocityChange
	}

	/// <summary>A plain holder: forces are taken and not simulated.</summary>
	public class Rigidbody : Component
	{
		public bool useGravity = true;

		public void AddForce (Vector3 force, ForceMode mode)
		{
		}

		public void AddRelativeForce (float x, float y, float z)
		{
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	/// <summary>An axis-aligned box around its object's position, as large as its scale.</summary>
	public class BoxCollider : Collider
	{
	}

	public class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts;
	}

	public struct ContactPoint
	{
		public Collider thisCollider;
	}

	public struct RaycastHit
	{
		public float distance;
	}

	public struct Ray
	{
	}

	public static class Physics
	{
		/// <summary>Hits the nearest enabled box on the mask's layers that the ray enters.</summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit ();
			float length = (float)Math.Sqrt (direction.x * direction.x + direction.y * direction.y + direction.z * direction.z);
			float[] o = { origin.x, origin.y, origin.z }, d = { direction.x / length, direction.y / length, direction.z / length };
			float best = float.PositiveInfinity;
			foreach (BoxCollider box in Engine.objects.Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<BoxCollider> ()).Where (b => b.enabled && (layerMask & (1 << b.gameObject.layer)) != 0)) {
				Vector3 p = box.transform.position, s = box.transform.lossyScale;
				float[] c = { p.x, p.y, p.z }, half = { Math.Abs (s.x) / 2, Math.Abs (s.y) / 2, Math.Abs (s.z) / 2 };
				float near = float.NegativeInfinity, far = float.PositiveInfinity;
				for (int i = 0; i < 3; i++) {
					if (d [i] == 0) {
						if (Math.Abs (o [i] - c [i]) > half [i])
							far = float.NegativeInfinity;
						continue;
					}
					float t1 = (c [i] - half [i] - o [i]) / d [i], t2 = (c [i] + half [i] - o [i]) / d [i];
					near = Math.Max (near, Math.Min (t1, t2));
					far = Math.Min (far, Math.Max (t1, t2));
				}
				if (near >= 0 && near <= far && near <= maxDistance && near < best)
					best = near;
			}
			if (float.IsPositiveInfinity (best))
				return false;
			hitInfo.distance = best;
			return true;
		}
	}
}
