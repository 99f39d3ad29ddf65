/*
 * Decides each frame whether the car is drifting by comparing its velocity direction with its
 * forward direction, adds points while it drifts, and banks them once the drift has been over for
 * a short grace period. A three-state machine (stop, active, accepting) drives this, and the state
 * property copies every change into CarSS.DriftState. A collision during a drift throws away the
 * pending points instead of banking them. Static totals are shared with other classes, and
 * endRaceScore closes the scoring at race end. The rest of Update animates the current-score and
 * fading-score labels and shows messages as point thresholds are passed.
 */
using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;

public class DriftPoints : MonoBehaviour {
    const float points_koef = 100; // Коэффициент, корректирующий кол-во очков за дрифт
    const float drift_min_angle = 12; // Минимальный угол
    const float drift_min_speed = 12; // Минимальная скорость

    public static float SumPoints; // Число очков за все время дрифта в одной гонке
    public static float CurPoints; // Число очков за текущий дрифт

    #region Render
    /// <summary>
    /// greenScore marks a drift that was just banked and redScore one that was lost. While either
    /// is set, the fade label shows fadingCurPoints until greenTime or redTime reaches its 0.2 s
    /// limit.
    /// </summary>
    private bool greenScore = false;
    private bool redScore = false;
    private float fadingCurPoints = 0;
    private float redTime = 0;
    private float greenTime = 0;
    private float green_time = 0.2f;
    private float red_time = 0.2f;
    /// <summary>
    /// These are the rest pose of the current-score label, captured in Start. Update adds shake and
    /// scale offsets to them each frame, so the offsets never pile up.
    /// </summary>
    private Vector3 curScorePos;
    private Vector3 curScoreSize;
    private UILabel CurScore;
    private UILabel CurScoreFade;
    /// <summary>
    /// The green tween moves and fades the fade label, and these values restore it when the fade
    /// ends.
    /// </summary>
    private Vector3 curScoreFadeStartPosition;
    private Vector3 curScoreFadeStartScale;
    #endregion

    #region Drift logic
    /// <summary>
    /// Each key is a point threshold, and its value turns true once that threshold's message has
    /// been shown in the current drift. A key's position in the Keys list picks both the message
    /// and its colour.
    /// </summary>
    private Dictionary<int, bool> driftMessages = new Dictionary<int, bool>()	// словарь для отображения при дрифте (по достижении очков) сообщений
        { {800, false},   {1500, false},  {2200, false},  {3000, false},
          {5000, false},  {8000, false}, {15000, false}, {50000, false} };

    public static bool useDriftPoints = true;			// true when not finished
    /// <summary>
    /// Largest single banked drift, truncated to int when it is stored.
    /// </summary>
    public static int maxDriftAtATime = 0;
    public static bool driftPlaceUpdated = false;

    /// <summary>
    /// 4 means no victory threshold has been reached yet. CheckPointsToPlace lowers it to 1–3.
    /// </summary>
    public static int driftPlace = 4;
    private enum states : int {
        stop = 0,
        active,
        accepting
    }
    private byte _state;
    /// <summary>
    /// Every write goes through this setter so that CarSS.DriftState always matches. Writing _state
    /// directly would leave CarSS with a stale value.
    /// </summary>
    private byte state {
        get {
            return _state;
        }
        set {
            _state = value;
            CarSS.DriftState = value;
        }
    }

    /// <summary>
    /// Seconds the car may stay out of a drift before the points are banked. If it drifts again
    /// within this time, the same drift continues.
    /// </summary>
    private float accept_time = 0.3f;
    private float end_drift_time; // Время останова машины
    private float cur_angel; // Текущий рабочий угол
    private float cur_speed; // Текущая рабочая скорость
    private Vector3 MoveDir = new Vector3(0, 0, 0); // Текущий рабочий вектор направления скорости
    private Vector3 CarDir = new Vector3(0, 0, 0); // Текущий рабочий вектор направления машины
    #endregion

    /// <summary>
    /// The totals are static, so they outlive this component and must be reset for each race. With
    /// SumPoints at 0, CheckPointsToPlace changes driftPlace only if a threshold is zero or less.
    /// </summary>
    void Start () {
        maxDriftAtATime = 0;	// start "with the 0"
        SumPoints = 0;
        CurPoints = 0;
        driftPlace = 4;
        CheckPointsToPlace();
        state = (byte)states.stop;
        MoveDir = rigidbody.velocity;
        CarDir = transform.forward;

        #region Render
        useDriftPoints = true;
        // The labels are taken from Race.instance, so Race must already exist when this component
        // starts.
        CurScore = Race.instance.driftCurrentValue;
        CurScoreFade = Race.instance.driftCurrentFade;

        curScorePos = CurScore.gameObject.transform.localPosition;
        curScoreSize = CurScore.gameObject.transform.localScale;
        curScoreFadeStartPosition = CurScoreFade.gameObject.transform.localPosition;
        curScoreFadeStartScale = CurScoreFade.gameObject.transform.localScale;
        #endregion

    }
	
