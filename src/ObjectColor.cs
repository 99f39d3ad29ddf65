/*
 * Changes the child "CarName" UILabel to one fixed color when the pointer enters this object's
 * collider and to another when it leaves.
 */
using UnityEngine;

public class ObjectColor : MonoBehaviour 
{
	void OnMouseEnter() 
	{
		gameObject.transform.FindChild("CarName").gameObject.GetComponent<UILabel>().color = new Color(40.0f/255.0f, 168.0f/255.0f, 130.0f/255.0f);
	}
	
	void OnMouseExit() 
	{
        gameObject.transform.FindChild("CarName").gameObject.GetComponent<UILabel>().color = new Color(159.0f/255.0f, 213.0f/255.0f, 223.0f/255.0f);
	}
}
