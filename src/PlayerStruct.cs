using UnityEngine;

/// <summary>
/// One car's progress in a sprint race, kept by RacePlaces. A struct with exactly these four
/// fields: RacePlaces fills an unassigned local field by field before adding it.
/// </summary>
public struct PlayerStruct {
	public GameObject obj;
	public int last_point;
	public float distance;
	public bool finished;
}
