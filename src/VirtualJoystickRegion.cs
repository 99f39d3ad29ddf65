/*
 * Turns touches and device tilt into driving input every frame. Awake sizes six JoystickButton
 * controls from the shorter screen side and lays out their touch areas for the current control
 * type. Update then reads all touches, drives the joystick drag and the brake, accelerate and
 * edge-steering buttons, writes throttle and brake values through ResetKnopki, and writes a
 * steering value clamped to -1..1 into CarSS.horvj. SetControlType and SetAutoGas change the mode
 * at run time and rebuild the layout; SetAutoGas goes through the static instance, so it needs a
 * live object.
 */
using UnityEngine;

public class VirtualJoystickRegion : MonoBehaviour
{
  public enum ControlTypes
  {
    Accelerometer   = 0,
    Joystick        = 1,
    ScreenEdges     = 2
  }
	public static Vector2 VJRvector ; //(pos - origin)
	/// <summary>
	/// Each component is VJRvector divided by length (50), so it runs from -1 to 1; a full 50-pixel
	/// drag to the right gives x = 1.
	/// </summary>
	public static Vector2 VJRnormals; //normal from 0f to 1f
 	
	public Color activeColor;
	public Color inactiveColor;
	
	public Texture2D joystick2D;
	public Texture2D background2D;
	public Texture2D breakCar2D;
	public Texture2D goCar2D;
	public Texture2D steerLeft2D;
	public Texture2D steerRight2D;
	
	public bool isJoysticFloat = false;
	public bool debugQueryInput = false;
	
	private JoystickButton stickBackground;
	private JoystickButton stickButton;
	private JoystickButton brakeButton;
	private JoystickButton accelButton;
	private JoystickButton steerLeftButton;
	private JoystickButton steerRightButton;
	
	private Vector2 origin;	// start point.
	private Vector2 position;	//drag to.
	
	private int size = 0;
	private float length;	//Haw far joystick can be draged
	
	private int fingerID;

	/// <summary>
	/// Both flags are cleared at the start of each Update and set when any current touch lies in
	/// the brake or accelerate area.
	/// </summary>
	private bool	setBrCID; //for brake & accelerate controls
	private bool	setGoCID; //for brake & accelerate controls
	
	private ControlTypes m_controlType = ControlTypes.Accelerometer;
	
	public float screenEdgeTeeringSensitivity = 1.8f;

	public static float acceleration_Sensivity = 1.5f;
	
	public static bool AutoGas = false;
	
	public static VirtualJoystickRegion instance = null;

	/// <summary>
	/// Puts the knob back at origin, zeroes both outputs and releases the finger with -1 so a new
	/// touch can capture the stick.
	/// </summary>
	void ResetJoystick()
	{
		VJRvector = new Vector2(0,0);  
		VJRnormals = VJRvector;
		fingerID = -1;
		position = origin;
		stickBackground.isPushed = false;
		stickButton.isPushed = false;
		stickButton.MoveTo(position);
			
	}
	
	/// <summary>
	/// Clamps endPoint to a circle of maxDistance around midPoint: with mid (100,100), end
	/// (200,100) and max 50 the distance 100 exceeds 50, the direction is (1,0) and the result is
	/// (150,100). Points inside the circle are returned unchanged.
	/// </summary>
	Vector2 GetRadius(Vector2 midPoint, Vector2 endPoint, float maxDistance)
	{
		Vector2 vector = endPoint;
		
		if(Vector2.Distance(midPoint,endPoint) > maxDistance)
		{
			vector = endPoint - midPoint;
			vector.Normalize();
			
			return vector*maxDistance+midPoint;
		}
		
		return vector;
	}
	
	/// <summary>
	/// Returns pos minus ori, or the zero vector when the two coincide.
	/// </summary>
	Vector2 GetControls(Vector2 pos, Vector2 ori)
	{
		Vector2 nxpos = new Vector2();
		if(Vector2.Distance(pos,ori) > 0)
		{
			nxpos = new Vector2(pos.x - ori.x, pos.y - ori.y);
		}
		return nxpos;
	}
	
