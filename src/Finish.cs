/*
 * Shows the end-of-race results panel. ShowFinish routes by tutorial stage: early stages go to
 * ShowTrainingFinish, which judges the training run and then only reveals the buttons. Later
 * stages go to ShowStandartFinish, which works out place, stars, objective result, prize money and
 * records, writes them into the stored race info and saves. It then opens the panel, resets its
 * widgets in StartConditions and starts the Animation coroutine. Animation only reads fields set
 * beforehand (place, scores, record flags, objectiveMoney) and reveals them step by step with a
 * sound on each change, so they must be filled before it starts.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class Finish : GUIPanel
{
	/// <summary>
	/// True between Open and Close; both button handlers also clear it before loading a scene.
	/// </summary>
	public static bool shown = false;
	
	public AudioClip changeSound;
	
	/// <summary>
	/// objectiveMoney is true only when this finish raised the stored star count; Animation then
	/// adds the full objective cash instead of a quarter of it.
	/// </summary>
	bool objectiveComplete = false, objectiveMoney;
	/// <summary>
	/// Set in ShowStandartFinish while the stored records are compared and replaced; they tell
	/// Animation to show the new-record banner instead of the old record value.
	/// </summary>
	bool newTimeRecord, newDriftRecord;
	int takenPlace;
	/// <summary>
	/// Running cash total built up during Animation for display; the amount actually paid is
	/// totalMoney in ShowStandartFinish.
	/// </summary>
	int money;
	int driftScore;
	int timeScore;
	/// <summary>
	/// Three stars from places plus one more when the race has an objectives entry.
	/// </summary>
	int maxStars;

    private RaceLocalInfo rInfo;
    private RaceObjectives rObj;		
	
	public GameObject objectiveLabel, objectiveValue, placeValue, placeLabel, timeLabel, timeValue, timeRecordLabel, timeRecordValue, driftLabel, driftValue, driftRecordLabel, driftRecordValue, cashLabel, cashValue;
	public GameObject finishTitleLabel, restartButton, mainMenuButton, cupImage;
	public GameObject[] stars;
	public GameObject[] starsD;
	
	/// <summary>
	/// textLabels and valueLabels are filled in Start in matching order, caption and value per row,
	/// and are cleared by the StartConditions methods.
	/// </summary>
	GameObject[] textLabels;
	GameObject[] valueLabels;

	/// <summary>
	/// The first two are truncated to int in Start; labelStartScale3 is the fixed size the
	/// objective verdict shrinks to.
	/// </summary>
	int labelStartScale, labelStartScale2, labelStartScale3;	
	
    public static Finish instance;
    /// <summary>
    /// Replaces the base Awake without calling it, so mouseDownSound is not loaded from Resources
    /// for this panel; instance points at the live panel until OnDestroy clears it.
    /// </summary>
    protected override void Awake()
    {
        instance = this;
    }
    void OnDestroy()
    {
        instance = null;
    }
		
	// Use this for initialization
	protected override void Start() 
	{		
		base.Start();
		
		// Restart stays hidden until the tutorial status is above 4.
		restartButton.SetActive(GameManager.tutorialStatus > 4);
		
		PanelType = PanelType.FINISH;
		textLabels = new GameObject[] {placeLabel, timeLabel, timeRecordLabel, driftLabel, driftRecordLabel, objectiveLabel, cashLabel};
		valueLabels = new GameObject[] {placeValue, timeValue, timeRecordValue, driftValue, driftRecordValue, objectiveValue, cashValue};
		
		// labelStartScale is the rest size the record labels shrink back to after their 5× pop-in
		// in Animation.
		labelStartScale = (int)timeRecordLabel.transform.localScale.y;
		labelStartScale2 = (int)placeLabel.transform.localScale.y;
		labelStartScale3 = 25;
	}
	
	/// <summary>
	/// Resets the standard panel before Animation: value texts blank, cash at "$0", and stars,
	/// buttons, cup, place and record captions hidden so Animation can bring them in one by one. It
	/// reads rInfo, so ShowStandartFinish must load it first; the objective caption is hidden only
	/// when the race has no objective.
	/// </summary>
	private void StartConditions() 
	{
		foreach (GameObject label in valueLabels)
			label.GetComponent<UILabel>().text = string.Empty;
		cashValue.GetComponent<UILabel>().text = "$0";
		
		foreach (GameObject s in stars)
			s.GetComponent<ObjectHideShow>().hide(0.2f);
		mainMenuButton.GetComponent<ObjectHideShow>().hide(0.2f);
		restartButton.GetComponent<ObjectHideShow>().hide(0.2f);
		cupImage.GetComponent<ObjectHideShow>().hide(0.2f);
		
		timeRecordLabel.GetComponent<ObjectHideShow>().hide(0.2f);
		driftRecordLabel.GetComponent<ObjectHideShow>().hide(0.2f);
		
		placeLabel.GetComponent<ObjectHideShow>().hide(0.2f);
		if (rInfo.objective == null)
			objectiveLabel.GetComponent<ObjectHideShow>().hide(0.2f);	
	}
	
	/// <summary>
	/// Tutorial variant: blanks the captions too and hides the dimmed starsD markers, so only the
	/// message that ShowTrainingFinish writes into placeLabel and the buttons remain.
	/// </summary>
	private void StartConditionsTutorial()
	{
		foreach (GameObject label in valueLabels)
			label.GetComponent<UILabel>().text = string.Empty;
		
		foreach (GameObject label in textLabels)
			label.GetComponent<UILabel>().text = string.Empty;
		
		
		foreach (GameObject s in stars)
			s.GetComponent<ObjectHideShow>().hide(0.2f);
		
		foreach (GameObject s in starsD)
			s.GetComponent<ObjectHideShow>().hide(0.2f);	
				
		mainMenuButton.GetComponent<ObjectHideShow>().hide(0.2f);
		restartButton.GetComponent<ObjectHideShow>().hide(0.2f);
		cupImage.GetComponent<ObjectHideShow>().hide(0.2f);
	}
	
	/// <summary>
	/// Sets the title, waits 0.6 s and shows both buttons; ShowTrainingFinish has already made only
	/// one of them active.
	/// </summary>
	private IEnumerator TutorialAnimation() 
	{
		finishTitleLabel.GetComponent<UILabel>().text = LocalizationNFD.instance.finish_title();
		
		yield return new WaitForSeconds(0.6f);
		mainMenuButton.GetComponent<ObjectHideShow>().show(0, 0.2f);
		restartButton.GetComponent<ObjectHideShow>().show(0, 0.2f);
		
	}
	
	private IEnumerator Animation() 
	{					
		placeLabel.GetComponent<ObjectHideShow>().show(labelStartScale2, 0.2f);
		finishTitleLabel.GetComponent<UILabel>().text = LocalizationNFD.instance.finish_title();
		
		yield return new WaitForSeconds(1.0f);
		
		
		string placeText = string.Empty;
		// The place is 1-based and the lookup 0-based, so place 1 reads entry 0.
		placeText = LocalizationNFD.instance.placesInRaceString(takenPlace - 1);
		// Picks the cup sprite by place; places 4 and 5 share one sprite, and any other value
		// leaves the sprite unchanged.
		switch (takenPlace)
		{
			case 1:
				cupImage.GetComponent<UISlicedSprite>().spriteName = "misc_cup";
				break;
			case 2:
				cupImage.GetComponent<UISlicedSprite>().spriteName = "misc_cup_serebro";
				break;
			case 3:
				cupImage.GetComponent<UISlicedSprite>().spriteName = "misc_cup_bronza";
				break;
			case 4:
				cupImage.GetComponent<UISlicedSprite>().spriteName = "misc_cup_lose";
				break;
			case 5:
				cupImage.GetComponent<UISlicedSprite>().spriteName = "misc_cup_lose";
				break;
		}
		
		placeValue.GetComponent<UILabel>().text = placeText;
		cupImage.GetComponent<ObjectHideShow>().show(0, 0.2f);
		playSound();
		yield return new WaitForSeconds(0.5f);
		
				
		// One star per place beaten: place 2 passes for i = 0 (2 < 4) and i = 1 (2 < 3) but not i
		// = 2 (2 < 2), showing two stars.
		for (int i = 0; i < 3; i++) 
		{
			if (takenPlace < 4 - i) 
			{
				stars[i].GetComponent<ObjectHideShow>().show(0, 0.2f);
				starsD[i].GetComponent<ObjectHideShow>().hide(2.0f);
				// Cash steps up through prize[2], prize[1], prize[0]; the last value written is
				// prize[takenPlace - 1], e.g. prize[1] for place 2, the same entry
				// ShowStandartFinish pays.
				money = rInfo.prize[2 - i];
				cashValue.GetComponent<UILabel>().text = "$" + money.ToString();
				playSound();
				yield return new WaitForSeconds(0.2f);
			}
		}	
		yield return new WaitForSeconds(0.4f);
	
		timeValue.GetComponent<UILabel>().text  = RaceTime.timeString;
		
		yield return new WaitForSeconds(0.4f);
		
		timeRecordLabel.GetComponent<ObjectHideShow>().show(labelStartScale, 0.2f);
		// Records are shown as won only for a prize place finished in time; otherwise the stored
		// time record is printed.
		if (!RaceTime.timeIsOut && takenPlace < 4) 
		{
			// ShowStandartFinish has already stored a new record.
			if (newTimeRecord) 
			{															
				timeRecordLabel.GetComponent<UILabel>().text = Utils.Color32ToString(Utils.colorTimeGood) + LocalizationNFD.instance.finish_new_personal_record();
				
				// Pop-in: the label starts at five times its rest scale and shrinks back over 0.8
				// s while its alpha fades from 0 to 1.
				timeRecordLabel.transform.localScale = new Vector3(labelStartScale*5, labelStartScale*5, 1);
				HOTween.To(timeRecordLabel.transform, 0.8f, new TweenParms().Prop("localScale", new Vector3(labelStartScale, labelStartScale, 0.8f)).Ease(EaseType.Linear));
				
				
				Color col = timeRecordLabel.GetComponent<UILabel>().color;
				timeRecordLabel.GetComponent<UILabel>().color = new Color(col.r, col.g, col.b, 0);
				HOTween.To(timeRecordLabel.GetComponent<UILabel>(), 0.8f, new TweenParms().Prop("color", new Color(col.r, col.g, col.b, 1)).Ease(EaseType.EaseOutQuad));		
			
			}
			else 
			{
				timeRecordValue.GetComponent<UILabel>().text = RaceTime.GetTimeString(rInfo.timeRecord);			
			}
		}
		else 
		{
			timeRecordValue.GetComponent<UILabel>().text = RaceTime.GetTimeString(rInfo.timeRecord);
		}
		
		yield return new WaitForSeconds(0.6f);
		
				
		driftValue.GetComponent<UILabel>().text = driftScore.ToString();		
		// Drift cash uses integer division: 2345 points in tier index 1 add 234 × 2 = 468. When
		// time ran out the value turns red and adds nothing.
		if (RaceTime.timeIsOut) 
		{ driftValue.GetComponent<UILabel>().color = Utils.colorTimeBad; }
		else 
		{ money += driftScore/10*(UserData.currentTier + 1); }
		
		yield return new WaitForSeconds(0.4f);
		
		driftRecordLabel.GetComponent<ObjectHideShow>().show(labelStartScale, 0.2f);
		if (newDriftRecord) 
		{						
			driftRecordLabel.GetComponent<UILabel>().text = Utils.Color32ToString(Utils.colorTimeGood) + LocalizationNFD.instance.finish_new_personal_record();
			
			driftRecordLabel.transform.localScale = new Vector3(labelStartScale*5, labelStartScale*5, 1);
			HOTween.To(driftRecordLabel.transform, 0.8f, new TweenParms().Prop("localScale", new Vector3(labelStartScale, labelStartScale, 0.8f)).Ease(EaseType.Linear));
			
			Color col = driftRecordLabel.GetComponent<UILabel>().color;
			driftRecordLabel.GetComponent<UILabel>().color = new Color(col.r, col.g, col.b, 0);
			HOTween.To(driftRecordLabel.GetComponent<UILabel>(), 0.8f, new TweenParms().Prop("color", new Color(col.r, col.g, col.b, 1)).Ease(EaseType.EaseOutQuad));	
			
		}
		else 
		{
			driftRecordValue.GetComponent<UILabel>().text = rInfo.driftRecord.ToString(); 
		}
		
		cashValue.GetComponent<UILabel>().text = "$" + money.ToString();
		playSound();
		yield return new WaitForSeconds(1.0f);
		
        // Objective verdict appears only for races with an objective; cash is added only for a
        // complete objective with first place, matching the payout rule in ShowStandartFinish.
        if (rInfo.objective != null)
        {
            if (objectiveComplete && takenPlace == 1) 
		    {

                for (int i = 0; i < rInfo.objective.rewardTypes.Count; i++)
                {
                    RewardType rt = rInfo.objective.rewardTypes[i];
                    switch (rt) 
				    {
					    case RewardType.Cash:
						    // Full reward when this finish raised the stars, otherwise a quarter
						    // by integer division, e.g. 1000 becomes 250.
						    money += objectiveMoney ? rInfo.objective.rewards[i] : rInfo.objective.rewards[i] / 4;
						    break;					
				    }
                }
                				
                objectiveValue.GetComponent<UILabel>().text = LocalizationNFD.instance.finish_objective_complete();
                objectiveValue.GetComponent<UILabel>().color = Utils.colorTimeGood;
                
                cashValue.GetComponent<UILabel>().text = "$" + money.ToString();
                playSound();
            }
            
            else 
		    {
			    objectiveValue.GetComponent<UILabel>().text = LocalizationNFD.instance.finish_objective_failed();
			    objectiveValue.GetComponent<UILabel>().color = Utils.colorTimeBad;
            }

            objectiveValue.transform.localScale = new Vector3(labelStartScale * 5, labelStartScale * 5, 1);
            // Same pop-in as the record labels, but shrinking to labelStartScale3 instead of
            // labelStartScale.
            HOTween.To(objectiveValue.transform, 0.8f, new TweenParms().Prop("localScale", new Vector3(labelStartScale3, labelStartScale3, 0.8f)).Ease(EaseType.Linear));

            Color col = objectiveValue.GetComponent<UILabel>().color;
            objectiveValue.GetComponent<UILabel>().color = new Color(col.r, col.g, col.b, 0);
            HOTween.To(objectiveValue.GetComponent<UILabel>(), 0.8f, new TweenParms().Prop("color", new Color(col.r, col.g, col.b, 1)).Ease(EaseType.EaseOutQuad));	
        
        }
        
		yield return new WaitForSeconds(0.6f);
		// Buttons come last so the player cannot leave before the tally has been shown.
		mainMenuButton.GetComponent<ObjectHideShow>().show(0, 0.2f);
		restartButton.GetComponent<ObjectHideShow>().show(0, 0.2f);
				
	}
	
	/// <summary>
	/// Looks up the race camera by name on each call and replaces its clip, so a new sound cuts off
	/// the one still playing.
	/// </summary>
	void playSound() 
	{
		GameObject.Find("Camera Race").GetComponent<AudioSource>().clip = changeSound;
		GameObject.Find("Camera Race").GetComponent<AudioSource>().Play();
	}
	
	/// <summary>
	/// i is the tutorial stage: 2 or more runs the standard results and advances the stored stage,
	/// saving the incremented value.
	/// </summary>
	public void ShowFinish(int i) {
		DebugPanel.Print("Finish TutorialStatus "+i);
		
		if (i >= 2)
		{
			ShowStandartFinish();
			UserData.SaveTutorialStatus(++GameManager.tutorialStatus);
		}
		else
		{
			ShowTrainingFinish();
		}
	}
	
	public void ShowTrainingFinish() 
	{
		
		DebugPanel.Print("ShowTrainingFinish");
		// Cars already finished plus one; 1 means the player crossed the line first.
		int currentCarOnFinish = GameManager.carsOnFinish + 1;

        // строим условие проверки условия для продолжения тьюториала
        // 1. если мы на первом этапе
        //      проверка: время не вышло и очки дрифта равняются или больше 2000
        // 2. если мы на втором этапе
        //      проверка: наша машина находится в финальном положении гонки и очки дрифта равняются или больше 2000  
		bool tutorialCompleted = GameManager.tutorialStatus == 0
            ? ( !RaceTime.timeIsOut && DriftPoints.endRaceScore() >= CC.TRAINING_DRIFT_POINTS_1 )
            : ( currentCarOnFinish == 1 && DriftPoints.endRaceScore() >= CC.TRAINING_DRIFT_POINTS_2 );
		
		string successText = (GameManager.tutorialStatus == 0) 
            ? LocalizationNFD.instance.training_done_first() 
            : LocalizationNFD.instance.training_done_second();
		string errorText   = (GameManager.tutorialStatus == 0) 
            ? string.Format(LocalizationNFD.instance.training_fail_first(), CC.TRAINING_DRIFT_POINTS_1) 
            : string.Format(LocalizationNFD.instance.training_fail_second(), CC.TRAINING_DRIFT_POINTS_2);
		
		DebugPanel.Print("Tutorial completed "+tutorialCompleted);

		StartConditionsTutorial();		
		// Shows the success or failure message with that stage's drift-point threshold formatted
		// in, at a fixed scale of 25.
		placeLabel.GetComponent<UILabel>().text = string.Format((tutorialCompleted) ? successText : errorText, (GameManager.tutorialStatus == 0) ? CC.TRAINING_DRIFT_POINTS_1 : CC.TRAINING_DRIFT_POINTS_2);		
		placeLabel.transform.localScale = new Vector3(25, 25, 0);						
		// Success offers only the main menu, failure only a restart; TutorialAnimation reveals
		// whichever button is active.
		mainMenuButton.SetActive(tutorialCompleted);
		restartButton.SetActive(!tutorialCompleted);
		
		PanelChanger.CloseOpen(PanelType.GAME, PanelType.FINISH);				
		StartCoroutine(TutorialAnimation());
		
		// The stage advances only on success, so a failed run repeats the same stage.
		if (tutorialCompleted)
		{
			UserData.SaveTutorialStatus(++GameManager.tutorialStatus);
		}
		
	}
	
	public void ShowStandartFinish() 
	{
		// Resets the counter that GUIPanel.Update requires to be zero before handling Escape.
		PanelChanger.activeTransitions = 0;
		RaceTime.enable = false;
        // rInfo and rObj are loaded before anything else because every later step reads or writes
        // them.
        rInfo = UserData.GetRaceLocalInfo(UserData.currentTier, UserData.currentMode, UserData.currentRace);
        rObj = CC.RacesObjectives[UserData.currentMode][UserData.currentTier][UserData.currentRace];
        
                
		driftScore = DriftPoints.endRaceScore();
		timeScore = RaceTime.EndRaceTime();
		
		
		finishTitleLabel.GetComponent<UILabel>().text = LocalizationNFD.instance.finish_title();
		placeLabel.GetComponent<UILabel>().text = LocalizationNFD.instance.finish_place();
		timeLabel.GetComponent<UILabel>().text = LocalizationNFD.instance.finish_time();
		timeRecordLabel.GetComponent<UILabel>().text = LocalizationNFD.instance.finish_record();
		driftRecordLabel.GetComponent<UILabel>().text = LocalizationNFD.instance.finish_record();
		driftLabel.GetComponent<UILabel>().text = LocalizationNFD.instance.finish_drift();
		objectiveLabel.GetComponent<UILabel>().text = LocalizationNFD.instance.finish_objective();
		cashLabel.GetComponent<UILabel>().text = LocalizationNFD.instance.finish_cash();
		

		// Sprint: place is finish order. Drift and Time: place comes from score thresholds, with 4
		// meaning no prize place.
		switch (UserData.currentMode) 
		{
			case RaceMode.Sprint:
				takenPlace = GameManager.carsOnFinish + 1;
				break;
			case RaceMode.Drift:
				takenPlace = 4;
				// In drift mode, running out of time keeps place 4 whatever the score.
				if (!RaceTime.timeIsOut)
                {
                    var victoryConditions = CC.VictoryConditions[RaceMode.Drift][UserData.currentTier][UserData.currentRace];
                    for (int i = 0; i < 3; i++)
                    {
                        // Thresholds are scaled by the mode's coefficient and tried in order, and
                        // the first one met gives the place: a score that misses index 0 but meets
                        // index 1 takes place 2.
                        float v = victoryConditions[i] * CC.VictoryConditionsCoeff[RaceMode.Drift];
                        if (driftScore >= v) 
                        {
                            takenPlace = i + 1;
                            break;
                        }
                    }
                }

                break;
			case RaceMode.Time:
				takenPlace = 4;
                for (int i = 0; i < 3; i++)
                {
                    // Time thresholds are multiplied by 1000 before comparing with the race time,
                    // and a lower time is better.
                    float v = CC.VictoryConditions[RaceMode.Time][UserData.currentTier][UserData.currentRace][i] * 1000;
                    if (timeScore <= v)
                    {
                        takenPlace = i + 1;
                        break;
                    }
                }

                break;
		}		
		GameManager.lastTakenPlace = takenPlace;
		
		int totalMoney = 0;
        
        maxStars = 3 + (rObj != null ? 1 : 0);


        if (rInfo.objective != null)
        {
            objectiveComplete = true;
            // Starts true and each listed condition is ANDed in; types without a case here do not
            // affect it. IndexOf returns the first match, so a repeated type reads the value of
            // its first entry.
            foreach (ObjectiveType ot in rInfo.objective.types)
            {
                int index = rInfo.objective.types.IndexOf(ot);
                switch (ot)
                {
                    case ObjectiveType.NoCollisions:
                        objectiveComplete = objectiveComplete && !GameManager.thereWasCollisions;
                        break;
                    case ObjectiveType.DriftPoints:
                        objectiveComplete = objectiveComplete && driftScore >= rInfo.objective.values[index];
                        break;
                    case ObjectiveType.TimeAttack:
                        objectiveComplete = objectiveComplete && timeScore <= rInfo.objective.values[index] * 1000.0f;
                        break;
                    case ObjectiveType.SingleDrift:
                        objectiveComplete = objectiveComplete && DriftPoints.maxDriftAtATime >= rInfo.objective.values[index];
                        break;
                    case ObjectiveType.MaxSpeed:
                        objectiveComplete = objectiveComplete && GameManager.maxSpeed >= rInfo.objective.values[index];
                        break;
                    case ObjectiveType.FlyTime:
                        objectiveComplete = objectiveComplete && GameManager.maxFlyTime >= rInfo.objective.values[index];
                        break;
                }
            }
            if (objectiveComplete && takenPlace == 1)
            {
                for (int i = 0; i < rInfo.objective.rewardTypes.Count; i++)
                {
                    RewardType rt = rInfo.objective.rewardTypes[i];
                    switch (rt) 
				    {
					    case RewardType.Cash:
						    // Compares the stars stored before this race, since they are updated
						    // below: full reward while the race is below its maximum, otherwise a
						    // quarter.
						    totalMoney += rInfo.stars < maxStars ? rInfo.objective.rewards[i] : rInfo.objective.rewards[i] / 4;
						    break;
				    }
                }
            }

        }
    
			
	
		// Place gives 4 − place stars clamped to 0..3 (place 1 → 3, place 3 → 1, place 4 → 0),
		// plus one for a completed objective, capped at maxStars.
		int _stars = Mathf.Clamp(3 - takenPlace + 1, 0, 3);
        _stars = Mathf.Clamp(_stars + (rObj != null ? objectiveComplete ? 1 : 0 : 0), 0, maxStars);

		objectiveMoney = false;
		// Only an improvement counts: the difference is added to the player's total and the new
		// count is stored.
		if (_stars > rInfo.stars) 
		{
			
			UserData.playerStars += _stars - rInfo.stars;
			
			objectiveMoney = true;
			
			rInfo.stars = _stars;
		}		
			
		// Place 2 pays prize[1]; place 4 or worse pays no prize.
		totalMoney += takenPlace < 4 ? rInfo.prize[takenPlace-1] : 0;
		
		// Drift cash is skipped when time ran out.
		if (!RaceTime.timeIsOut) 
			totalMoney += ((int)DriftPoints.SumPoints/10)*(UserData.currentTier + 1);
			
		UserData.AddPlayerMoney(totalMoney);
			
		// Keeps the best place, where lower is better and 0 means none stored yet.
		if (takenPlace < rInfo.place || rInfo.place == 0) 
		{					
			rInfo.place = takenPlace;
		}

		// Records are only updated when the race was finished in time and a prize place was taken;
		// a stored time record of zero means none yet, so any time wins.
		newTimeRecord = !RaceTime.timeIsOut && takenPlace < 4 && (timeScore < rInfo.timeRecord || rInfo.timeRecord == 0);
		if (newTimeRecord)
			rInfo.timeRecord = timeScore;
		newDriftRecord = !RaceTime.timeIsOut && driftScore > rInfo.driftRecord && takenPlace < 4;
		if (newDriftRecord)
			rInfo.driftRecord = driftScore;

		Debug.Log(string.Format("Place {0}; Stars {1} of {2}", takenPlace,_stars,maxStars));		
		// Progress is saved before the panel opens, so it does not depend on the animation
		// finishing.
		UserData.SavePrefs();
				
		// Opens the panel, resets its widgets, then starts the animation that fills them.
		PanelChanger.CloseOpen(PanelType.GAME, PanelType.FINISH);				
		StartConditions();
		StartCoroutine(Animation());
		
		NotButton.numPressed = 0;

	}
	
	void OnClick_MainMenu() {
		shown = false;
		if (GameManager.tutorialStatus < 2)
        {
            Debug.Log("Loading Scene_Tutorial");
			Application.LoadLevel("Scene_Tutorial");
			return;
		}

		GameManager.StopTime(false);
		Application.LoadLevel("Scene_MainMenu");
	}
	
	void OnClick_Restart() 
	{	
		GameManager.StopTime(false);
		shown = false;
		if (GameManager.tutorialStatus < 2) 
		{
			Application.LoadLevel("Scene_Tutorial");
			return;
		}
				

		// Race numbers are 1-based and padded to two digits: race index 4 becomes "05", index 11
		// becomes "12".
		string raceNum = (UserData.currentRace + 1).ToString();
		if (raceNum.Length == 1)
			raceNum = "0" + raceNum;

        var sceneName = string.Format(CC.SCENE_NAMES[UserData.currentMode], UserData.currentTier + 1, raceNum);
        Debug.Log("Restart " + sceneName);
		Application.LoadLevel(sceneName);
	}
	
	/// <summary>
	/// Open and Close keep shown in step with the base panel behaviour.
	/// </summary>
	protected override void Open()
	{
		shown = true;		
		base.Open();
	}
	
	protected override void Close()
	{
		shown = false;		
		base.Close();
	}
}