	void Update() {
		
        // Both vectors must be refreshed before IsDrift reads them.
        MoveDir = rigidbody.velocity;
        CarDir = transform.forward;

        if (IsDrift())
            AddDriftPoints();
        else StopDrift();

        // new_collision is cleared only inside this branch. With vibration off, or once
        // Finish.shown is set, the flag stays set.
        if ((CarSS.new_collision) && (Options.vibration) && (!Finish.shown)) {
            Handheld.Vibrate();
            CarSS.new_collision = false;
        }
        // Because IsDrift fails while collision_count > 0, an active drift has already moved to
        // accepting earlier in this frame. That lets this check see it and discard CurPoints
        // without adding them to SumPoints. The !redScore test stops it from firing again while
        // the red fade runs.
        if ((CarSS.collision_count > 0) && (state != (byte)states.stop) && !redScore) {
            // Restarting the shake with empty text clears a drift message that is still on screen.
            if (Race.lastIsDriftMessage) {
                Race.instance.StartShakeEffect(GameObject.FindGameObjectWithTag("DriftMessage").GetComponent<UILabel>(), string.Empty, 25, 25, Utils.colorValueText, false);
            }
            redScore = true;
            redTime = 0f;
            fadingCurPoints = CurPoints;
            CurPoints = 0;
            state = (byte)states.stop;

            CurScore.text = string.Empty;
            CurScoreFade.color = Utils.colorTimeBad;

            ResetMessages();
        }

        // The grace period ran out with no new drift. For example, a drift that ended at Time.time
        // 10.0 is banked on the first frame at or after 10.3.
        if ((state == (byte)states.accepting) && (Time.time >= end_drift_time + accept_time)) {
            greenScore = true;
            greenTime = 0f;
            if (CurPoints > maxDriftAtATime) {
                maxDriftAtATime = (int)CurPoints;
            }
            SumPoints += CurPoints;
            fadingCurPoints = CurPoints;
            CurPoints = 0;
            ResetMessages();
            state = (byte)states.stop;

            CurScoreFade.color = Utils.colorTimeGood;
            // The fade label moves toward the total label, offset by (-20, -10), over 0.15 s, and
            // its alpha drops to 0 over about 0.133 s. Both finish before the 0.2 s reset below
            // restores the label.
            HOTween.To(CurScoreFade.transform, green_time * 3 / 4, new TweenParms().Prop("localPosition", Race.instance.driftTotalValueLabel.gameObject.transform.localPosition + new Vector3(-20, -10, 0)).Ease(EaseType.EaseInOutQuint));
            HOTween.To(CurScoreFade.GetComponent<UILabel>(), green_time * 2 / 3, new TweenParms().Prop("color", new UnityEngine.Color(CurScoreFade.color.r, CurScoreFade.color.g, CurScoreFade.color.b, 0)).Ease(EaseType.Linear));

            CurScore.text = string.Empty;

            // SumPoints has just grown, so the place may have improved.
            CheckPointsToPlace();
        }

        #region Render
        if (greenScore) {
            greenTime += Time.deltaTime;
            // Alpha, position and scale are restored so that the next green fade starts from the
            // rest pose.
            if (greenTime >= green_time) {
                greenScore = false;
                CurScoreFade.text = string.Empty;
                CurScoreFade.color = new UnityEngine.Color(CurScoreFade.color.r, CurScoreFade.color.g, CurScoreFade.color.b, 1f);
                CurScoreFade.transform.localPosition = curScoreFadeStartPosition;
                CurScoreFade.transform.localScale = curScoreFadeStartScale;
            }
        }
        if (redScore) {
            redTime += Time.deltaTime;
            if (redTime >= red_time) {
                redScore = false;
                CurScoreFade.text = string.Empty;
            }
        }

        // During a fade the fading value goes on the fade label. Otherwise the current label is
        // rewritten only while CameraFollow.fly_time is zero.
        if (redScore || greenScore)
            CurScoreFade.text = useDriftPoints ? ((int)fadingCurPoints).ToString() : string.Empty;
        else if (CameraFollow.fly_time == 0)
            CurScore.text = ((useDriftPoints) && (CurPoints != 0)) ? ((int)CurPoints).ToString() : string.Empty;

        // Shake grows with the current points and is clamped to ±15 units on each axis. The scale
        // offset has no clamp: at 400 points the label grows by 2 in x and y.
        float rx = Mathf.Clamp(Utils.GetRand(CurPoints / 200f), -15, 15);
        float ry = Mathf.Clamp(Utils.GetRand(CurPoints / 300f), -15, 15);
        CurScore.gameObject.transform.localPosition = curScorePos - new Vector3(rx, ry, 0);
        CurScore.gameObject.transform.localScale = curScoreSize + new Vector3(CurPoints / 200f, CurPoints / 200f, 0);

        DriftMessages();
        #endregion
    }

