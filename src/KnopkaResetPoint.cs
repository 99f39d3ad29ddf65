/*
 * Draws on-screen buttons with immediate-mode GUI. One button moves the player to the nearest
 * object tagged ResetPoint, and three hold-buttons write their pressed state into static CarSS
 * fields on every GUI pass.
 */
using UnityEngine;

public class KnopkaResetPoint : MonoBehaviour {


	GameObject player;
	GameObject[] gos;

	//knopka
	public Texture texR;
	public GUIStyle styleR;
	
	//knopka
	public Texture texT;
	public GUIStyle styleT;
	
	//knopka
	public Texture texV;
	public GUIStyle styleV;
	
	//knopka
	public Texture texN;
	public GUIStyle styleN;



	/// <summary>
	/// Compares squared distances, which rank points the same as real distances; on a tie the
	/// earlier point is kept.
	/// </summary>
	GameObject FindResetPoint()
	{
		int curIndex = 0;
		float curDistance = Mathf.Infinity;
		Vector3 pos = player.transform.position;

		for(int i = 0; i < gos.Length; i++)
		{
			Vector3 diff = gos[i].transform.position - pos;
			float distance = diff.sqrMagnitude;
			print("curDistance " + distance);
			if(distance < curDistance)
			{
				curIndex = i;
				curDistance = distance;
			}
		}
		
		print("closest " + curIndex);
		return gos[curIndex];
	}

	
	void OnGUI () 
	{
		if (GUI.Button(new Rect(500,150,80,80),texR,styleR)) 
		{
			print("You enter knopka");
		 	// Searches twice. The second search returns the same point, because the player now
		 	// sits on it at distance 0.
		 	player.transform.position = FindResetPoint().transform.position;
			player.transform.rotation = FindResetPoint().transform.rotation;
			
		}
		
		// RepeatButton is true only while held, so these flags go back to false on any pass
		// without a press.
		CarSS.knjmpvj = GUI.RepeatButton(new Rect(500,250,80,80),texT,styleT);	
		CarSS.knvervj = GUI.RepeatButton(new Rect(500,350,80,80),texV,styleV);
		CarSS.knnazvj = GUI.RepeatButton(new Rect(400,350,80,80),texN,styleN);
	}
	

		// Use this for initialization
	void Start () {
		player = GameObject.FindWithTag("Player");
		gos = GameObject.FindGameObjectsWithTag("ResetPoint");
	}
	
	// Update is called once per frame
	void Update () {
			
	}
}
