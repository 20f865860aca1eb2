// Stand-in for Unity's physics queries (Physics.Raycast, Collider, Rigidbody, Camera rays), not
// the engine itself. Each collider is a sphere of its radius round its object's position; no
// forces or contacts are simulated, so the host sends the collision and trigger events.
using System;

namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
	}

	public class Collider : Behaviour
	{
		public float radius = 0.5f;
	}

	public class MeshCollider : Collider
	{
	}

	public class Collision
	{
		public GameObject gameObject;

		public Collision (GameObject other)
		{
			gameObject = other;
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;

		public override string ToString () { return "kinematic " + isKinematic + ", velocity " + velocity; }
	}

	public static class Physics
	{
		public static bool Raycast (Ray ray, out RaycastHit hitInfo)
		{
			return Raycast (ray.origin, ray.direction, out hitInfo, float.PositiveInfinity);
		}

		/* The nearest enabled collider of an active object within the distance, skipping one that holds the origin. */
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit ();
			Vector3 d = direction.normalized;
			float nearest = maxDistance;
			foreach (Component c in Host.components) {
				Collider col = c as Collider;
				if (col == null || !col.enabled || !col.gameObject.activeInHierarchy)
					continue;
				Vector3 toCentre = col.transform.position - origin;
				float along = Vector3.Dot (toCentre, d);
				float miss = Vector3.Dot (toCentre, toCentre) - along * along;
				if (toCentre.magnitude <= col.radius || along < 0 || miss > col.radius * col.radius)
					continue;
				float distance = along - (float)Math.Sqrt (col.radius * col.radius - miss);
				if (distance <= nearest) {
					nearest = distance;
					hitInfo.collider = col;
					hitInfo.point = origin + d * distance;
				}
			}
			return hitInfo.collider != null;
		}
	}

	public class Camera : Behaviour
	{
		/* Orthographic: one unit a pixel from the screen's centre, along the camera's right and up. */
		public Ray ScreenPointToRay (Vector3 position)
		{
			Vector3 offset = new Vector3 (position.x - Screen.width / 2f, position.y - Screen.height / 2f, 0);
			return new Ray (transform.position + transform.rotation * offset, transform.forward);
		}
	}
}
