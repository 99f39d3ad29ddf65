using UnityEngine;

/// <summary>
/// The player's car controller, on every car prefab (GameManager enables it on the player's car).
/// Turns the input written by VirtualJoystickRegion and KnopkaResetPoint into the Rigidbody's
/// motion and publishes the speed, gear, ground and collision state that the race scripts read.
/// </summary>
public class CarSS : MonoBehaviour {
	// Input: steering -1..1, throttle -1/0/1, brake (it locks the rear and lets the car slide).
	public static float horvj;
	public static float vervj;
	public static bool jmpvj;
	public static bool autogas;
	// Debug buttons of KnopkaResetPoint: brake, gas, reverse.
	public static bool knjmpvj, knvervj, knnazvj;

	public static int Speed; // km/h
	public static int gear; // -1 reverse, 0 standing, 1.. forward
	public static bool onGround = true;
	/// <summary>
	/// Contacts with anything but the ground that last right now; new_collision is raised on each
	/// new one and cleared by whoever reacts to it.
	/// </summary>
	public static int collision_count;
	public static bool new_collision;
	public static byte DriftState;

	public float maxTorque = 300f; // the car gains maxTorque / mass * 10 m/s each second
	public float handlingTendency = 1f; // how readily the car slides sideways: lower holds the line
	public float topSpeed = 70f; // m/s
	public float steerRate = 70f; // degrees per second at full lock
	public AudioSource SkidAudioSource;
	/// <summary>
	/// Parts shown only above the low quality level.
	/// </summary>
	public GameObject[] highQualityParts;
	/// <summary>
	/// How many waypoints of "WayPoints" the car has passed, in order: the index of the next one.
	/// </summary>
	public int LastPointNum;

	const float brakeDeceleration = 12f;
	const float rollingDeceleration = 2f;

	void Awake() {
		Speed = 0;
		gear = 0;
		onGround = true;
		collision_count = 0;
		new_collision = false;
		if (SkidAudioSource == null)
			SkidAudioSource = gameObject.AddComponent<AudioSource>();
	}

	void FixedUpdate() {
		float dt = Time.deltaTime;
		Rigidbody body = rigidbody;
		if (dt <= 0f || body == null || !onGround)
			return;

		Vector3 forward = transform.forward;
		Vector3 right = transform.right;
		float forwardSpeed = Vector3.Dot(body.velocity, forward);
		float sideSpeed = Vector3.Dot(body.velocity, right);
		float throttle = knnazvj ? -1f : (knvervj ? 1f : vervj);
		bool brake = jmpvj || knjmpvj;
		float acceleration = maxTorque / body.mass * 10f;

		if (throttle > 0f)
			forwardSpeed = Mathf.Min(forwardSpeed + acceleration * dt, topSpeed);
		else if (throttle < 0f)
			forwardSpeed = forwardSpeed > 0.5f ? forwardSpeed - brakeDeceleration * dt : Mathf.Max(forwardSpeed - acceleration * 0.5f * dt, -topSpeed / 4f);
		else
			forwardSpeed = Mathf.MoveTowards(forwardSpeed, 0f, rollingDeceleration * dt);
		if (brake)
			forwardSpeed = Mathf.MoveTowards(forwardSpeed, 0f, brakeDeceleration * dt);

		// Steering turns the body faster than its motion, which leaves a sideways slide that the
		// tyres' grip then takes back. The brake lets the rear go, and tyres already sliding past
		// about 12 degrees (a drift for DriftPoints) grip as weakly, so power holds a drift.
		if ((body.constraints & RigidbodyConstraints.FreezeRotation) == 0) {
			float yaw = horvj * steerRate * Mathf.Clamp01(Mathf.Abs(forwardSpeed) / 10f) * Mathf.Sign(forwardSpeed) * dt;
			transform.rotation = Quaternion.AngleAxis(yaw, Vector3.up) * transform.rotation;
		}
		bool sliding = Mathf.Abs(sideSpeed) > Mathf.Abs(forwardSpeed) * 0.21f;
		float grip = (brake || sliding ? 1f : 6f) / Mathf.Max(handlingTendency, 0.1f);
		sideSpeed *= Mathf.Max(0f, 1f - grip * dt);
		body.velocity = forward * forwardSpeed + right * sideSpeed + Vector3.up * body.velocity.y;
	}

	void Update() {
		Rigidbody body = rigidbody;
		float forwardSpeed = Vector3.Dot(body.velocity, transform.forward);
		Speed = (int)(body.velocity.magnitude * 3.6f);
		gear = forwardSpeed < -0.5f ? -1 : (Speed < 2 ? 0 : Mathf.Min(6, 1 + Speed / 40));

		if (DriftState != 0 && !SkidAudioSource.isPlaying)
			SkidAudioSource.Play();
		else if (DriftState == 0 && SkidAudioSource.isPlaying)
			SkidAudioSource.Stop();
	}

	void OnCollisionEnter(Collision collision) {
		if (!enabled)
			return;
		if (collision.collider.tag == "Ground") {
			onGround = true;
			return;
		}
		collision_count++;
		new_collision = true;
		CameraFollow.ShakePower = 1f;
	}

	void OnCollisionExit(Collision collision) {
		if (!enabled)
			return;
		if (collision.collider.tag == "Ground")
			onGround = false;
		else if (collision_count > 0)
			collision_count--;
	}

	void OnTriggerEnter(Collider other) {
		LastPointNum = PassWayPoint(other, LastPointNum);
	}

	public void OnQualityChanged(int quality) {
		ShowQualityParts(highQualityParts, quality);
	}

	/// <summary>
	/// The waypoints are the children of "WayPoints" named "1".."N"; only the next one counts.
	/// </summary>
	public static int PassWayPoint(Collider other, int lastPointNum) {
		Transform parent = other.transform.parent;
		if (parent != null && parent.name == "WayPoints" && other.name == (lastPointNum + 1).ToString())
			return lastPointNum + 1;
		return lastPointNum;
	}

	public static void ShowQualityParts(GameObject[] parts, int quality) {
		if (parts == null)
			return;
		foreach (GameObject part in parts)
			part.SetActive(quality > 0);
	}
}
