using UnityEngine;

/// <summary>
/// A rival's car controller: drives through the waypoints of "WayPoints" in order at its own
/// speed. It sits on every car prefab beside CarSS and is switched off on the player's car.
/// </summary>
public class CarSSAI : MonoBehaviour {
	public float speed = 25f; // m/s
	public float turnRate = 90f; // degrees per second
	public GameObject[] highQualityParts;
	/// <summary>
	/// How many waypoints the car has passed, in order: the index of the next one.
	/// </summary>
	public int LastPointNum;

	private Transform wayPoints;

	void Start() {
		GameObject go = GameObject.Find("WayPoints");
		if (go != null)
			wayPoints = go.transform;
	}

	void FixedUpdate() {
		Rigidbody body = rigidbody;
		if (wayPoints == null || body == null || Time.deltaTime <= 0f)
			return;
		Transform target = wayPoints.Find((LastPointNum + 1).ToString());
		if (target == null) {
			body.velocity = Vector3.zero;
			return;
		}
		Vector3 toTarget = target.position - transform.position;
		toTarget.y = 0f;
		if (toTarget != Vector3.zero && (body.constraints & RigidbodyConstraints.FreezeRotation) == 0) {
			Quaternion look = Quaternion.LookRotation(toTarget);
			float angle = Quaternion.Angle(transform.rotation, look);
			transform.rotation = angle < 0.01f ? look : Quaternion.Slerp(transform.rotation, look, Mathf.Min(1f, turnRate * Time.deltaTime / angle));
		}
		body.velocity = transform.forward * speed + Vector3.up * body.velocity.y;
	}

	void OnTriggerEnter(Collider other) {
		LastPointNum = CarSS.PassWayPoint(other, LastPointNum);
	}

	public void OnQualityChanged(int quality) {
		CarSS.ShowQualityParts(highQualityParts, quality);
	}
}
