// Plain stand-in for Unity's physics module (rigidbodies, colliders, raycasts), so the game's scripts build
// and run on .NET. There is no physics world here: bodies hold their settings but never move, and a raycast
// hits nothing.
namespace UnityEngine
{
	public enum ForceMode { Impulse = 1 }

	public enum CollisionDetectionMode { Discrete }

	public struct Ray
	{
		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}

		public Vector3 origin { get; }
		public Vector3 direction { get; }
	}

	public struct RaycastHit
	{
		public Transform transform { get; }
	}

	public static class Physics
	{
		public static Vector3 gravity { get; } = new Vector3(0f, -9.81f, 0f);

		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			return false;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public float mass { get; set; } = 1f;
		public float drag { get; set; }
		public float angularDrag { get; set; } = 0.05f;
		public bool useGravity { get; set; } = true;
		public bool isKinematic { get; set; }
		public bool freezeRotation { get; set; }
		public CollisionDetectionMode collisionDetectionMode { get; set; }

		// No simulation step runs, so forces change nothing.
		public void AddForce(Vector3 force, ForceMode mode) { }
		public void AddTorque(Vector3 torque) { }
	}

	public class Collider : Component
	{
		public bool isTrigger { get; set; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = new Vector3(1f, 1f, 1f);
	}
}
