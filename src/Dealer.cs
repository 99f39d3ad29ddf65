/*
 * Keeps a display copy of one car under a rotator transform and turns shop purchases into owned
 * cars. Awake loads one prefab per entry of GameManager.playerCarsStrings, so the index ShowCar
 * takes is a position in that array. Start registers the static instance and shows
 * UserData.currentCarIndex. Other code can queue shop indices in the static carsToAddToGarage, and
 * Update drains that queue through addCarToGarage. addCarToGarage records and saves ownership,
 * then sets DealerScroll.needToUpdate so the scroll panel rebuilds its slots on its next Open.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

using Holoville.HOTween;
using Holoville.HOTween.Core;

public class Dealer : GUIPanel
{
    public Transform carsRotator;
    /// <summary>
    /// ShowCar destroys this copy before making the next one, so display copies do not pile up
    /// under carsRotator.
    /// </summary>
    private Transform lastShownCar;
    public GameObject showedCarObject;
    public List<GameObject> cars = new List<GameObject> { };
    public Texture2D[] carsImages;
    public static Material mat;
    public bool scrollablePart;
    public static Dealer instance = null;

    /// <summary>
    /// Update handles only the first entry each frame, so a batch of three queued shop indices
    /// takes three frames to reach the garage.
    /// </summary>
    public static List<int> carsToAddToGarage = new List<int>() { };
    public static bool updateScrollablePart = false;

    protected override void Awake()
    {
        for (int i = 0; i < GameManager.playerCarsStrings.Length; i++)
        {
            // Prefabs are added in the order of playerCarsStrings, so a car's index in cars is its
            // position in that array.
            cars.Add((GameObject)Resources.Load(GameManager.playerCarsStrings[i]));
        }
    }

    protected override void Start()
    {
        base.Start();
        instance = this;
        this.PanelType = global::PanelType.DEALER;

        // This runs after Awake has filled cars, so the range check in ShowCar tests against the
        // loaded list.
        ShowCar(UserData.currentCarIndex);

        GameObject draggableCamera = GameObject.Find("Camera Dealer");
        this.alignDraggableCamera(draggableCamera);
    }

    private void OnDestroy()
    {
        instance = null;
    }

    protected override void Update()
    {
        base.Update();

        if (carsToAddToGarage.Count > 0)
        {
            // Remove takes out the first matching value, which is the entry just handled at
            // position 0.
            addCarToGarage(carsToAddToGarage[0]);
            carsToAddToGarage.Remove(carsToAddToGarage[0]);
        }
    }

    protected override void Open()
    {
        base.Open();

        if ((mouseDownSound != null))
            NGUITools.PlaySound(mouseDownSound, Options.volumeSound);

        // A shop index of -1 is replaced by 0, so getGlobalIndex is given the first shop entry
        // instead.
        if (UserData.currentCarShopIndex == -1)
        {
            UserData.currentCarShopIndex = 0;
        }
        UserData.setCurrentCar(UserData.getGlobalIndex(UserData.currentCarShopIndex));
    }


    public static void CarIndexBack()
    {
        // The garage index is turned into a global index before it is made the current car.
        UserData.setCurrentCar(UserData.getGlobalIndexFromGarage(UserData.currentCarGarageIndex));
    }

    public void ShowCar(int carIndex)
    {
        // An index outside the loaded list is reported and leaves the car on display unchanged.
        if (carIndex < cars.Count && carIndex >= 0)
        {
            if (lastShownCar != null)
                Destroy(lastShownCar.gameObject);

            GameObject newShowedCar = Instantiate(cars[carIndex]) as GameObject;
            if (newShowedCar != null)
            {
                // A zeroed local transform puts the copy at the rotator's origin and orientation,
                // so turning carsRotator turns the car with it.
                newShowedCar.transform.parent = carsRotator;
                newShowedCar.transform.localPosition = Vector3.zero;
                newShowedCar.transform.localRotation = Quaternion.identity;
                newShowedCar.transform.localScale = Vector3.one;

                // Gravity is switched off on every Rigidbody, inactive ones included, so the copy
                // does not fall from its spot under the rotator.
                Component[] rbs = newShowedCar.GetComponentsInChildren<Rigidbody>(true); // true - find inactive too
                if (rbs != null && rbs.Length > 0)
                {
                    for (int i = 0; i < rbs.Length; i++)
                    {
                        ((Rigidbody)rbs[i]).isKinematic = false;
                        ((Rigidbody)rbs[i]).useGravity = false;
                    }
                }

                // Disabling every behaviour, inactive children included, stops their Update and
                // similar callbacks while the car is on display. The audio sources below are
                // silenced the same way.
                MonoBehaviour[] mbs = newShowedCar.GetComponentsInChildren<MonoBehaviour>(true);
                if (mbs != null && mbs.Length > 0)
                {
                    for (int i = 0; i < mbs.Length; i++)
                    {
                        mbs[i].enabled = false;
                    }
                }

                AudioSource[] audios = newShowedCar.GetComponentsInChildren<AudioSource>(true);
                if (audios != null && audios.Length > 0)
                {
                    for (int i = 0; i < audios.Length; i++)
                    {
                        audios[i].enabled = false;
                    }
                }

                lastShownCar = newShowedCar.transform;
            }
            else
            {
                DT.LogError(gameObject, "Shown car creation error (newShowedCar is null)");
            }
        }
        else
        {
            DT.LogError(gameObject, "carIndex {0} out of range (length {1})", carIndex, cars.Count);
        }
    }

    public void OnClick_CarBuyAccept()
    {
        // The price of the carsData entry at currentCarIndex is charged first. The shop car is
        // then made current and the indexes are saved before addCarToGarage marks it owned.
        UserData.AddPlayerMoney(-UserData.carsData[UserData.currentCarIndex].price);

        UserData.setCurrentCar(UserData.getGlobalIndex(UserData.currentCarShopIndex));

        UserData.SaveIndexes();
        addCarToGarage(UserData.currentCarShopIndex);
    }

    public void addCarToGarage(int shopIndex)
    {
        Debug.Log("Shop Item " + shopIndex + ": " + UserData.shopCarsData[shopIndex].title + " added to garage");

        // A global car index, which keys ownedCars.
        int globalIndex = UserData.getGlobalIndex(shopIndex);

        // The save and the read-back come before getGarageIndexFromGlobal, so that lookup runs on
        // the freshly read ownership data.
        UserData.ownedCars[globalIndex] = true;
        UserData.SaveOwnedCarsData();
        UserData.ReadOwnedCarsData();

        UserData.currentCarGarageIndex = UserData.getGarageIndexFromGlobal(globalIndex);

        // The flag makes DealerScroll rebuild its slots on its next Open, and only unowned cars
        // get slots then.
        DealerScroll.needToUpdate = true;
    }

}
