using UnityEngine;

public class RaceTrigger : MonoBehaviour
{
	 public bool FinishTrigger;

     void Awake()
	 {
		 
	 }
 
     /// <summary>
     /// Uses the root object so hits on child colliders count for the whole car; other tags are
     /// ignored.
     /// </summary>
     void OnTriggerEnter(Collider other)
	 {
		GameObject other_go = other.transform.root.gameObject;
		if(other_go.tag != "Player" && other_go.tag != "Enemy") return;
		
		// The finish is handled by RaceTriggers on the track root; nothing takes the interim one.
		if(FinishTrigger) transform.root.SendMessage("OnFinishTrigger", other_go);
		else transform.root.SendMessage("OnInterimTrigger", other_go, SendMessageOptions.DontRequireReceiver);		
	 }
}
