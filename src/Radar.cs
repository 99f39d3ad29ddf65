/*
 * Draws a rotating radar in OnGUI: a square background at a screen position chosen once in Start,
 * plus blips for objects tagged enemyTag or missionTag, placed relative to centerObject.
 * GetBCoords turns a world offset into pixels around the map centre and rotates it by
 * centerObject's heading. Enemy blips beyond radar range are dropped, while mission blips are
 * pinned to the range edge so their direction still shows. Nothing draws until centerObject is
 * set.
 */
using UnityEngine;

public class Radar : MonoBehaviour
{
	//==========================================
	// ENUMS
	//==========================================
	public enum RadarLocationValues
	{
		TOP_LEFT,
		TOP_CENTER,
		TOP_RIGHT,
		MIDDLE_LEFT,
		MIDDLE_CENTER,
		MIDDLE_RIGHT,
		BOTTOM_LEFT,
		BOTTOM_CENTER,
		BOTTOM_RIGHT,
		CUSTOM
	}
	
	// CUSTOM - in this case we will use mapCenterCustom (x, y)
	
	
	//==========================================
	// PUBLIC VARIABLES
	//==========================================	
	public Texture blipEnemy;
	public Texture blipMission;	
	public Texture radarBG;
	public float mapScale;		///< if 0.7 then radar will be 30% bigger than maxDist
	public int mapSizePercent;	///< 15 => 15% of screen width = map size
	public Vector2 mapCenterCustom;
	public Radar.RadarLocationValues radarLocation;
	public string enemyTag;
	public string missionTag;
	public Transform centerObject;
	
	
	//==========================================
	// PRIVATE VARIABLES
	//==========================================
	float mapWidth;
	float mapHeight;
	Vector2 mapCenter;	
	Vector2 bCoords;	
	/// <summary>
	/// Lets the missing-centerObject error be logged once instead of on every OnGUI call.
	/// </summary>
	bool firstPass = true;
	
	/// <summary>
	/// Unity calls Reset when the component is added or reset in the editor, so these values are
	/// the inspector defaults.
	/// </summary>
	private void Reset()
	{
		mapScale = 0.7f;
		mapSizePercent = 15;
		radarLocation = Radar.RadarLocationValues.BOTTOM_LEFT;
		enemyTag = "Enemy";
		missionTag = "FinishPoint";
	}
	
	private void Start()
	{
		SetMapLocation();
	}
	
	private void OnGUI()
	{		
		if(centerObject == null)
		{
			if(firstPass) 
			{		
				DT.ObjectIsNull(this, centerObject, "Transform", "centerObject");
				firstPass = false;
			}
			return;
		}
		
		
		
		bCoords = new Vector2((centerObject.transform.position.x * mapScale), (centerObject.transform.position.z * mapScale));
		GUI.DrawTexture(new Rect(mapCenter.x - mapWidth / 2, mapCenter.y - mapHeight / 2, mapWidth, mapHeight), radarBG);
		DrawBlipsForAllObjects();
	}
	
	private void DrawBlipsForAllObjects()
	{		
		GameObject[] go = GameObject.FindGameObjectsWithTag(enemyTag);
		if (go == null)
		{	
			DT.LogError(string.Format("{0}: Not found objects with tag '{1}'", transform.name, enemyTag));
		}
		if (go != null)
		{
			foreach (GameObject gos in go)
			{
				 DrawBlip(gos, blipEnemy);
			}
		}
		
		go = GameObject.FindGameObjectsWithTag(missionTag);
		if (go == null)
		{	
			DT.LogError(string.Format("{0}: Not found objects with tag '{1}'", transform.name, missionTag));
		}
		if (go != null)
		{
			foreach (GameObject gos in go)
			{
				DrawBlipMission(gos, blipMission);
			}
		}
	}
	
	private void DrawBlip(GameObject go, Texture ourTexture)
	{	
		bCoords = GetBCoords(go.transform.position);	
		// GetBCoords returns Infinity for out-of-range objects, and this test filters them out.
		if (bCoords.x != Mathf.Infinity)
		{
			// Offsetting by half the 4-pixel size centres the blip on its point; the mission blip
			// uses 5 for its 10-pixel square.
			GUI.DrawTexture(new Rect (mapCenter.x + bCoords.x - 2, mapCenter.y + bCoords.y - 2, 4, 4), ourTexture);
		}
	}
	
