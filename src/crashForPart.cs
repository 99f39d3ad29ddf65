/*
 * Swaps a part for a crash effect the first time anything enters or stays in its trigger. It
 * destroys myObject if that has a MeshRenderer, otherwise its parent if the parent has one, then
 * spawns crashPrefab at this object's pose. Both trigger handlers share one flag, so the effect
 * fires once.
 */
using UnityEngine;

public class crashForPart : MonoBehaviour {
	
	public GameObject crashPrefab ;
	public GameObject myObject ;
	public float speedForDestroy ;
	
	private Transform obj_transform ;
	
	private bool IsTrigger = false ;
	
	void Awake () {
	}

	void OnTriggerEnter ( Collider other ) {
		if ( !IsTrigger ) {
			IsTrigger = true ;
			obj_transform = gameObject.transform ;
			MeshRenderer mr = myObject.GetComponent < MeshRenderer > () ;
			if ( mr != null )
				Destroy ( myObject ) ;
			else {
				// If neither the object nor its parent has a MeshRenderer, nothing is destroyed
				// but the prefab still spawns.
				mr = myObject.transform.parent.GetComponent < MeshRenderer > () ;
				if ( mr != null )
					Destroy ( myObject.transform.parent.gameObject ) ;
			}
			// Destroy takes effect at the end of the frame, so this transform is still readable
			// even when it belongs to the object just destroyed.
			Instantiate ( crashPrefab , obj_transform.position , obj_transform.rotation ) ;
		}
	}

	void OnTriggerStay ( Collider other ) {
		if ( !IsTrigger ) {
			IsTrigger = true ;
			obj_transform = gameObject.transform ;
			MeshRenderer mr = myObject.GetComponent < MeshRenderer > () ;
			if ( mr != null )
				Destroy ( myObject ) ;
			else {
				mr = myObject.transform.parent.GetComponent < MeshRenderer > () ;
				if ( mr != null )
					Destroy ( myObject.transform.parent.gameObject ) ;
			}
			Instantiate ( crashPrefab , obj_transform.position , obj_transform.rotation ) ;
		}
	}
}