	/// <summary>
	/// A Rect of zero size gives a control no touch area. On a 1920x1080 screen in Joystick mode
	/// without AutoGas, accelerate covers x 960–1920, y 0–360 and brake covers y 360–1080 on the
	/// same half.
	/// </summary>
	void resetTouchRegions()
	{
		switch(m_controlType)
		{
		case ControlTypes.Joystick:
			steerLeftButton.setTouchArea(new Rect(0, 0, 0, 0));
			steerRightButton.setTouchArea(new Rect(0, 0, 0, 0));
			
			stickBackground.setTouchArea(Rect.MinMaxRect(0, 0, Screen.width / 2, Screen.height));
			
			if(AutoGas) 
			{
			  brakeButton.setTouchArea(Rect.MinMaxRect(Screen.width / 2, 0, Screen.width, Screen.height));
			  accelButton.setTouchArea(new Rect(0, 0, 0, 0));
				// Reset positions place a button inside its area; with AutoGas the brake area is
				// the full-height right half, so on 1080 pixels its centre y of 540 becomes 180.
				brakeButton.setResetPosition(new Vector2(brakeButton.touchArea.center.x, brakeButton.touchArea.center.y/3));
			}
			else 
			{
			  brakeButton.setTouchArea(Rect.MinMaxRect(Screen.width/2, Screen.height*0.33333334f, Screen.width, Screen.height));
			  accelButton.setTouchArea(Rect.MinMaxRect(Screen.width/2, 0, Screen.width, Screen.height * 0.33333334f));
				brakeButton.setResetPosition(new Vector2(brakeButton.touchArea.center.x, brakeButton.touchArea.center.y / 1.5f));
			}
			accelButton.setResetPosition(accelButton.touchArea.center);
			break;
			
		case ControlTypes.Accelerometer:
			stickBackground.setTouchArea(new Rect(0, 0, 0, 0));
			steerLeftButton.setTouchArea(new Rect(0, 0, 0, 0));
			steerRightButton.setTouchArea(new Rect(0, 0, 0, 0));
			
			if(AutoGas) 
			{
			  brakeButton.setTouchArea(Rect.MinMaxRect(0, 0, Screen.width, Screen.height));
			  accelButton.setTouchArea(new Rect(0, 0, 0, 0));
			}
			else 
			{
			  brakeButton.setTouchArea(Rect.MinMaxRect(0, 0, Screen.width / 2, Screen.height));
			  accelButton.setTouchArea(Rect.MinMaxRect(Screen.width / 2, 0, Screen.width, Screen.height));
			}
			
			brakeButton.setResetPosition(new Vector2(brakeButton.touchArea.center.x, brakeButton.touchArea.center.y/3));
			accelButton.setResetPosition(new Vector2(accelButton.touchArea.center.x, accelButton.touchArea.center.y/3));
			
			break;
			
		case ControlTypes.ScreenEdges:
			stickBackground.setTouchArea(new Rect(0, 0, 0, 0));
			accelButton.setTouchArea(new Rect(0, 0, 0, 0));
			
			steerLeftButton.setTouchArea(Rect.MinMaxRect(0, 0, Screen.width * 0.25f, Screen.height));
			steerRightButton.setTouchArea(Rect.MinMaxRect(Screen.width - Screen.width * 0.25f, 0, Screen.width, Screen.height));
			brakeButton.setTouchArea(Rect.MinMaxRect(Screen.width * 0.25f, 0, Screen.width - Screen.width * 0.25f, Screen.height));
			
			brakeButton.setResetPosition(new Vector2(brakeButton.touchArea.center.x, brakeButton.touchArea.center.y/3));
			steerLeftButton.setResetPosition(steerLeftButton.touchArea.center);
			steerRightButton.setResetPosition(steerRightButton.touchArea.center);
			
			break;
		}
		
		brakeButton.resetPosition();
		accelButton.resetPosition();
		steerLeftButton.resetPosition();
		steerRightButton.resetPosition();
		
		stickBackground.resetPosition();
		stickButton.resetPosition();
		
		brakeButton.forcePushed();
		accelButton.forcePushed();
		
		stickBackground.forcePushed();
		stickButton.forcePushed();
		
		steerLeftButton.forcePushed();
		steerRightButton.forcePushed();
	}


