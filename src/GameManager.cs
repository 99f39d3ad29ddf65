/*
 * Keeps one persistent manager alive across scene loads, holds race-wide statistics in static
 * fields and builds each race. SceneLoaded resets the per-race statistics and loads the player car
 * prefabs. StartRace must come after it, because it picks a prefab from that list by
 * UserData.currentCarIndex, places it at PlayerStartPoint, swaps AI control for player control and
 * attaches the scoring components. Update tracks the top speed and longest fly time, and
 * CheckObjectives polls once a second to announce each objective's outcome once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public const string NAME_PLAYER_CAR = "Player";
    public const string TAG_PLAYER_CAR = "Player";
    public const string TAG_ENEMY_CAR = "Enemy";
    public const string TAG_FINISH_POINT = "FinishPoint";
    /// <summary>
    /// Set by checkScreenAspect from the screen's width-to-height ratio.
    /// </summary>
    public enum ScreenAspects { sa4to3, sa16to9 }
    /// <summary>
    /// Latched true by CheckObjectives at the first collision seen, and reset in SceneLoaded.
    /// </summary>
    public static bool thereWasCollisions;
    public static bool isRace;
    public static int carsOnFinish;
    /// <summary>
    /// maxSpeed and maxFlyTime are running maxima updated in Update and reset in SceneLoaded for
    /// race scenes.
    /// </summary>
    public static int maxSpeed;
    public static float maxFlyTime;
    /// <summary>
    /// 0 and 1 choose the two fixed tutorial setups in StartRace, and 0 also adds GetFPS. Any other
    /// value loads the saved race info.
    /// </summary>
    public static int tutorialStatus;
    public static bool debugMode = false;
    /// <summary>
    /// Set in Awake and cleared in OnDestroy.
    /// </summary>
    public static GameManager instance = null;

    public static int lastTakenPlace = 0;

    /// <summary>
    /// Prefabs in the same order as playerCarsStrings, so UserData.currentCarIndex indexes both.
    /// </summary>
    private List<GameObject> playerCars;
    public static GameObject ourPlayer = null;
    private RaceLocalInfo rInfo;
    /// <summary>
    /// StartRace clears every entry at the start of each race.
    /// </summary>
    private Dictionary<ObjectiveType, bool> objectiveCompleted = new Dictionary<ObjectiveType, bool>
        { { ObjectiveType.DriftPoints, false }, { ObjectiveType.SingleDrift, false }, { ObjectiveType.MaxSpeed, false}, { ObjectiveType.FlyTime, false }, { ObjectiveType.NoCollisions, false}, { ObjectiveType.TimeAttack, false } };
    public static string version = "1.14";
    public static ScreenAspects currentScreenAspectRatio = ScreenAspects.sa16to9;


    /// <summary>
    /// True only when the WasPaid preference is zero or missing and BuyOrDownload.isGameInstalled
    /// also returns false. The install check runs only when the preference is not set.
    /// </summary>
    public static bool ShowLockScreen {
        get {
            bool ret = (PlayerPrefs.GetInt("WasPaid", 0) != 0) ? true : false;
            if (!ret) {
                ret |= BuyOrDownload.isGameInstalled();
            }
            return !ret;
        } 
    }
    /// <summary>
    /// Resources paths whose order sets each car's index.
    /// </summary>
    public static string[] playerCarsStrings = {
                            "RacePlayers/Sedan/Player01",
                            "RacePlayers/Coupes/2010_SciroccoR",
                            "RacePlayers/Coupes/Accord_Coupe",
                            "RacePlayers/Coupes/CL_AMG",
                            "RacePlayers/Coupes/Ford_Mustang_2010_Body",
                            "RacePlayers/Coupes/FordMustangShelby",
                            "RacePlayers/Coupes/Maserati_GrandTurismo",
                            "RacePlayers/Coupes/Shevy_Camaro_SS_2010_Body",
                            "RacePlayers/Coupes/TeslaRoadster",
                            "RacePlayers/Supercars/2010_Noble_M600",
                            "RacePlayers/Supercars/2010Chevrolet_Corvette_Grand_Sport",
                            "RacePlayers/Supercars/2010SLS",
                            "RacePlayers/Supercars/Aston_one77",
                            "RacePlayers/Supercars/AstonMartin_Vantage",
                            "RacePlayers/Supercars/Audi_R8_GT_2011",
                            "RacePlayers/Supercars/BugattiVeyron",
                            "RacePlayers/Supercars/Ferrari_458_Italia",
                            "RacePlayers/Supercars/LexusLFA",
                            "RacePlayers/Supercars/McLaren",
                            "RacePlayers/Supercars/NissanGT_R",
                            "RacePlayers/Supercars/PaganiZondaR",
                            "RacePlayers/Supercars/Porshe911GT3",
                            "RacePlayers/Supercars/revent_on",
                            "RacePlayers/Supercars/Spyker",
                            "RacePlayers/Supercars/WiesmannMF5"
    };

    /// <summary>
    /// Creates Music and Sound from their prefabs, and a bare UserData object, only if no object of
    /// that name exists. The names are set explicitly so that later Find calls detect them and no
    /// duplicates are made.
    /// </summary>
    public static void CheckComponents() {
        Debug.Log("CheckComponents");
        GameObject createdObject = null;
        if (GameObject.Find("Music") == null) {
            createdObject = (GameObject)Instantiate((GameObject)Resources.Load("Music"));
            createdObject.name = "Music";
            DebugPanel.Print("Created Music");
        }
        if (GameObject.Find("Sound") == null) {
            createdObject = (GameObject)Instantiate((GameObject)Resources.Load("Sound"));
            createdObject.name = "Sound";
            DebugPanel.Print("Created Sound");
        }
        if (GameObject.Find("UserData") == null) {
            DebugPanel.Print("Creating UserData");
            createdObject = new GameObject("UserData");
            createdObject.AddComponent<UserData>();
        }
    }

    void checkScreenAspect() {
        // The 1.5 cut-off splits the two families. 4:3 (1.33) gives sa4to3, 16:9 (1.78) gives
        // sa16to9, and exactly 3:2 falls into sa16to9.
        float screenAspect = (float)Screen.width / (float)Screen.height;
        if (screenAspect < 1.5f) {
            currentScreenAspectRatio = ScreenAspects.sa4to3;
        } else {
            currentScreenAspectRatio = ScreenAspects.sa16to9;
        }

    }

    void Awake() {
        Debug.Log("GameManager Awake");
        Resources.UnloadUnusedAssets();
        // Keeps this object through scene loads, so its static race state and the player prefab
        // list persist.
        DontDestroyOnLoad (this.gameObject);
        checkScreenAspect();
        instance = this;

    }
    /// <summary>
    /// Not a Unity message, so it runs only when other code calls it after a load. It clears
    /// ourPlayer so that no player from the previous scene is left referenced.
    /// </summary>
    public void SceneLoaded() {
        Debug.Log("SceneLoaded");
        ourPlayer = null;

        // Fixing NGUI's buttons. Start
        GameObject[] dynColliders = GameObject.FindGameObjectsWithTag("DynamicCollider");
        foreach (GameObject go in dynColliders) {
            // Adds a widget collider to every object tagged DynamicCollider.
            NGUITools.AddWidgetCollider(go);
        }
        // Fixing NGUI's buttons. Finish

        CheckComponents();
        // Only race scenes reset the statistics and reload the prefabs. Otherwise playerCars keeps
        // whatever it held before.
        if (isRace) {
            thereWasCollisions = false;
            carsOnFinish = 0;
            maxSpeed = 0;
            maxFlyTime = 0;
            playerCars = new List<GameObject>();
            for (int i = 0; i < playerCarsStrings.Length; i++) {
                playerCars.Add((GameObject)Resources.Load(playerCarsStrings[i]));
            }
        }
    }

    public void StartRace() {


        // Polls at once and then every second, on scaled time. CheckObjectives cancels itself once
        // isRace is false.
        InvokeRepeating("CheckObjectives", 0, 1);
        foreach (ObjectiveType type in new List<ObjectiveType>(objectiveCompleted.Keys))
            objectiveCompleted[type] = false;
        DebugPanel.Print("TutorialStatus " + tutorialStatus);
        // The tutorial branches overwrite mode, tier, race and car, and build a single
        // drift-points objective. They differ in race mode, target value and whether enemy cars
        // are active.
        switch (tutorialStatus) {
        case 0:
            UserData.currentMode = RaceMode.Drift;
            UserData.currentTier = 3;
            UserData.currentRace = 0;
            UserData.currentCarIndex = CC.getCarIndex("Supercar MP4-12");
            rInfo = new RaceLocalInfo();
            rInfo.objective = new RaceObjectives().AddObjective(ObjectiveType.DriftPoints, CC.TRAINING_DRIFT_POINTS_1);
            foreach (GameObject go in GameObject.FindGameObjectsWithTag(TAG_ENEMY_CAR)) {
                go.SetActive(false);
            }
            break;
        case 1:
            UserData.currentMode = RaceMode.Sprint;
            UserData.currentTier = 3;
            UserData.currentRace = 0;
            UserData.currentCarIndex = CC.getCarIndex("Supercar MP4-12");
            rInfo = new RaceLocalInfo();
            rInfo.objective = new RaceObjectives().AddObjective(ObjectiveType.DriftPoints, CC.TRAINING_DRIFT_POINTS_2);
            foreach (GameObject go in GameObject.FindGameObjectsWithTag(TAG_ENEMY_CAR)) {
                go.SetActive(true);
            }
            break;
        default:
            // A normal race takes its objectives from the saved info for the current tier, mode
            // and race.
            rInfo = UserData.GetRaceLocalInfo(UserData.currentTier, UserData.currentMode, UserData.currentRace);
            break;
        }

        // Cleared first, so either failure return below leaves ourPlayer null.
        ourPlayer = null;
        Transform startPoint = DT.FindComponent<Transform>("PlayerStartPoint");
        if (startPoint == null) {
            Debug.LogError("No PlayerStartPoint detected on the scene!");
            return;
        }
        // The index must fit the prefab list SceneLoaded built. If SceneLoaded never ran in a race
        // scene, this guard stops the race from starting.
        if ((playerCars == null) || (playerCars.Count == 0) || (UserData.currentCarIndex >= playerCars.Count)) {
            DT.LogError(this.gameObject, "playerCars array not filled enough");
            return;
        }
        ourPlayer = (GameObject)Instantiate(playerCars[UserData.currentCarIndex], startPoint.position, startPoint.rotation);

        CameraFollow carCamera = DT.FindComponent<CameraFollow>("Camera Race");
        // The camera's far clip distance comes from the table entry for the current quality level.
        carCamera.GetComponent<Camera>().farClipPlane = CC.CAMERA_FAR_CLIPPING[Options.quality];

        // The same prefab can serve AI or player, so AI control is turned off and player control
        // on.
        ourPlayer.GetComponent<CarSSAI>().enabled = false;
        ourPlayer.GetComponent<CarSS>().enabled = true;
        // Assigned before these AddComponent calls: RacePlaces.Start reads GameManager.ourPlayer
        // as its first entry.
        ourPlayer.AddComponent<DriftPoints>();
        ourPlayer.AddComponent<RaceTime>();
        if (UserData.currentMode == RaceMode.Sprint)
            ourPlayer.AddComponent<RacePlaces>();
        if (tutorialStatus == 0)
            ourPlayer.AddComponent<GetFPS>();
        // The name matters, because RacePlaces identifies the player by the name "Player".
        ourPlayer.tag = "Player";
        ourPlayer.name = "Player";
        ourPlayer.transform.parent = null;
        // Position and rotation are applied again after detaching from any parent.
        ourPlayer.transform.position = startPoint.position;
        ourPlayer.transform.rotation = startPoint.rotation;
        Upgrade.ApplyUpgradesInRace(ourPlayer);

        CameraFollow.start_view = true;
        ourPlayer.layer = LayerMask.NameToLayer("PlayerCar");
    }
    void OnDestroy() {
        instance = null;
    }

    void Update() {

        if (CarSS.Speed > maxSpeed) {
            maxSpeed = CarSS.Speed;
        }
        if (CameraFollow.fly_time > maxFlyTime) {
            maxFlyTime = CameraFollow.fly_time;
        }
    }

    /// <summary>
    /// objectiveCompleted means "already announced". For NoCollisions and TimeAttack it records an
    /// announced failure, not a success. Each result is announced only once per race.
    /// </summary>
    private void CheckObjectives() {
        // Also stops the repeating poll once the race has ended.
        if (!isRace) {
            CancelInvoke("CheckObjectives");
            return;
        }

        if (!thereWasCollisions && CarSS.collision_count > 0) {
            thereWasCollisions = true;
        }

        // Looked up by tag on each poll, so the scene needs an object tagged DriftMessage.
        UILabel driftMessageLabel = GameObject.FindGameObjectWithTag("DriftMessage").GetComponent<UILabel>();

        if (rInfo.objective != null) {
            foreach (ObjectiveType type in rInfo.objective.types) {
                // values runs parallel to types, and this index picks the target for the
                // objective.
                int index = rInfo.objective.types.IndexOf(type);

                // A value of -1 leaves the number off the message.
                string message = LocalizationNFD.instance.objective_complete() + LocalizationNFD.ObjectiveToString(type) + " " +
                    (rInfo.objective.values[index] != -1 ? rInfo.objective.values[index].ToString() : string.Empty);
                string notCompletedMessage = LocalizationNFD.instance.objective_failed() + LocalizationNFD.ObjectiveToString(type) + " " +
                    (rInfo.objective.values[index] != -1 ? rInfo.objective.values[index].ToString() : string.Empty);

                switch (type) {
                    case ObjectiveType.DriftPoints:
                        // The first four objectives are announced as complete once their tracked
                        // total or maximum reaches the target.
                        if (!objectiveCompleted[type] && DriftPoints.SumPoints >= rInfo.objective.values[index]) {
                            Race.instance.StartShakeEffect(driftMessageLabel, message, 25, 25, Utils.colorValueText, false);
                            objectiveCompleted[type] = true;
                        }
                    break;
                    case ObjectiveType.SingleDrift:
                        if (!objectiveCompleted[type] && DriftPoints.maxDriftAtATime >= rInfo.objective.values[index]) {
                            Race.instance.StartShakeEffect(driftMessageLabel, message, 25, 25, Utils.colorValueText, false);
                            objectiveCompleted[type] = true;
                        }
                    break;
                    case ObjectiveType.MaxSpeed:
                        if (!objectiveCompleted[type] && maxSpeed >= rInfo.objective.values[index]) {
                            Race.instance.StartShakeEffect(driftMessageLabel, message, 25, 25, Utils.colorValueText, false);
                            objectiveCompleted[type] = true;
                        }
                    break;
                    case ObjectiveType.FlyTime:
                        if (!objectiveCompleted[type] && maxFlyTime >= rInfo.objective.values[index]) {
                            Race.instance.StartShakeEffect(driftMessageLabel, message, 25, 25, Utils.colorValueText, false);
                            objectiveCompleted[type] = true;
                        }
                    break;
                    case ObjectiveType.NoCollisions:
                        // NoCollisions and TimeAttack are announced only as failed, in red, and
                        // never as complete.
                        if (!objectiveCompleted[type] && thereWasCollisions) {
                            Race.instance.StartShakeEffect(driftMessageLabel, notCompletedMessage, 25, 25, Utils.colorDriftRed, false);
                            objectiveCompleted[type] = true;
                        }
                    break;
                    case ObjectiveType.TimeAttack:
                        // The target is multiplied by 1000 before comparing with GetRaceTime. With
                        // a target of 60, the failure fires once the race time passes 60000.
                        if (!objectiveCompleted[type] && (RaceTime.GetRaceTime() > rInfo.objective.values[index] * 1000)) {
                            Race.instance.StartShakeEffect(driftMessageLabel, notCompletedMessage, 25, 25, Utils.colorDriftRed, false);
                            objectiveCompleted[type] = true;
                        }
                    break;
                }
            }
        }
    }

    /// <summary>
    /// A timeScale of 0 stops scaled time, so Time.deltaTime-based counters and the scaled-time
    /// polling halt until it is set back to 1.
    /// </summary>
    public static void StopTime(bool flag) {
        Time.timeScale = flag ? 0f : 1f;
        Debug.Log("timeScale " + Time.timeScale);
    }

    public static void ChangeTimeScale(float value) {
        Time.timeScale = value;
    }
}
