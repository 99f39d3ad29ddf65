/*
 * Makes an object drop when touched: a trigger contact, or a collision with relative speed above
 * 5.5, gives it a non-kinematic Rigidbody of the set mass, makes its collider solid and destroys
 * it timeout seconds later.
 */
using UnityEngine;

public class Falling : MonoBehaviour {
	
	public AudioClip audioHit ;
	public float  mass ;
	public GameObject myObject ;
	public float timeout = 10.0f ;
	
	void Falling_ () {
		// Only an object without a Rigidbody gets one and a scheduled destroy, so later calls just
		// clear isTrigger again.
		if ( null == rigidbody ) {
			gameObject.AddComponent < Rigidbody > () ;
			rigidbody.mass = mass ;
			rigidbody.isKinematic = false ;

			Invoke ( "DestroyObject" , timeout );
		}
		collider.isTrigger = false ;
	}
	
	void OnTriggerEnter ( Collider collider ) { Falling_ () ; }
	
	void OnCollisionEnter ( Collision collision ) {
		if ( collision.relativeVelocity.magnitude > 5.5f ) Falling_ () ;
	}
	
	void DestroyObject () {
		Destroy ( gameObject ) ;
	}
}