	void Awake()
	{
		instance = this;
		gameObject.transform.localScale = new Vector3(0,0,0);
		gameObject.transform.position = new Vector3(0,0,999f);
		
		// size is the shorter side; on 1920x1080 it is 1080, so with integer division the knob
		// gets 120, the joystick background 360 and the pedal and steering buttons 216.
		if(Screen.width > Screen.height)
		{
			size = Screen.height;
		}
		else
		{
			size = Screen.width;
		}
		
		stickButton = JoystickButton.Create("StickButton Obj", gameObject);
		stickButton.Init(joystick2D,size/9,activeColor,inactiveColor);
		
		stickBackground = JoystickButton.Create("VJR-Joystick Back",gameObject);
		stickBackground.Init(background2D,size/3,activeColor,inactiveColor);
		
		brakeButton = JoystickButton.Create("breakCar-OBJ",gameObject);
		brakeButton.Init(breakCar2D,size/5,activeColor,inactiveColor);
		
		accelButton = JoystickButton.Create("goCar-OBJ",gameObject);
		accelButton.Init(goCar2D,size/5,activeColor,inactiveColor);
		
		accelButton.setEnabled(!AutoGas); // If autogas mode - disable the right pedal
		
		steerLeftButton = JoystickButton.Create("steerCarLeft-OBJ",gameObject);
		steerLeftButton.Init(steerLeft2D, size/5, activeColor, inactiveColor);
		
		steerRightButton = JoystickButton.Create("steerCarRight-OBJ",gameObject);
		steerRightButton.Init(steerRight2D, size / 5, activeColor, inactiveColor);
		
		VJRvector = new Vector2(0,0); //vector
		fingerID = -1;
		length = 50;
		
		
		// Integer division puts the joystick centre at a sixth of each side, (320,180) on
		// 1920x1080.
		position = new Vector2(Screen.width/3/2,Screen.height/3/2);
		
		origin = position;
		
		stickBackground.setResetPosition(position);
		stickButton.setResetPosition(position);
		
		setBrCID = false;
		setGoCID = false;
		
    CameraFollow.PushBackBtn = false;
		
		resetTouchRegions();
	}

	/// <summary>
	/// Maps the flags to CarSS values: brake sets jmpvj and a vervj of -1. With AutoGas vervj is 1
	/// unless braking; without it, accelerate alone gives 1, brake alone -1, and both or neither 0.
	/// When braking with CarSS.gear at 0 or below, jmpvj is cleared again.
	/// </summary>
	void ResetKnopki () //reset knopok
	{
		//Car Controls
		if (setBrCID)
		{
			CarSS.jmpvj = true;
			brakeButton.isPushed = true;
		}
		else
		{
			CarSS.jmpvj = false;
			brakeButton.isPushed = false;
		}

		if (AutoGas)
		{
			if (!setBrCID)
			{
				CarSS.vervj = 1;
			}
			else
			{
				CarSS.vervj = -1;
				if (setBrCID && CarSS.gear <= 0)
				{
					CarSS.jmpvj = false;
				}
			}
		}
		else
		{
			if (setGoCID && !setBrCID)
			{
				CarSS.vervj = 1;
				accelButton.isPushed = true;
			}
			else if (setBrCID && !setGoCID)
			{
				CarSS.vervj = -1;
				if (setBrCID && CarSS.gear <= 0)
				{
					CarSS.jmpvj = false;
				}
			}
			else
			{
				CarSS.vervj = 0;
				accelButton.isPushed = false;
			}
		}
	}
	
