/*
 * At startup, attaches a crashForPart to each object carrying the tag in tagName and gives it this
 * component's crash prefab and destroy speed. Tagged objects with box colliders in their hierarchy
 * get one on each trigger collider's object; objects with none get one on themselves.
 */
using UnityEngine;

public class ControlCrash : MonoBehaviour {
	
	public GameObject    crashPrefab ;
	public BoxCollider[] parts ;
	
	private GameObject[] objects ;
	
	public string tagName = "crash" ;
	
	public float speedForDestroy = 2f ;
	
	void Awake () {
		
		objects = GameObject.FindGameObjectsWithTag ( tagName ) ;
		
		foreach ( GameObject taggedObject in objects ) {
			parts = taggedObject.GetComponentsInChildren < BoxCollider > () ;
			if ( parts.Length > 0 ) {
				foreach ( BoxCollider p in parts ) {
					// Solid box colliders are skipped, so a tagged object whose box colliders are
					// all non-trigger gets no crashForPart at all.
					if ( p.isTrigger ) {
						GameObject mp = p.gameObject ;
						crashForPart crashScript = mp.AddComponent <crashForPart> () ;
						crashScript.crashPrefab        = crashPrefab ;
						crashScript.myObject           = mp ;
						crashScript.speedForDestroy    = speedForDestroy ;
					}
				}
			} else {
				GameObject mp = taggedObject.gameObject ;
				crashForPart crashScript = mp.AddComponent <crashForPart> () ;
				crashScript.crashPrefab        = crashPrefab ;
				crashScript.myObject           = taggedObject ;
				crashScript.speedForDestroy    = speedForDestroy ;
			}
		}
		
	}
	
}
