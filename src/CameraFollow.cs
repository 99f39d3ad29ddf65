/*
 * Moves the chase camera for the player's car. Update keeps searching until a Player-tagged object
 * exists, then caches the scene's start points and plays an intro flight between them while
 * start_view is true. After the intro it places the camera behind or in front of the car at a
 * speed-based distance and keeps it in line of sight with a linecast. It also rolls the view by
 * the smoothed steering input. While the car is airborne, the camera is only carried along and
 * pointed at the car. Other code feeds it through the static fields ShakePower and PushBackBtn and
 * through CarSS.onGround.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{

    GameObject player;
    Vector3 offset;
    /// <summary>
    /// While true, Update plays the intro path instead of following the car.
    /// </summary>
    public static bool start_view = true;

    int cur_start_point = 0;
    float rotation_time = 0.12f, v_rotation_time = 0.1f, camera_height = 2.1f;
    
    GameObject start_camera_center;
    float counter = 0.0f;
    float move_time = 1.7f;

    private bool direction = true;
    private bool fly = false;
    /// <summary>
    /// Seconds since the car left the ground; reset to 0 on any grounded frame.
    /// </summary>
    public static float fly_time = 0.0f;

    private float distance = 5.0f, min_dist = 5.0f, max_dist = 6.0f;
    private float min_speed = 1.0f, max_speed = 40.0f;
    private float time_to_define_flying = 0.5f;
    private Vector3 prev_player_pos;

    private Vector3 velocity = Vector3.zero;

    /// <summary>
    /// Shake amount added to the field of view; CameraShake lowers it by 2.8 per second.
    /// </summary>
    public static float ShakePower = 0;

    public float controlType = 0;
    public float hor_val = 0;
    /// <summary>
    /// The last average_count steering values, averaged to smooth the roll.
    /// </summary>
    private float[] prev_vals;
    private int average_count = 10;

    private Transform cam, player_transform;

    /// <summary>
    /// Five start points from the scene plus a sixth computed behind the car; the intro lerps 0 to
    /// 1, 2 to 3, and 4 to 5.
    /// </summary>
    Vector3 [] CameraStartPoints = new Vector3[6]; 

    public static bool PushBackBtn;
    // The Options "camera rotate" choice: whether the steering input rolls the chase view.
    public static bool isCameraShiftAllowed = true;

    void Awake()
    {
        cam = transform;
        // A missing CamControl key counts as on.
        isCameraShiftAllowed = PlayerPrefs.GetInt("CamControl", 1) != 0;
    }


    void Update() {

        if(player == null) {
            Debug.Log("Trying to find 'player'");
            player = GameObject.FindGameObjectWithTag("Player");
        
            if(player != null) {
                player_transform = player.transform;

                // GameObject.Find needs an object with each of these names in the scene.
                CameraStartPoints[0] = GameObject.Find("CameraStartPoint_1").transform.position;
                CameraStartPoints[1] = GameObject.Find("CameraStartPoint_2").transform.position;
                CameraStartPoints[2] = GameObject.Find("CameraStartPoint_3").transform.position;
                CameraStartPoints[3] = GameObject.Find("CameraStartPoint_4").transform.position;
                CameraStartPoints[4] = GameObject.Find("CameraStartPoint_5").transform.position;

                start_camera_center = GameObject.Find("CameraStartPoint_center");

                cam.position = CameraStartPoints[0];
                cam.LookAt(start_camera_center.transform);

                Vector3 camPos = GetCameraPositionFromCarAngle(player_transform.eulerAngles.y);

                Vector3 PointFinal = new Vector3(camPos.x, camPos.y, camPos.z);
                // The last intro point is the normal follow position, so the intro ends where
                // following begins.
                CameraStartPoints[5] = PointFinal;

                prev_player_pos = player_transform.position;
                prev_vals = new float[average_count];

                for(int i = 0; i < average_count; i++) {
                    prev_vals[i] = 0;
                }

            }

        } else {
            if(CameraFollow.start_view) {
                CameraStartMoving();
            } else {
                /* get speed from car*/
                float car_speed = player_transform.rigidbody.velocity.magnitude;

                if(!CarSS.onGround) {
                    fly_time = fly_time + Time.deltaTime;
                }
                if(CarSS.onGround) fly_time = 0f;
                // The car counts as flying only after 0.5 s off the ground, so short bumps keep
                // the ground behaviour.
                fly = (fly_time >= time_to_define_flying) ? true : false;


                float angle = Vector3.Angle(player_transform.forward, player_transform.rigidbody.velocity);

                /* definning camera orientation (to car or from car)*/
                if(car_speed > 0.5f && CarSS.onGround == true) {
                    // The camera faces the car only when the car moves backwards (velocity more
                    // than 90 degrees from forward) and PushBackBtn is set; the direction is kept
                    // as it is while slower than 0.5 or in the air.
                    if(angle > 90.1f && CameraFollow.PushBackBtn) direction = false;
                    else direction = true;
                }


                /* calculate camera distanse from car depending on speed (AutoZoom)*/
                if(car_speed < min_speed) {
                    distance = min_dist;
                } else if(car_speed >= min_speed && car_speed <= max_speed) {
                    // Linear zoom between the two limits; at speed 20.5 the distance is 5 + 1 ×
                    // 19.5 / 39 = 5.5.
                    distance = min_dist + (max_dist - min_dist) * (car_speed - min_speed) / (max_speed - min_speed);
                } else if(car_speed > max_speed) {
                    distance = max_dist;
                }

                /* calculate camera angle to car*/
                float target_angle;
                if(direction == true) {
                    target_angle = player_transform.eulerAngles.y;
                } else target_angle = Mathf.Repeat(player_transform.eulerAngles.y + 180f, 360f);


                // velocity is zeroed every frame, so each SmoothDampAngle call starts from rest
                // instead of carrying momentum between frames.
                velocity = Vector3.zero;
                float angle_y = cam.eulerAngles.y;
                angle_y = Mathf.SmoothDampAngle(angle_y, target_angle, ref velocity.x, rotation_time);

                /* if car on ground - update camera position*/
                if(fly == false) {

                    Vector3 position = GetCameraPositionFromCarAngle(angle_y);

                    //LineOfSight - counter uncorrect camera position
                    position = AdjustLineOfSight(cam.position, position);


                    cam.position = position;
                }
                /* if car in the air, follow car and look smoothly to it ()*/
                else {
                    Vector3 correction_position = player_transform.position - prev_player_pos;

                    cam.position = cam.position + correction_position;
                    prev_player_pos = player_transform.position;

                    velocity = Vector3.zero;

                    Vector3 LookPoint = Vector3.SmoothDamp(cam.position + cam.forward, player_transform.position + new Vector3(0, camera_height, 0), ref velocity, 0.2f);
                    cam.LookAt(LookPoint);
                    // Returns early, so pitch, roll and shake are skipped on flying frames.
                    return;
                }

                //smoothly rotation camera to car angle
                float angle_z = cam.eulerAngles.x;
                velocity = Vector3.zero;
                if(direction == false) {
                    // When facing the car the pitch is mirrored, so the camera tilts the opposite
                    // way to the car.
                    angle_z = Mathf.SmoothDampAngle(angle_z, 360 - player_transform.eulerAngles.x, ref velocity.x, v_rotation_time);
                } else {
                    angle_z = Mathf.SmoothDampAngle(angle_z, player_transform.eulerAngles.x, ref velocity.x, v_rotation_time);
                }

                //dopolnitelnoe smeshenie kamery v zavisimosti ot povorota rulja
                float angle_x = 0.0f;
                if(controlType == 0 && isCameraShiftAllowed) {
                    float hor_sum = 0.0f;

                    // Shifts the window down by one and sums the values kept, then appends
                    // hor_val. For example, ten frames with hor_val 1 give angle_x = 1 and a roll
                    // of -45, stored as 315.
                    for(int i = 0; i < average_count - 1; i++) {
                        prev_vals[i] = prev_vals[i + 1];
                        hor_sum = hor_sum + prev_vals[i + 1];
                    }

                    prev_vals[average_count - 1] = hor_val;
                    hor_sum += hor_val;

                    angle_x = hor_sum / average_count;
                    angle_x = Mathf.Repeat(-angle_x * 45, 360);
                }

                cam.rotation = Quaternion.Euler(angle_z, angle_y, angle_x);

                // Kept current on ground frames, so the first flying frame shifts the camera by
                // only one frame's motion.
                prev_player_pos = player_transform.position;

                CameraShake();
            }
        }
    }

    Vector3 GetCameraPositionFromCarAngle(float alpha) {
        float rad_al = alpha * Mathf.PI / 180;
        float sin_al = Mathf.Sin(rad_al);
        float cos_al = Mathf.Cos(rad_al);

        // Puts the camera distance units back along the given yaw; a transform's forward has
        // length 1.
        float x = player_transform.position.x - player_transform.forward.magnitude * distance * sin_al;
        float z = player_transform.position.z - player_transform.forward.magnitude * distance * cos_al;
        int k = 1;
        // Height follows the car's pitch through forward.y, and direction sets the sign.
        if(direction == true) k = -1;
        float y = player_transform.position.y + player_transform.forward.y * distance * k + camera_height;

        return new Vector3(x, y, z);
    }

    void CameraStartMoving() {
        // Each segment lasts move_time (1.7 s). The index steps by 2, going 0, 2, 4, 6, so there
        // are three segments and the intro ends at 6.
        float delta = counter / move_time;

        float x = Mathf.Lerp(CameraStartPoints[cur_start_point].x, CameraStartPoints[cur_start_point + 1].x, delta);
        float y = Mathf.Lerp(CameraStartPoints[cur_start_point].y, CameraStartPoints[cur_start_point + 1].y, delta);
        float z = Mathf.Lerp(CameraStartPoints[cur_start_point].z, CameraStartPoints[cur_start_point + 1].z, delta);

        cam.position = new Vector3(x, y, z);

        if(cur_start_point < 4) {
            cam.LookAt(start_camera_center.transform);
        } else {
            // On the last segment the camera takes the car's heading instead of looking at the
            // centre point.
            cam.rotation = Quaternion.Euler(0f, player_transform.eulerAngles.y, 0f);
        }

        counter = counter + Time.deltaTime;

        if(counter >= move_time) {
            counter = 0f;
            cur_start_point = cur_start_point + 2;

            if(cur_start_point >= CameraStartPoints.Length) {
                CameraFollow.start_view = false;
                return;
            } else {
                cam.position = CameraStartPoints[cur_start_point];
            }
        }
    }

    void CameraShake() {
        if(ShakePower > 0) {
            ShakePower -= Time.deltaTime * 2.8f;
        }
        // When the shake runs out, the field of view is set back to 60, removing the drift the
        // sine left.
        if(ShakePower < 0) {
            ShakePower = 0;
            Camera.main.fieldOfView = 60f;
        }

        // The factor is 0 whenever timeScale is not 1, so slowed or paused play adds no shake.
        Camera.main.fieldOfView = Camera.main.fieldOfView + Mathf.Sin(Time.time * 38f) * ShakePower * (Time.timeScale != 1 ? 0 : 1);
    }

    Vector3 AdjustLineOfSight(Vector3 curPosition , Vector3 target){
        
        RaycastHit hit;
        if (Physics.Linecast(player.transform.position + new Vector3(0, camera_height, 0), target, out hit)){
            return hit.point;
        }else{
            return target;
        }
    }

}
