/*
 * Works out the player's position among the enemy cars from numbered waypoints, and writes
 * "place/total" to Race's position label each frame. Start collects waypoints named 1..N under the
 * WayPoints object, needs unbroken numbering and a collider on each, and builds one entry per car
 * with the player first. Update refreshes each car's waypoint index and distance, then
 * FindPlayerPlace ranks the unfinished cars. Any setup error leaves list_correct false, and the
 * label then shows an error text.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class RacePlaces : MonoBehaviour {
	private List<GameObject> Enemies = new List<GameObject>();
	private GameObject text_label;
	private GameObject WayPointGroup;
	public List<Transform> WPoints = new List<Transform>();
	private List<PlayerStruct> Params = new List<PlayerStruct>();
    /// <summary>
    /// Stays true only if Start passes every waypoint check. Otherwise Update just shows the error.
    /// </summary>
    private bool list_correct = true;

	void Start () {
		Enemies = GameObject.FindGameObjectsWithTag("Enemy").ToList<GameObject>();
		WayPointGroup = GameObject.Find("WayPoints");
		if (WayPointGroup == null)
		{
			list_correct = false;
			return;
		}
		List<Transform> numbered_points=new List<Transform>();
		int point_num;
		// Only child names that parse as non-zero integers count as waypoints.
		foreach (Transform wp in WayPointGroup.transform) {
			if (int.TryParse(wp.name, out point_num))
				if (point_num != 0)
					numbered_points.Add(wp);
		}
		WPoints = numbered_points.OrderBy(wp => int.Parse(wp.name)).ToList<Transform>();
		for (int i=0; i<WPoints.Count; i++)
		{
			// After sorting, the name at index i must be i+1. Names 1, 2, 4 fail at i = 2, and a
			// duplicate name fails the same way.
			if (i!=int.Parse(WPoints[i].name)-1)
			{
				list_correct=false;
				Debug.Log("Nevernie nomera tocheck");
				return;
			}
		}
		if (WPoints.Count == 0)
		{
			list_correct = false;
			return;
		}
		foreach (Transform wp in WPoints)
		{
			if (wp.collider!=null)
			{
				wp.collider.enabled = true;
				wp.collider.isTrigger = true;
			}
			else
			{
				Debug.Log ("Waypoint has no collider!");
				list_correct = false;
				return;
			}
		}
		// The struct is reused: each Add stores a copy. The player goes in first, and Update
		// relies on index 0 to read CarSS instead of CarSSAI.
		PlayerStruct temp_player_struct;
		temp_player_struct.obj = GameManager.ourPlayer;
		temp_player_struct.last_point = 0;
		temp_player_struct.distance = 0;
		temp_player_struct.finished = false;
		Params.Add(temp_player_struct);
		foreach (GameObject enemy in Enemies) {
			temp_player_struct.obj = enemy;
			temp_player_struct.last_point = 0;
			temp_player_struct.distance = 0;
			temp_player_struct.finished = false;
			Params.Add(temp_player_struct);
		}
	}

	/// <summary>
	/// Finished cars all count as ahead of the player. Among unfinished cars the current leader is
	/// removed repeatedly until the player comes out on top. With 5 cars, 1 finished, and the
	/// player third among the other 4, the result is 3 + 1 = "4/5".
	/// </summary>
	string FindPlayerPlace()
	{
		List<PlayerStruct> unfinished_list = new List<PlayerStruct>();
		foreach (PlayerStruct ps in Params)
		{
			if (!ps.finished)
				unfinished_list.Add (ps);
		}
		int place=0;
		int unfinished_count = unfinished_list.Count;
		for (int j=0; j<unfinished_count; j++)
		{
			string best_name = FindTheBestPlayerName(unfinished_list);
			if (best_name=="Player")
			{
				place=j+1;
				break;
			}
			for (int k=0; k<unfinished_list.Count; k++)
				if (unfinished_list[k].obj.name==best_name)
				{
					unfinished_list.RemoveAt(k);
					break;
				}
		}

		place += Params.Count - unfinished_count;
		return place.ToString() + "/" + Params.Count.ToString();
	}

	/// <summary>
	/// Picks the car with the highest waypoint index, breaking ties by the smallest distance to
	/// WPoints at that index. The caller's loop bound keeps the list non-empty.
	/// </summary>
	string FindTheBestPlayerName(List<PlayerStruct> players_list)
	{
		int max_point = 0;
		foreach (PlayerStruct player in players_list)
		{
			if (player.last_point > max_point)
				max_point = player.last_point;
		}
		List<PlayerStruct> leaders = new List<PlayerStruct>();
		foreach(PlayerStruct player in players_list)
		{
			if (player.last_point == max_point)
				leaders.Add(player);
		}
		List<PlayerStruct> sorted_leaders = new List<PlayerStruct>();
		sorted_leaders = leaders.OrderBy(s => s.distance).ToList();
		return sorted_leaders[0].obj.name;
	}

	void Update () {
        if (!list_correct)
        {
            Race.instance.positionValueLabel.text = "Errors in WayPointsList";
            
            return;
        }
		for (int i=0; i<Params.Count; i++)
		{
			// List elements are struct copies, so each one is changed and then written back.
			PlayerStruct param = Params[i];
			param.last_point = (i == 0) ? (Params[i].obj.GetComponent<CarSS>().LastPointNum) : (Params[i].obj.GetComponent<CarSSAI>().LastPointNum);
			// An index past the last waypoint marks the car finished, and nothing here clears that
			// flag. WPoints[last_point] is the waypoint named last_point + 1.
			if (param.last_point < WPoints.Count)
			{
				Vector3 losPos = new Vector3(Params[i].obj.transform.position.x, Params[i].obj.transform.position.y, Params[i].obj.transform.position.z);
				Vector3 WayPoint = new Vector3(WPoints[param.last_point].position.x, WPoints[param.last_point].position.y, WPoints[param.last_point].position.z);
				param.distance = Vector3.Distance(losPos, WayPoint);
				Params[i]= param;
			}
			else {
				param.finished = true;
				Params[i]= param;
			}
		}
        Race.instance.positionValueLabel.text = FindPlayerPlace();
	}
}
