/*
 * Decides which cars may enter a race and turns each race's requirement into readable text.
 * TrackRequirements is indexed by mode, tier and race; a two-character entry is a decimal bitmask
 * over the class bits in CarClasses, and any other entry names one car model. CanPlay tests a
 * model against that entry, GetTrackRequirements expands a mask into class names, and
 * GetTrackRequirementsSingleCar searches the car lists in UserData for a car whose class name
 * appears in that text.
 */
using UnityEngine;
using System.Collections.Generic;

public class RaceRequirement
{
	/// <summary>
	/// Keys are consecutive powers of two starting at 1. GetTrackRequirements probes exactly
	/// CarClasses.Count such bits, so a new class needs the next bit (0x40) or the lookup there
	/// throws.
	/// </summary>
	public static Dictionary<int, string> CarClasses = new Dictionary<int, string>()
	{
		{0x1, "A2"},
		{0x2, "A1"},
		{0x4, "B2"},
		{0x8, "B1"},
		{0x10, "C2"},
		{0x20, "C1"}
	};

	/// <summary>
	/// Entries parse as decimal, not hex: "48" is 32 + 16, so C1 and C2, and "09" is 8 + 1, so B1
	/// and A2.
	/// </summary>
	public static Dictionary<RaceMode, List<List<string>>> TrackRequirements = new Dictionary<RaceMode, List<List<string>>>
	{
		{ 
			RaceMode.Sprint, new List<List<string>>
			{
				new List<string>
				{
					"16", "16", "16"
				},
				new List<string>
				{ 
					"16", "32", "32", "32", "36", "36", "36", "12", "12", "12"
				},
				new List<string>
				{ 
					"09", "09", "09", "09", "03", "03", "03", "02", "02", "02"
				}
			}
		},
		{ 
			RaceMode.Drift, new List<List<string>>
			{
				new List<string>
				{
					"16", "16", "16", "16", "48", "48"
				},
				new List<string>
				{ 
					"32", "32", "32", "32", "32", "04", "04", "04", "08", "08"
				},
				new List<string>
				{ 
					"08", "08", "08", "01", "01", "01", "02", "02", "02", "02"
				}
			}
		},
		{ 
			RaceMode.Time, new List<List<string>>
			{
				new List<string>
				{
					"16", "16", "48"
				},
				new List<string>
				{ 
					"32", "32", "32", "32", "32", "04", "04", "04", "08", "08"
				},
				new List<string>
				{ 
					"08", "01", "01", "01", "01", "01", "02", "02", "02", "02"
				}
			}
		}
	};

	public static string GetTrackRequirementsSingleCar(RaceMode mode, int tier, int race, bool fromOwnedCars = false)
	{
		string trackReqForSingle = string.Empty;
		if (fromOwnedCars)
		{
			foreach (var owndCar in UserData.ownedCarsData)
			{
				// Contains is a substring test on the joined text, such as "B1, A2". With no break
				// here the last matching owned car wins, unlike the first-match loop below.
				if (GetTrackRequirements(mode, tier, race).Contains(CarClasses[owndCar.classID]))
				{
					 trackReqForSingle = owndCar.title;
				}
			}
		}
		else
		{
			foreach (var car in UserData.carsData)
			{
				if (GetTrackRequirements(mode, tier, race).Contains(CarClasses[car.classID]))
				{
					trackReqForSingle = car.title;
					break;
				}
			}
		}
		return trackReqForSingle;
	}
	public static bool CanPlay(string model, RaceMode mode, int tier, int race)
	{
		// tier is range-checked before it indexes NUMBER_OF_RACES_IN_THE_CITY, so a bad tier
		// returns false instead of throwing.
		if (model == string.Empty || tier < 0 || race < 0 || tier > 2 || race >= CC.NUMBER_OF_RACES_IN_THE_CITY[tier][mode])
		{
			return false;
		}

		int carIndex = CC.getCarIndex(model);
		if (carIndex == -1)
		{
			// If there is no car with the <model> name
			Debug.Log("Net takoy mashini <" + model + ">");
			return false;
		}

		string TrackReq = TrackRequirements[mode][tier][race];

		if (TrackReq.Length == 2) // if there is 2 numbers inside then check only car class
		{        
			// True when every bit of the car's classID lies in the mask. For example, classID 16
			// with "48" gives 16 & 48 = 16, so the car may play.
			return (CC.CARS[carIndex].classID & int.Parse(TrackReq)) == CC.CARS[carIndex].classID;
		}
		else // else compare it with model
		{         
			return TrackReq == model;
		}
	}

	public static string GetTrackRequirements(RaceMode mode, int tier, int race)
	{        
	    if (tier < 0 || race < 0 || tier > 2 || race >= CC.NUMBER_OF_RACES_IN_THE_CITY[tier][mode])
		{
			return "Wrong parameters";
		}      

		string TrackReq = TrackRequirements[mode][tier][race];
		
		string trackReqInString = string.Empty;
	
		if (TrackReq.Length == 2) // if there is 2 numbers in string then parse it to get classes
		{
			for (int i = 0; i < CarClasses.Count; i++)
			{
				// i runs 0..5, giving bits 1 to 32, so names come out in A2, A1, B2, B1, C2, C1
				// order. "48" yields "C2, C1".
				int classBit = (int)System.Math.Pow(2, i);
				if ((classBit & int.Parse(TrackReq)) == classBit)
				{
					if (trackReqInString != string.Empty)
					{
						trackReqInString += ", ";
					}
					trackReqInString += CarClasses[classBit];
				}
			}
		}
		else
		{
			trackReqInString = TrackReq;
		}    	
		return trackReqInString;		
	}
}