    /// <summary>
    /// Runs only in Drift mode. It checks the three victory thresholds, each scaled by the Drift
    /// coefficient, in index order and takes the first one SumPoints meets. If that place is
    /// already set, it stops without raising Race.updateDriftPlace. If none is met, driftPlace is
    /// left unchanged.
    /// </summary>
    void CheckPointsToPlace() {

        if ((UserData.currentMode == RaceMode.Drift)) {
            for (int i = 0; i < 3; i++) {
                if (SumPoints >= CC.VictoryConditions[UserData.currentMode][UserData.currentTier][UserData.currentRace][i] * CC.VictoryConditionsCoeff[RaceMode.Drift]) {
                    if (i + 1 != driftPlace) {
                        driftPlace = i + 1;
                        Race.updateDriftPlace = true;
                        return;
                    }
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Shows at most one new message per frame because of the break, so thresholds crossed together
    /// appear over the following frames. The colour moves index/Count of the way from
    /// colorValueText toward colorDriftRed, and the shake strength is 25 + 5·index, so index 4 of 8
    /// gives a halfway colour and strength 45.
    /// </summary>
    void DriftMessages() {
        List<int> driftMessagesKeysList = new List<int>(driftMessages.Keys);
        foreach (int points in driftMessagesKeysList) {
            if ((CurPoints >= points) && (driftMessages[points] == false)) {
                driftMessages[points] = true;
                int index = driftMessagesKeysList.IndexOf(points);
                byte r = (byte)(Utils.colorValueText.r - (Utils.colorValueText.r - Utils.colorDriftRed.r) * index / driftMessagesKeysList.Count);
                byte g = (byte)(Utils.colorValueText.g - (Utils.colorValueText.g - Utils.colorDriftRed.g) * index / driftMessagesKeysList.Count);
                byte b = (byte)(Utils.colorValueText.b - (Utils.colorValueText.b - Utils.colorDriftRed.b) * index / driftMessagesKeysList.Count);
                Color32 cTo = new Color32(r, g, b, 255);
                Race.instance.StartShakeEffect(GameObject.FindGameObjectWithTag("DriftMessage").GetComponent<UILabel>(), LocalizationNFD.GetDriftMessage(index), 25, 25 + index * 5, cTo, true);
                break;
            }
        }
    }
    /// <summary>
    /// Loops over a copy of the keys so the dictionary can be written inside the loop.
    /// </summary>
    void ResetMessages() {
        List<int> driftMessagesKeysList = new List<int>(driftMessages.Keys);
        foreach (int points in driftMessagesKeysList) {
            driftMessages[points] = false;
        }
    }

    /// <summary>
    /// The angle is folded into 0–90°, so sliding backwards also counts: a velocity 150° off
    /// forward gives 30°. The speed must be strictly above 12 and the angle at least 12°, with the
    /// car on the ground and touching nothing. cur_speed and cur_angel stay set for AddDriftPoints
    /// to use.
    /// </summary>
    bool IsDrift() {
        cur_angel = 0;
        cur_speed = MoveDir.magnitude;
        cur_angel = Mathf.Abs(Vector3.Angle(MoveDir, CarDir));
        if (cur_angel > 90) cur_angel = 180 - cur_angel;
        if ((cur_angel >= drift_min_angle) && (cur_speed > drift_min_speed) && (CarSS.onGround) && (CarSS.collision_count == 0)) return true;                 // CarSS.onGround -- проверка стоим ли на плоскости
        return false;
    }

    /// <summary>
    /// The first drifting frame only switches stop to active and adds no points. Drifting again
    /// during accepting resumes the same drift.
    /// </summary>
    void AddDriftPoints() {
        switch (state) {
                case (byte)states.stop:
                state = (byte)states.active;
                break;
                case (byte)states.active:
                // Points grow with both speed and angle. At speed 24, angle 24° and deltaTime
                // 0.02, the gain is 0.02·100·2·2 = 8 points for that frame.
                CurPoints += Time.deltaTime * points_koef * (cur_speed / drift_min_speed) * (cur_angel / drift_min_angle);
                break;
                case (byte)states.accepting:
                state = (byte)states.active;
                CurPoints += Time.deltaTime * points_koef * (cur_speed / drift_min_speed) * (cur_angel / drift_min_angle);
                break;
        }
    }
    /// <summary>
    /// The end time is recorded only on the move out of active. Later non-drifting frames leave it
    /// alone, so the grace period counts from the real end of the drift.
    /// </summary>
    void StopDrift() {
        if ((state == (byte)states.accepting) || (state == (byte)states.stop)) return;
        state = (byte)states.accepting;
        end_drift_time = Time.time;
    }
    /// <summary>
    /// Banks any pending drift, whether still active or in its grace period. Clearing
    /// useDriftPoints blanks both score labels from then on.
    /// </summary>
    public static int endRaceScore() {
        SumPoints += CurPoints;
        CurPoints = 0;
        useDriftPoints = false;
        return (int)SumPoints;
    }
}
