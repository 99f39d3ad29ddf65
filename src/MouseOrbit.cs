/*
 * Orbits the camera around a target using touch drag. The first touch's delta turns yaw and pitch
 * directly, and after release the largest recent delta, clamped, keeps it turning with decaying
 * inertia. Touches above y 580 or below y 140 are ignored, as are touches over the friends list
 * while Facebook is initialized and logged in. The camera pose is written only while less than one
 * second has passed since the last accepted touch.
 */
using UnityEngine;

public class MouseOrbit : MonoBehaviour {

	
	public Transform target;
    private float inertiaX;
    private float inertiaY;
    private float x;
    private float y;
    private float lastDeltaX;
    private float lastDeltaY;
	
	public static int friendsListSize = 0;

	public float distance = 10;
	
	public float yMinLimit = -20;
	public float yMaxLimit = 80;
	
	public float sensitivity;
	
	float resetTimer;
	float idleTimer;
	
	void Start () {
		
		x = transform.eulerAngles.y;
        y = transform.eulerAngles.x;

        // Starts just under the one-second cutoff, so without a touch the pose is written only for
        // about 0.1 s.
        idleTimer = 0.9f;

		// Make the rigid body not change rotation
		if (rigidbody)
			rigidbody.freezeRotation = true;
	}

		bool isFriendsListVisible()
		{
			return FB.IsInitialized && FB.IsLoggedIn;
		}

	
	void LateUpdate () {
		if (target)
        {
            idleTimer += Time.deltaTime;

            if (Input.touchCount > 0)
            {
				//если нажатие сверху или топбара 
				if(Input.touches[0].position.y > 580f || Input.touches[0].position.y < 140f)
					return;
				
				if(isFriendsListVisible())
				{
					// friendsListSize is the screen width, in pixels from the left, that the
					// friends list covers.
					if(Input.touches[0].position.x < friendsListSize)
						return;					
				}
				
                idleTimer = 0f;
                resetTimer += Time.deltaTime;
					
					// Keeps the largest-magnitude delta seen since the last reset. Because it is
					// cleared every 0.3 s of touching, release inertia reflects the most recent
					// motion.
					if (Mathf.Abs(Input.touches[0].deltaPosition.x) > Mathf.Abs(lastDeltaX))
						lastDeltaX = Input.touches[0].deltaPosition.x;
					if (Mathf.Abs(Input.touches[0].deltaPosition.y) > Mathf.Abs(lastDeltaY))
						lastDeltaY = Input.touches[0].deltaPosition.y;

                inertiaX = lastDeltaX;
                inertiaY = lastDeltaY;
                // Limits release inertia to ±3 degrees per frame horizontally and ±0.5 vertically.
                inertiaX = Mathf.Clamp(inertiaX, -3, 3);
                inertiaY = Mathf.Clamp(inertiaY, -0.5f, 0.5f);
                x += Input.touches[0].deltaPosition.x;
                y -= Input.touches[0].deltaPosition.y;
                if (resetTimer > 0.3f)
                {
                    resetTimer = 0;
                    lastDeltaX = 0;
                    lastDeltaY = 0;

                }
            }
            else
            {
                lastDeltaX = 0;
                lastDeltaY = 0;
                x += inertiaX;
                y -= inertiaY;
                // Horizontal inertia loses 10% per frame and vertical inertia 5%, for example 3,
                // 2.7, 2.43.
                inertiaX -= inertiaX / 10;
                inertiaY -= inertiaY / 10 / 2;
            }

			
			y = ClampAngle(y, yMinLimit, yMaxLimit);
			
			Quaternion rotation = Quaternion.Euler(y, x, 0);
            Vector3 position = rotation * new Vector3(0.0f, 0.0f, -distance) + target.position;
            if (idleTimer < 1f) {
			transform.rotation = rotation;
            transform.position = position;
            }
		}
	}
	
	/// <summary>
	/// Wraps the angle by at most one turn of 360 before clamping it to the limits.
	/// </summary>
	static float ClampAngle(float angle, float min, float max) {
		if (angle < -360)
			angle += 360;
		if (angle > 360)
			angle -= 360;
		return Mathf.Clamp(angle, min, max);
	}
	
}
