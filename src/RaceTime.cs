/*
 * Times the current race through static state that other scripts read. Start resets the clock and
 * picks the time limit, Go starts counting, Update refreshes the elapsed time, display string and
 * remaining time each frame, and EndRaceTime stops it. On 16:9 screens times show milliseconds,
 * otherwise hundredths. In Time mode the limit steps through successive thresholds from
 * VictoryConditions, and timePlace goes up each time one runs out.
 */
using UnityEngine;
using System;

public class RaceTime : MonoBehaviour 
{
	public static bool enable;
	public static float goTime;
	public static TimeSpan raceTimeLimit;
	public static TimeSpan remainingTime;
	public static bool timeIsOut;
	static TimeSpan t;
	public static string timeString = "00:00:000";
	public static int timePlace = 1;
	
	void Start () 
	{
		timePlace = 1;
		enable = false;
		timeIsOut = false;		
		t = TimeSpan.FromMilliseconds(0);
		if (GameManager.currentScreenAspectRatio == GameManager.ScreenAspects.sa16to9)
		{
			timeString = string.Format("{0:00}:{1:00}:{2:000}", t.Minutes, t.Seconds, (t.Milliseconds));
		}
		else
		{
			timeString = string.Format("{0:00}:{1:00}:{2:00}", t.Minutes, t.Seconds, (t.Milliseconds/10));
		}
		if (UserData.currentMode == RaceMode.Time)
		{
			raceTimeLimit = TimeSpan.FromSeconds(CC.VictoryConditions[UserData.currentMode][UserData.currentTier][UserData.currentRace][timePlace - 1]);	
		}
		else
		{			
			raceTimeLimit = TimeSpan.FromSeconds(CC.raceTimeLimit[UserData.currentMode][UserData.currentTier][UserData.currentRace]);
		}
		remainingTime = raceTimeLimit;
	}

	public static string GetTimeString(int milliseconds)
	{
		// For example, 125432 ms gives min = 2, then ms = 5432, sec = 5 and ms = 432, which prints
		// as "02:05:432" or "02:05:43".
		int min = (milliseconds) / 1000 / 60;
		int ms = milliseconds - min * 1000 * 60;
		int sec = ms / 1000;
		ms -= sec * 1000;
		if (GameManager.currentScreenAspectRatio == GameManager.ScreenAspects.sa16to9)
		{
			return string.Format("{0:00}:{1:00}:{2:000}", min, sec, ms);
		}	
		else
		{
			return string.Format("{0:00}:{1:00}:{2:00}", min, sec, (ms/10));
		}
	}

	public static int EndRaceTime()
	{
		enable = false;

		// t keeps this value afterwards because Update stops refreshing it once enable is false.
		return (int)t.TotalMilliseconds;
	}

	public static int GetRaceTime()
	{
		return (int)t.TotalMilliseconds;
	}

	public static void Go()
	{
		enable = true;
		goTime = Time.time;
	}

	void Update () 
	{
		if (enable)
		{
			t = TimeSpan.FromSeconds(Time.time - goTime);
			if (GameManager.currentScreenAspectRatio == GameManager.ScreenAspects.sa16to9)
			{
				timeString = string.Format("{0:00}:{1:00}:{2:000}", t.Minutes, t.Seconds, (t.Milliseconds));
			}
			else
			{
				timeString = string.Format("{0:00}:{1:00}:{2:00}", t.Minutes, t.Seconds, (t.Milliseconds/10));
			}
			if (!timeIsOut)
			{
				remainingTime = TimeSpan.FromMilliseconds(raceTimeLimit.TotalMilliseconds - t.TotalMilliseconds);
				if (remainingTime.TotalMilliseconds <= 0)
				{
					if (UserData.currentMode == RaceMode.Time)
					{
						timePlace++;
						// Thresholds are indexed by timePlace - 1, so places 2 and 3 load a new
						// limit and return early. Reaching 4 falls through to the time-out below.
						if (timePlace < 4)
						{
							raceTimeLimit = TimeSpan.FromSeconds(CC.VictoryConditions[UserData.currentMode][UserData.currentTier][UserData.currentRace][timePlace - 1]);
							Race.updateTimePlace = true;
							return;
						}
					}
					// Setting timeIsOut stops further recalculation, so the vibration and the flag
					// fire once per race.
					timeIsOut = true;
					remainingTime = TimeSpan.FromMilliseconds(0);	
					if (Options.vibration && !Finish.shown)			
					{						
						Handheld.Vibrate();
					}					
					Race.updateTimePlace = true;
				}
			}
		}
	}
}
