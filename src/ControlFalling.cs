/*
 * At startup, adds a Falling component to each object carrying the tag in tagName, passing it the
 * shared hit sound and mass.
 */
using UnityEngine;

public class ControlFalling : MonoBehaviour {

	public AudioClip fallingSound ;
	public float mass = 6 ;
	public BoxCollider[] parts ;
	public string tagName = "Falling" ;
	
	private GameObject[] objects ;
	
	
	void Awake () {
		
		objects = GameObject.FindGameObjectsWithTag ( tagName ) ;
		
		foreach ( GameObject taggedObject in objects ) {
			Falling fallingScript = taggedObject.AddComponent < Falling > () ;
			fallingScript.audioHit = fallingSound ;
			fallingScript.mass = mass ;
			fallingScript.myObject = taggedObject ;
		}
		
	}

}
