// Stand-in for Unity's physics: colliders and rigidbodies keep their state, and a free body moves by
// its velocity at each fixed step. Contacts are not simulated: collisions and triggers reach the
// scripts when the host or a test sends OnCollisionEnter/OnTriggerEnter and the rest as messages.
using System;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0,
		FreezePositionX = 2,
		FreezePositionY = 4,
		FreezePositionZ = 8,
		FreezeRotationX = 16,
		FreezeRotationY = 32,
		FreezeRotationZ = 64,
		FreezePosition = 14,
		FreezeRotation = 112,
		FreezeAll = 126
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1f;
		public float drag;
		public bool useGravity = true;
		public bool isKinematic;
		public bool freezeRotation;
		public RigidbodyConstraints constraints;

		internal void Step(float deltaTime)
		{
			if (isKinematic)
				return;
			if ((constraints & RigidbodyConstraints.FreezePositionX) != 0)
				velocity.x = 0f;
			if ((constraints & RigidbodyConstraints.FreezePositionY) != 0)
				velocity.y = 0f;
			if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0)
				velocity.z = 0f;
			transform.position = transform.position + velocity * deltaTime;
			if (drag > 0f)
				velocity = velocity * Mathf.Max(0f, 1f - drag * deltaTime);
		}
	}

	// What a test or the host sends with OnCollisionEnter.
	public class Collision
	{
		public Vector3 relativeVelocity;
		public Collider collider;
	}

	public struct RaycastHit
	{
		public Vector3 point;
	}

	public static class Physics
	{
		// No colliders are simulated, so nothing lies between two points.
		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			return false;
		}
	}
}
