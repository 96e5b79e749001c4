// Stand-in of the Unity engine for running the game's scripts on plain .NET: Collider, BoxCollider, Ray, RaycastHit and
// Physics.Raycast against the enabled box colliders of active objects.
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }

		public Vector3 size { get; set; } = new Vector3(1, 1, 1);
	}

	public struct Ray
	{
		Vector3 rayOrigin;
		Vector3 rayDirection;

		public Ray(Vector3 origin, Vector3 direction)
		{
			rayOrigin = origin;
			rayDirection = direction.normalized;
		}

		public Vector3 origin
		{
			get { return rayOrigin; }
		}

		public Vector3 direction
		{
			get { return rayDirection; }
		}

		public Vector3 GetPoint(float distance)
		{
			return rayOrigin + rayDirection * distance;
		}
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }

		public Vector3 point { get; internal set; }

		public float distance { get; internal set; }
	}

	public static class Physics
	{
		// The nearest hit within maxDistance on an enabled box collider whose layer is in layerMask.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = default(RaycastHit);
			bool hit = false;
			foreach (var go in Engine.SceneObjects)
			{
				if (go.destroyed || !go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0)
				{
					continue;
				}
				foreach (var c in go.components)
				{
					var box = c as BoxCollider;
					float distance;
					if (box != null && box.enabled && Intersect(box, ray, out distance) && distance <= maxDistance && (!hit || distance < hitInfo.distance))
					{
						hit = true;
						hitInfo = new RaycastHit { collider = box, point = ray.GetPoint(distance), distance = distance };
					}
				}
			}
			return hit;
		}

		// Slab test in the box's own space; the distance is measured in world units.
		static bool Intersect(BoxCollider box, Ray ray, out float distance)
		{
			distance = 0;
			var t = box.transform;
			var o = t.InverseTransformPoint(ray.origin) - box.center;
			var d = t.InverseTransformPoint(ray.origin + ray.direction) - box.center - o;
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			float[] origin = { o.x, o.y, o.z }, direction = { d.x, d.y, d.z }, half = { box.size.x / 2, box.size.y / 2, box.size.z / 2 };
			for (int i = 0; i < 3; i++)
			{
				half[i] = System.Math.Abs(half[i]);
				if (System.Math.Abs(direction[i]) < 1e-9f)
				{
					if (origin[i] < -half[i] || origin[i] > half[i])
					{
						return false;
					}
					continue;
				}
				float a = (-half[i] - origin[i]) / direction[i], b = (half[i] - origin[i]) / direction[i];
				near = System.Math.Max(near, System.Math.Min(a, b));
				far = System.Math.Min(far, System.Math.Max(a, b));
			}
			if (far < near || far < 0)
			{
				return false;
			}
			distance = System.Math.Max(near, 0);
			return true;
		}
	}
}
