// Stand-in for the Unity engine's Rigidbody and Collider: the values the physics engine would read.
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		public float drag;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}
}
