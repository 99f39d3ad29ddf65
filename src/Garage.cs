/*
 * Garage panel in two roles chosen by scrollablePart. The fixed panel draws page dots while
 * showDots is on. Open on either panel flags the car table for refresh and enables colliders
 * tagged GarageCollider, and Close disables them. On its next Update after the flag is set, the
 * scrollable panel blanks every table slot and then fills one slot per owned car, placing the cars
 * through getSlotIndex.
 */
using System;
using UnityEngine;
using Holoville.HOTween;
using Random = UnityEngine.Random;

public class Garage : GUIPanel
{
	public Texture[] dot;

	public static bool showDots = false;
	public bool scrollablePart = false;
	
	/// <summary>
	/// Static so that a flag set by any Garage's Open is seen and cleared by the scrollable one.
	/// </summary>
	public static bool updateScrollablePart;	
	
	protected override void Start() 
	{		
		base.Start();
		
		PanelType = PanelType.GARAGE;
		
		alignDraggableCamera( GameObject.Find("Camera Garage") );
	}
	
	protected override void Open()
	{
		base.Open();
		updateMyCars();
		foreach (GameObject collider in GameObject.FindGameObjectsWithTag("GarageCollider"))
			collider.GetComponent<Collider>().enabled = true;
	}
	
	protected override void Close()
	{
		base.Close();
		
		foreach (GameObject collider in GameObject.FindGameObjectsWithTag("GarageCollider"))
			collider.GetComponent<Collider>().enabled = false;
	}
	
	void OnGUI() 
	{
		if (scrollablePart || !showDots)
			return;

        // Eight cars per page, the last page partly filled; with 25 cars this gives 4 pages.
        int carPageAmount = (CC.CARS_TOTAL_COUNT + 7) / 8;
        // The page comes from the camera's x position in steps of 550, clamped to valid pages; an
        // x of 1200 gives page 2.
        int curPageNum = Mathf.Clamp((int)GameObject.Find("Camera Garage").camera.transform.localPosition.x / 550, 0, carPageAmount - 1);

        for (int k = 0; k < carPageAmount; k++)
        {
            // Dots sit 30 pixels apart around the screen centre; with 4 pages, (pages − 1) / 2 is
            // 1 in integer math, giving offsets −30, 0, 30, 60. The current page uses dot[0],
            // raised by a tenth of its height, and the others use dot[1], all at half size.
            if (k == curPageNum)
                GUI.DrawTexture(new Rect(Screen.width / 2 + 30 * (k - (carPageAmount - 1) / 2) - dot[0].width / 4, Screen.height - 30 - dot[0].height / 10, dot[0].width / 2, dot[0].height / 2), dot[0]);
            else
                GUI.DrawTexture(new Rect(Screen.width / 2 + 30 * (k - (carPageAmount - 1) / 2) - dot[1].width / 4, Screen.height - 30, dot[1].width / 2, dot[1].height / 2), dot[1]);
        }
	}
	
	void updateMyCars() 
	{		
		updateScrollablePart = true;
	}
	
	protected override void Update()
	{
		base.Update();
		if (scrollablePart && updateScrollablePart) 
		{
			// Clearing every slot first leaves blank any slot that no owned car fills below.
			for (int i = 0; i < gameObject.GetComponent<UITable>().children.Count; i++)
			{
                // The table holds a slot per car.
                Transform currentSlot = gameObject.GetComponent<UITable>().children[getSlotIndex(i)];

                currentSlot.FindChild("CarName").gameObject.GetComponent<UILabel>().text				= String.Empty;
                currentSlot.FindChild("ClassLabel").gameObject.GetComponent<UILabel>().text            = String.Empty;
                currentSlot.FindChild("CarImage").GetComponent<UISlicedSprite>().spriteName = "empty";
                currentSlot.FindChild("RatingLabel").gameObject.GetComponent<UILabel>().text           = String.Empty;
                currentSlot.FindChild("Power").gameObject.GetComponent<UILabel>().text                 = String.Empty;
			}

            for (int i = 0; i < UserData.ownedCarsData.Count; i++)
            {
                var name = UserData.ownedCarsData[i].title;
                var currentSlot = gameObject.GetComponent<UITable>().children[getSlotIndex(i)];
                currentSlot.FindChild("CarName").gameObject.GetComponent<UILabel>().text = name;
                currentSlot.FindChild("ClassLabel").gameObject.GetComponent<UILabel>().text = RaceRequirement.CarClasses[UserData.ownedCarsData[i].classID];
                currentSlot.FindChild("RatingLabel").gameObject.GetComponent<UILabel>().text = UserData.ownedCarsData[i].rating.ToString() + " C.R.";
                // Power is written only for a nonzero speed; the slot was cleared above.
                if (UserData.ownedCarsData[i].speed != 0)
                    currentSlot.FindChild("Power").gameObject.GetComponent<UILabel>().text = UserData.ownedCarsData[i].speed.ToString() + " h.p.";
                // The car image sprite is looked up by the car's title.
                currentSlot.FindChild("CarImage").GetComponent<UISlicedSprite>().spriteName = name;
            }

            // Clearing the flag makes the refresh run once per Open rather than every frame.
            updateScrollablePart = false;
        }
    }
	/// <summary>
	/// Maps car order to table slot; getCarIndex is its inverse, e.g. car 4 goes to slot 12 and
	/// slot 12 back to car 4. From 20 on a car keeps its own slot; returns -1 below 0.
	/// </summary>
	public static int getSlotIndex(int carIndex) 
	{
		if (carIndex >= 0 && carIndex <= 3 ||
		    carIndex >= 20)
		{
			return carIndex;
		}
		if (carIndex >= 4 && carIndex <= 7)
		{
			return carIndex + 8;
		}
		if (carIndex >= 8 && carIndex <= 11)
		{
			return carIndex - 4;
		}
		if (carIndex >= 12 && carIndex <= 15)
		{
			return carIndex + 4;
		}
		if (carIndex >= 16 && carIndex <= 19)
		{
			return carIndex - 8;
		}

		return -1;
	}

	/// <summary>
	/// Undoes getSlotIndex, e.g. slot 9 gives car 17 and getSlotIndex(17) gives slot 9.
	/// </summary>
	public static int getCarIndex(int slotIndex) 
	{
		if (slotIndex >= 0 && slotIndex <= 3 ||
		    slotIndex >= 20)
		{
			return slotIndex;
		}
		if (slotIndex >= 12 && slotIndex <= 15)
		{
			return slotIndex - 8;
		}
		if (slotIndex >= 4 && slotIndex <= 7)
		{
			return slotIndex + 4;
		}
		if (slotIndex >= 16 && slotIndex <= 19)
		{
			return slotIndex - 4;
		}
		if (slotIndex >= 8 && slotIndex <= 11)
		{
			return slotIndex + 8;
		}

		return -1;
	}

	/// <summary>
	/// Toggles dot drawing, then does the same counter and queue bookkeeping as a finished
	/// transition.
	/// </summary>
	void Moved() 
	{
		showDots = !showDots;		
		OnTransitionEnd();
	}
}
