/*
 * Handles finish-line crossings that child RaceTrigger components send through SendMessage. The
 * player's first crossing silences and halts the player's car and shows the finish screen. Each AI
 * car, recognised by name, is faded out, slowed and counted once in GameManager.carsOnFinish.
 */
using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;

public class RaceTriggers : MonoBehaviour
{
	 private RaceTrigger[] triggers;
     /// <summary>
     /// Static, so every instance shares it; Start resets it, and it keeps the player's finish from
     /// running twice.
     /// </summary>
     private static bool playerFinished = false;
     private List<string> carNames = new List<string>(5);
 
     void Start()
	 {
         carNames.Clear();
         playerFinished = false;
		 triggers = transform.GetComponentsInChildren<RaceTrigger>();
		 
		 #region DebugCheckMissingObjects
		 if(DT.ObjectsIsNull(this, triggers, "RaceTrigger[]", "triggers")) 
		 {
			 return;
		 }	
		 #endregion		
	 }

     void OnFinishTrigger(GameObject car)
	 {	 
         if (car.tag == "Player" && !playerFinished)
		 {
             playerFinished = true;
             car.GetComponent<AudioSource>().volume = 0;
             car.GetComponent<CarSS>().SkidAudioSource.volume = 0;
             car.GetComponent<CarSS>().enabled = false;
			 car.GetComponent<Rigidbody>().drag = 1;
			 Finish.instance.ShowFinish(GameManager.tutorialStatus);
             Bonus.CanCreateUpgradeBonusBtn = true;
         }
         else if (car.tag != "Player")
         {  
             // AI cars are identified by name, so two cars that share a name are counted only
             // once.
             if (carNames.Contains(car.name)) 
                 return;
             
             HOTween.To(car.GetComponent<AudioSource>(), 5, "volume", 0);
           	car.GetComponent<CarSSAI>().enabled = false;
           	car.GetComponent<Rigidbody>().drag = 2;
             carNames.Add(car.name);
             GameManager.carsOnFinish ++;
         }
     }
}