	private void DrawBlipMission(GameObject go, Texture ourTexture)
	{
		bCoords = GetBCoords(go.transform.position, true);
		GUI.DrawTexture(new Rect (mapCenter.x + bCoords.x - 5, mapCenter.y + bCoords.y - 5, 10, 10), ourTexture);
	}
	
	private Vector2 GetBCoords(Vector3 otherObjectPos, bool anywayDisplay)
	{
		Vector3 p = centerObject.position; //player position
		float distOfOtherObjToPlayer = Vector3.Distance(p, otherObjectPos);
		
		//we must compare the distance between the 2 elements with the semi-width radar
		float realMapWidth = mapWidth * 0.5f / mapScale; 
			
		if (distOfOtherObjToPlayer > realMapWidth) //we have detected an object too far
		{
			if (anywayDisplay)
			{
					distOfOtherObjToPlayer = realMapWidth;
			}
			else
			{
				return new Vector2(Mathf.Infinity, Mathf.Infinity);
			}
		}
		
		
		float deltaZ = p.x - otherObjectPos.x;
		float deltaX = p.z - otherObjectPos.z;
		
		// 57.29578 converts radians to degrees, and subtracting eulerAngles.y makes the map rotate
		// with centerObject's heading.
		float angle = Mathf.Atan2(deltaZ, deltaX) * 57.29578f - 270 - centerObject.eulerAngles.y;
		
		float distRadarX = distOfOtherObjToPlayer * Mathf.Cos(angle * Mathf.Deg2Rad);
		float distRadarY = distOfOtherObjToPlayer * Mathf.Sin(angle * Mathf.Deg2Rad);
		
		// Distances become pixels at mapScale per world unit, so a clamped mission blip sits
		// exactly mapWidth / 2 from the centre.
		distRadarX *= mapScale;
		distRadarY *= mapScale;
		
		return new Vector2(distRadarX, distRadarY);
	}
	
	private Vector2 GetBCoords(Vector3 otherObjectPos)
	{
		return GetBCoords(otherObjectPos, false);
	}
	
	private void SetMapLocation()
	{
		// Computed once from Start, so later changes to screen size or radarLocation are not
		// picked up. The margin is applied only for TOP_RIGHT.
		mapWidth = Screen.width * mapSizePercent / 100f;
		mapHeight = mapWidth;
		
		float margin = 10;
		
		switch (radarLocation)
		{
			case RadarLocationValues.TOP_LEFT: 
				mapCenter = new Vector2(mapWidth / 2, mapHeight / 2);
				break;
			
			case RadarLocationValues.TOP_CENTER:
				mapCenter = new Vector2(Screen.width / 2, mapHeight / 2);
				break;
								
			case RadarLocationValues.TOP_RIGHT:
				mapCenter = new Vector2(Screen.width - mapWidth / 2 - margin, mapHeight / 2 + margin);
				break;
				
			case RadarLocationValues.MIDDLE_LEFT:
				mapCenter = new Vector2(mapWidth / 2, Screen.height / 2);
				break;
				
			case RadarLocationValues.MIDDLE_CENTER:
				mapCenter = new Vector2(Screen.width / 2, Screen.height / 2);
				break;
				
			case RadarLocationValues.MIDDLE_RIGHT:
				mapCenter = new Vector2(Screen.width - mapWidth / 2, Screen.height / 2);
				break;
				
			case RadarLocationValues.BOTTOM_LEFT:
				// GUI y grows downward, so bottom placements subtract from Screen.height.
				mapCenter = new Vector2(mapWidth / 2, Screen.height - mapHeight / 2);
				break;
				
			case RadarLocationValues.BOTTOM_CENTER:
				mapCenter = new Vector2(Screen.width / 2, Screen.height - mapHeight / 2);
				break;
				
			case RadarLocationValues.BOTTOM_RIGHT:
				mapCenter = new Vector2(Screen.width - mapWidth / 2, Screen.height - mapHeight / 2);
				break;
				
			case RadarLocationValues.CUSTOM:
				mapCenter = mapCenterCustom;
				break;
				
			default: DT.LogWarning(string.Format("{0}: Unhandled RadarLocation value: {1}", gameObject.name, radarLocation));				
				break;
		}		
	}
}
