/*
 * Runs a one-time money lottery from a button. The first allowed click spins the object with
 * HOTween and picks a random amount. Update counts the label toward that amount and pays it out
 * when the time is up. Later clicks show and then hide a tooltip. The static numPressed counter
 * steps through these stages.
 */
using System;
using UnityEngine;
using Holoville.HOTween;

class NotButton : MonoBehaviour
{
	public static NotButton instance;
    public AudioClip cashSound;
    public GameObject soundObject;
	private float startTime;
	private int animTime;
	private int coeff;
	private GameObject lotteryLabel;
	public static int numPressed = 0;


	void Awake()
    {
        instance = this;
		lotteryLabel = GameObject.FindGameObjectWithTag("LotteryLabel");
	}

	private void OnClick()
    {
        if (GameManager.lastTakenPlace == 0)
            return;

        if (!UserData.unlockedCities[RaceMap.instance.curTier])
            return;
        
        // Above tier 1 the lottery is skipped, so the first click goes straight to the tooltip.
        if (RaceMap.instance.curTier > 1 && numPressed == 0)
            numPressed = 1;

		switch(numPressed)
        {
			case 0:
            {
				if (startTime != 0)
                {
					return;
                }
				int chance = UnityEngine.Random.Range(0, 10);
				startTime = Time.realtimeSinceStartup;
				// For example, a roll of 100 at currentTier 1 gives coeff 200, a spin of 1+200/50
				// = 5 turns, and an animTime of 2–5 plus 4, which is 6–9 seconds. A roll where
				// chance is 0 (1 in 10) turns it into a loss of 200.
				coeff = UnityEngine.Random.Range(10, 251) + UserData.currentTier * 100;
				animTime = UnityEngine.Random.Range(2, 6) + coeff/50;
				int _minusLeft = 1 + coeff/50;
				if (chance == 0)
				{
					// The sign is flipped only after the turns and animTime are worked out, so
					// both stay positive.
					coeff *= -1;
				}
				lotteryLabel.GetComponent<UILabel>().color = chance == 0 ? Utils.colorTimeBad : Utils.colorTimeGood;
				var clr = lotteryLabel.GetComponent<UILabel>().color;
				HOTween.To(gameObject.transform, animTime, new TweenParms().Prop("localEulerAngles", new Vector3(0.0f, 0.0f, -_minusLeft*360)).Ease(EaseType.EaseInOutCubic));
				HOTween.To(lotteryLabel.GetComponent<UILabel>(), 0.1f, new TweenParms().Prop("color", new Color(clr.r, clr.g, clr.b, 1f)).Ease(EaseType.EaseInCubic));
			}
            break;
            case 1:
            {
				lotteryLabel.GetComponent<UILabel>().text = string.Empty;
                SmallTooltip.SetPointer(new Vector3(0.0f, -55f, 0.0f), new Vector3(0.0f, 0.0f, 90f));
                SmallTooltip.ShowText(LocalizationNFD.instance.misc_not_button(), string.Empty, gameObject.transform.localPosition + new Vector3(265.0f, 130.0f, 0.0f), true, 200, false);
                break;
            }
            case 2:
                SmallTooltip.Hide();
				break;
		}

        // While a count is running, numPressed is left for Update to advance at payout; otherwise
        // each click moves on one step.
        if ( startTime == 0)
        {
			numPressed++;
        }
	}

	void Update()
    {
        if (startTime == 0)
        {
            return;
        }

        // The count grows linearly with time: with coeff 200, halfway through animTime the label
        // shows $100. The clamp holds the final value for either sign.
        int curCount = (int)(coeff*((Time.realtimeSinceStartup-startTime)/animTime));
        if (coeff > 0 && curCount > coeff)
        {
            curCount = coeff;
        }

        if (coeff < 0 && curCount < coeff)
        {
            curCount = coeff;
        }

        lotteryLabel.GetComponent<UILabel>().text = "$"+curCount.ToString();
        // When the time is up, the full amount is paid once and the label fades out over 3
        // seconds. Setting startTime to zero stops later updates.
        if ((Time.realtimeSinceStartup - startTime) >= animTime)
        {
            startTime = 0f;
            UserData.AddPlayerMoney(coeff);
            if (soundObject != null)
            {
                soundObject.GetComponent<AudioSource>().PlayOneShot(cashSound);
            }
            var clr = lotteryLabel.GetComponent<UILabel>().color;
            HOTween.To(lotteryLabel.GetComponent<UILabel>(), 3f, new TweenParms().Prop("color", new Color(clr.r, clr.g, clr.b, 0f)).Ease(EaseType.EaseInCubic));
            numPressed++;
		}
	}

    /// <summary>
    /// Stops a running count without paying, clears the label and advances the step. It relies on
    /// Awake having set instance.
    /// </summary>
    public static void Reset()
    {
	    instance.startTime = 0f;
		numPressed++;
	    instance.lotteryLabel.GetComponent<UILabel>().text = string.Empty;
    }
}