	void Update()
	{
    // While CameraFollow.start_view is set no input is read and the CarSS values keep what they
    // had.
    if (CameraFollow.start_view) return;

		if(fingerID > -1 && Input.touchCount == 0) // fixing error when you lost touch while in drag process
		{
			ResetJoystick();
		}
		setBrCID = false;
		setGoCID = false;

    CameraFollow.PushBackBtn = false; 

		steerLeftButton.isPushed = false;
		steerRightButton.isPushed = false;

		foreach(Touch touch in Input.touches) 
		{
			//joystick-------------------------------------			
			if (m_controlType == ControlTypes.Joystick)
			{
				// Only a touch that begins inside the joystick area while no finger owns the stick
				// captures it; with isJoysticFloat the origin jumps to that touch.
				if(touch.phase == TouchPhase.Began && stickBackground.Contains(touch.position) && fingerID < 0)
				{	
					fingerID = touch.fingerId;

					if(isJoysticFloat) 
					{
						origin = touch.position;
						position.y = touch.position.y;
					}
					
					stickButton.isPushed = true;
					stickBackground.isPushed = true;
				}
				
				if( fingerID == touch.fingerId)
				{
					if(touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary)
					{
						// Only x follows the finger and position.y stays equal to origin.y, so the
						// drag is horizontal and VJRnormals.y stays 0. With origin x 320 and a
						// touch at x 400, position x is clamped to 370 and VJRnormals becomes
						// (1,0).
						position.x = touch.position.x;
						position = GetRadius(origin,position ,length);
						
						VJRvector = GetControls(position,origin);
						VJRnormals = new Vector2(VJRvector.x/length , VJRvector.y/length);
					}
				}
				if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
				{
					if(fingerID == touch.fingerId)
					{
						ResetJoystick();		
					}
				}
			}		
				

			
			// Buttons
			if (fingerID != touch.fingerId) 
			{
				if (brakeButton.Contains(touch.position)) 
				{
					setBrCID = true;
					CameraFollow.PushBackBtn = true; 
					if(touch.phase == TouchPhase.Began) 
					{
						brakeButton.MoveTo(touch.position);
					}
				}

				if (accelButton.Contains(touch.position)) 
				{
					setGoCID = true;
					if(touch.phase == TouchPhase.Began) 
					{
						accelButton.MoveTo(touch.position);
					}
				}

				if (m_controlType == ControlTypes.ScreenEdges) 
				{
					if (steerLeftButton.Contains(touch.position))
					{
						steerLeftButton.isPushed = true;
						if(touch.phase == TouchPhase.Began) 
						{							
							steerLeftButton.MoveTo(touch.position);
						}
					}
					
					if (steerRightButton.Contains(touch.position))
					{
						steerRightButton.isPushed = true;
						if(touch.phase == TouchPhase.Began) 
						{							
							steerRightButton.MoveTo(touch.position);
						}
					}
				}
			}
		}
		
		//joystick -------------------------------------
		if (m_controlType == ControlTypes.Joystick)
		{
			// While the stick is held the background is drawn at origin and the knob at the
			// clamped position; after release ResetJoystick runs whenever stickBackground still
			// has a width above 0.
			if(fingerID > -1)
			{
				stickBackground.MoveTo(origin);
				stickButton.MoveTo(position);
			}
			else if(stickBackground.width > 0)
			{
				ResetJoystick();
			}
		}

		ResetKnopki();

		// Steering input calculating:
		float horTemp = 0;
		switch(m_controlType)
		{
		case ControlTypes.Joystick:
			// With the default sensitivity of 1.5 a full drag gives 1.5, which the clamp below
			// cuts to 1.
			horTemp = VJRnormals.x * acceleration_Sensivity;
			break;
		case ControlTypes.Accelerometer:
			// Tilt beyond 0.1 is scaled by the sensitivity and smaller tilt is halved: x 0.4 gives
			// 0.6 and x 0.08 gives 0.04.
			horTemp =  (Mathf.Abs(Input.acceleration.x) > 0.1 ) ? (Input.acceleration.x * acceleration_Sensivity) : (Input.acceleration.x / 2);
			break;
		case ControlTypes.ScreenEdges:
			// With the defaults the step is 1.8 × 1.5 = 2.7 per second, so steering goes from 0 to
			// 1 in about 0.37 s; with both or neither edge held it returns toward 0 by the same
			// step, and Min stops it from crossing zero.
			float stepRightLeft = Time.deltaTime * screenEdgeTeeringSensitivity * acceleration_Sensivity;
			
			if(steerLeftButton.isPushed && !steerRightButton.isPushed)
			{
				horTemp = CarSS.horvj - stepRightLeft;
			}
			else if (!steerLeftButton.isPushed && steerRightButton.isPushed)
			{
				horTemp = CarSS.horvj + stepRightLeft;
			}
			else
			{
				if(CarSS.horvj != 0)
				{
					horTemp = CarSS.horvj - Mathf.Sign(CarSS.horvj) * Mathf.Min(stepRightLeft, Mathf.Abs(CarSS.horvj));
				}
			}
			break;
		}
		
		//hard constrain input on xAxis
		CarSS.horvj = Mathf.Clamp(horTemp, -1.0f, 1.0f);
		
		// The camera's hor_val is fed the raw tilt only in accelerometer mode and while time is
		// not nearly stopped; the camera is looked up by name every frame.
		if(m_controlType == ControlTypes.Accelerometer && Time.timeScale > 0.01f)
			GameObject.Find("Camera Race").GetComponent<CameraFollow>().hor_val = Input.acceleration.x;
	}
	
	public void SetControlType( ControlTypes type )
	{
		m_controlType = type;
		switch(m_controlType)
		{
		case ControlTypes.Joystick:
			break;
		case ControlTypes.Accelerometer:
			break;
		case ControlTypes.ScreenEdges:
			break;
		}
		
		stickBackground.setEnabled(m_controlType == ControlTypes.Joystick);
		stickButton.setEnabled(m_controlType == ControlTypes.Joystick);
		steerLeftButton.setEnabled(m_controlType == ControlTypes.ScreenEdges);
		steerRightButton.setEnabled(m_controlType == ControlTypes.ScreenEdges);
		
		resetTouchRegions();
	}
	
	public static void SetAutoGas(bool on)
	{
		AutoGas = on;
		// Runs through the static instance, so it needs an Awake to have run and no OnDestroy
		// since.
		instance.accelButton.setEnabled(!on);
		CarSS.autogas = on;
		instance.resetTouchRegions();
	}
	
	//When the object is destroyed
	void OnDestroy ()
	{
		instance = null;
	}
}
