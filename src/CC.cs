/*
 * Static game-balance data for cities (the helpers call them tiers), race modes, the player's car
 * list, the AI car list, time limits, medal thresholds and per-race bonus objectives, plus a few
 * lookup helpers. The per-race tables are keyed by RaceMode, then indexed by city and then by race
 * position, so their row counts have to stay in step with NUMBER_OF_RACES_IN_THE_CITY. The star
 * helpers join two tables: three stars for each race counted in NUMBER_OF_RACES_IN_THE_CITY, plus
 * one for each non-null RacesObjectives entry that grants a Stars reward. Every field is public
 * static and most are mutable arrays, lists or dictionaries, so a change made at run time is seen
 * by every caller. Static field initializers run in the order they appear, and that order matters
 * where one field reads another.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Declared abstract so it can't be instantiated with new. Every member is const or static and is
/// reached as CC.Name.
/// </summary>
public abstract class CC  {
	
	/// <summary>
	/// As a const, this is fixed at build time and can't be switched at run time. Changing it means
	/// rebuilding.
	/// </summary>
	public const bool DEBUG_MESSAGES = false;
	
	/// <summary>
	/// Sets the length of NUMBER_OF_RACES_IN_THE_CITY, and getTierIndex loops up to that length. If
	/// this grows, that array initializer needs a matching extra entry or the build fails.
	/// </summary>
	public const int MAX_NUMBER_OF_CITIES = 3;
	/// <summary>
	/// Used as the race count of every mode in cities 1 and 2. Many inner rows below hold 10
	/// values, padded with zeros or nulls where a city has fewer races.
	/// </summary>
	public const int MAX_NUMBER_OF_RACES = 10;
	
	/// <summary>
	/// Multiplied by race counts in GetStarsMaxInTier and GetStarsMaxInTierMode to give the stars
	/// available from race results, before bonus-objective stars are added.
	/// </summary>
	public const int MAX_NUMBER_OF_EARNED_STARS_PER_RACE = 3;
	
	public static string ANDROID_MARKET_RATE_URL = "market://details?id=com.example.racinggame";
	public static string IOS_APPSTORE_RATE_URL = "itms-apps://itunes.apple.com/app/id000000000";
	public static string WP8_STORE_RATE_URL = "ms-windows-store:PDP?PFN=";
	
	public static bool isTapjoyEnabled = false;
	
	public static int FINISHED_ALL_BONUS = 50000;
	public static int FINISHED_ALL_PERFECT_BONUS = 200000;
	
	/// <summary>
	/// Three entries, one for each of the MAX_NUMBER_OF_CITIES cities. It can use
	/// PLAYER_FACEBOOK_ACTIVATE_MONEY, declared further down, because that is a const and is fixed
	/// at build time, so it is not affected by initializer order. The middle entry is 10000.
	/// </summary>
	public static int[] UNLOCK_TIER_BONUS_MONEY = {0, PLAYER_FACEBOOK_ACTIVATE_MONEY, 30000};
	
	// Cam clip
	public static int[] CAMERA_FAR_CLIPPING = {250, 500, 700};
	
	// Progress
	public static int[] STARS_TO_OPEN_CITY = {0, 23, 140};
	/// <summary>
	/// Indexed by city, then by RaceMode. The explicit size MAX_NUMBER_OF_CITIES must equal the
	/// number of initializers. City 0 has 3 + 6 + 3 = 12 races, and cities 1 and 2 have 30 each.
	/// </summary>
	public static Dictionary<RaceMode, int>[] NUMBER_OF_RACES_IN_THE_CITY = new Dictionary<RaceMode, int>[MAX_NUMBER_OF_CITIES] {
		new Dictionary<RaceMode, int>() { 
			{ RaceMode.Sprint, 3 },
			{ RaceMode.Drift, 6 },
			{ RaceMode.Time, 3 }
		},
		new Dictionary<RaceMode, int>() { 
			{ RaceMode.Sprint, MAX_NUMBER_OF_RACES },
			{ RaceMode.Drift, MAX_NUMBER_OF_RACES },
			{ RaceMode.Time, MAX_NUMBER_OF_RACES },
		},
		new Dictionary<RaceMode, int>() { 
			{ RaceMode.Sprint, MAX_NUMBER_OF_RACES },
			{ RaceMode.Drift, MAX_NUMBER_OF_RACES },
			{ RaceMode.Time, MAX_NUMBER_OF_RACES },
		}
	};	
	
	// Scenes
	public const string SCENE_NAME_AccessPlaying = "Scene_AccessPlaying";
	public const string SCENE_NAME_MainMenu = "Scene_MainMenu";
	public const string SCENE_NAME_TUTORIAL = "Scene_Tutorial";
	
	/// <summary>
	/// Format strings that take two integers, each padded to at least two digits by D2. For
	/// example, string.Format with the Sprint entry and the numbers 1 and 3 gives
	/// "Scene_Sprint01_03".
	/// </summary>
	public static Dictionary<RaceMode, string> SCENE_NAMES = new Dictionary<RaceMode, string> () {
		{RaceMode.Sprint, "Scene_Sprint{0:D2}_{1:D2}"},
		{RaceMode.Drift, "Scene_Drift{0:D2}_{1:D2}"},
		{RaceMode.Time, "Scene_Time{0:D2}_{1:D2}"},
	};
	
	
	
	
	public const int DEFAULT_CITY_INDEX = 0;
	
	public const int PRIZE_START_SUM = 25;
	public const int PRIZE_START_DELTA = 225;
	
	public const int TRAINING_DRIFT_POINTS_1 = 2000;
	public const int TRAINING_DRIFT_POINTS_2 = 2000;
	
	public const int PLAYER_START_MONEY = 8000;
	/// <summary>
	/// Used as a cash amount throughout RacesObjectives and AICARS, and as the middle tier bonus,
	/// so changing it shifts all of those values together.
	/// </summary>
	public const int PLAYER_FACEBOOK_ACTIVATE_MONEY = 10000;
	
	// names - cars
	public static CarData[] CARS = new CarData[] {
		new CarData("Sedan A4", 0, 7000, 150, 16, 0),
		new CarData("Sci R", 0, PLAYER_START_MONEY, 200, 16, 0),
		new CarData("Coupe A10", 0, 12000, 240, 16, 0),
		new CarData("Mark AMG", 0, 16000, 285, 16, 0),
		
		new CarData("Cougar GT", 10, 20000, 300, 16, 0),
		new CarData("Cougar SH", 17, 24000, 330, 16, 0),
		
		new CarData("Modena Sport", 28, 50000, 360, 32, 0),
		new CarData("Camarade 55", 33, 65000, 390, 32, 0),
		new CarData("Roadster TSL", 38, 80000, 420, 32, 0),
		new CarData("NM600", 43, 95000, 450, 32, 0),
		
		new CarData("Cor LS7", 48, 110000, 480, 32, 0),
		
		new CarData("Mark SLS", 63, 200000, 510, 4, 0),
		new CarData("X One 77", 68, 240000, 540, 4, 0),
		new CarData("One V12", 73, 280000, 570, 4, 0),
		
		new CarData("Supercar R8", 78, 400000, 600, 8, 0),
		new CarData("Veyton Z", 83, 450000, 630, 8, 0),
		new CarData("IF 458", 88, 500000, 660, 8, 0),
		new CarData("Lexx LF", 93, 550000, 690, 8, 0),
		
		new CarData("Supercar MP4-12", 106, 700000, 720, 1, 0),
		new CarData("Supercar GT-R", 116, 760000, 750, 1, 0),
		new CarData("Hyper PGN ZR", 126, 820000, 780, 1, 0),
		
		new CarData("Neunelfer GT3", 170, 1000000, 810, 2, 0),
		new CarData("Roadster Corrida", 180, 1070000, 840, 2, 0),
		new CarData("Spyder GTR8", 190, 1150000, 870, 2, 0),
		new CarData("Gekko MF50", 200, 1200000, 900, 2, 0)
	};


	/// <summary>
	/// Holds 29 entries, indexes 0 to 28. It is separate from CARS (25 entries), and the same
	/// titles carry different numbers here. The first eight AI entries all use
	/// PLAYER_FACEBOOK_ACTIVATE_MONEY as their third value.
	/// </summary>
	public static CarData[] AICARS = new CarData[] {
		new CarData("Sedan A4", 0, PLAYER_FACEBOOK_ACTIVATE_MONEY, 200, 16, 0),
		new CarData("Sedan C5", 0, PLAYER_FACEBOOK_ACTIVATE_MONEY, 220, 16, 0),
		new CarData("Sedan W7", 0, PLAYER_FACEBOOK_ACTIVATE_MONEY, 230, 16, 0),
		new CarData("Marc C", 0, PLAYER_FACEBOOK_ACTIVATE_MONEY, 240, 16, 0),
		new CarData("Sci R", 0, PLAYER_FACEBOOK_ACTIVATE_MONEY, 250, 16, 0),
		new CarData("Coupe A10", 0, PLAYER_FACEBOOK_ACTIVATE_MONEY, 260, 16, 0),
		new CarData("Coupe A20", 0, PLAYER_FACEBOOK_ACTIVATE_MONEY, 270, 16, 0),
		new CarData("Mark AMG", 0, PLAYER_FACEBOOK_ACTIVATE_MONEY, 280, 16, 0),
		
		new CarData("Cougar GT", 4, 25000, 300, 16, 0),
		new CarData("Cougar SH", 7, 28000, 330, 16, 0),
		
		new CarData("Modena Sport", 10, 31000, 360, 32, 0),
		new CarData("Camarade 55", 14, 35000, 390, 32, 0),
		new CarData("Roadster TSL", 17, 45000, 420, 32, 0),
		new CarData("NM600", 20, 55000, 450, 32, 0),
		
		new CarData("Cor LS7", 22, 65000, 480, 32, 0),
		
		new CarData("Mark SLS", 24, 75000, 510, 4, 0),
		new CarData("X One 77", 27, 85000, 540, 4, 0),
		new CarData("One V12", 30, 95000, 570, 4, 0),
		
		new CarData("Supercar R8", 33, 115000, 600, 8, 0),
		new CarData("Veyton Z", 35, 145000, 630, 8, 0),
		new CarData("IF 458", 38, 175000, 660, 8, 0),
		new CarData("Lexx LF", 41, 205000, 690, 8, 0),
		
		new CarData("Supercar MP4-12", 43, 235000, 720, 1, 0),
		new CarData("Supercar GT-R", 45, 265000, 750, 1, 0),
		new CarData("Hyper PGN ZR", 48, 295000, 780, 1, 0),
		
		new CarData("Neunelfer GT3", 51, 320000, 810, 2, 0),
		new CarData("Roadster Corrida", 53, 360000, 840, 2, 0),
		new CarData("Spyder GTR8", 56, 400000, 870, 2, 0),
		new CarData("Gekko MF50", 60, 450000, 900, 2, 0)
	};

	/// <summary>
	/// Reads CARS.Length while the class is being initialized. This works only because CARS is
	/// declared above it. If this line were moved above CARS, CARS would still be null and
	/// initializing the type would throw.
	/// </summary>
	public static int CARS_TOTAL_COUNT = CARS.Length;

	public const float MAXTORQUE_ZEROPOINT = 400;	// used calculate bonus value for additional power, 
		//  AiCars have computed power = carata, so we need to figure out normatizing value  
	public const float MAXTORQUE_MINIMAL = 500;		// 500Н*м
	/// <summary>
	/// MAXTORQUE_MINIMAL and MAXTORQUE_MAXIMAL bound a span of 725, and MAXTORQUE_ZEROPOINT sits
	/// 100 below the minimum.
	/// </summary>
	public const float MAXTORQUE_MAXIMAL = 1225;	// 1225Н*м

	
	// AI Cars
	public static Dictionary<RaceMode, List<List<float>>> raceTimeLimit = new Dictionary<RaceMode, List<List<float>>> () {
		{RaceMode.Sprint, new List<List<float>>() {
				 new List<float>() {30f, 55f, 55f, 0f, 0f, 0f, 0f, 0f, 0f, 0f},
				 new List<float>() {60f, 65f, 65f, 65f, 60f, 60f, 65f, 60f, 65f, 85f},
				 new List<float>() {40f, 75f, 60f, 75f, 95f, 120f, 110f, 120f, 155f, 165f},
				 new List<float>() {60f}
			}
		},
		{RaceMode.Drift, new List<List<float>>() {
				 new List<float>() {30f, 40f, 60f, 60f, 65f, 70f, 0f, 0f, 0f, 0f},
				 new List<float>() {65f, 55f, 65f, 65f, 65f, 75f, 70f, 65f, 75f, 80f},
				 new List<float>() {45f, 80f, 60f, 70f, 90f, 100f, 90f, 115f, 160f, 165f},
				 new List<float>() {120f}
			}
		},
		{RaceMode.Time, new List<List<float>>() {
				 new List<float>() {44f, 46f, 64f, 0f, 0f, 0f, 0f, 0f, 0f, 0f},
				 new List<float>() {50f, 75f, 56f, 62f, 72f, 62f, 83f, 63f, 66f, 84f},
				 new List<float>() {48f, 70f, 60f, 84f, 86f, 106f, 104f, 114f, 144f, 148f}
			}
		}
	};
	
	/// <summary>
	/// Outer list by city, with 3, 10 and 10 rows. Each row holds 2 to 4 integers. The values run
	/// from 0 to 28, which matches the index range of AICARS's 29 entries. From the later city-1
	/// rows on, PRIZE_START_SUM (25, the same as CARS.Length) shows up in place of a literal.
	/// </summary>
	public static List<List<int[]>> AICars = new List<List<int[]>> () {
		new List<int[]> () {
			// Row 0 of city 0 has only two values, while later rows have three or four. Code that
			// reads these rows should use each row's own length rather than assume a fixed width.
			new int[] { 0, 1 },			// 3 levels
			new int[] { 2, 3, 4 },
			new int[] { 4, 5, 6 }
		},
		new List<int[]> () {
			new int[] { 4, 5, 6 },		// 10 levels
			new int[] { 7, 9, 12 },
 			new int[] { 11, 12, 13 },
			// from now on - N+prize cars
			new int[] { 11, 13, 14 },
			new int[] { 13, 14, 15 },	
			new int[] { 14, 15, 16 },        
			new int[] { 15, 16, 17 },		
			new int[] { 16, 17, 18 },		
			new int[] { 17, 18, 20 },		
			new int[] { 18, 19, 20 }		
		},
		new List<int[]> () {
			new int[] { 18, 19, 20, 21 }, 	// 10 levels
			new int[] { 19, 20, 21, 22 },
 			new int[] { 21, 22, 23},
			new int[] { 22, 23, 24 },		// N+prize cars
			new int[] { 23, 24, PRIZE_START_SUM },
			new int[] { 24, PRIZE_START_SUM, 26},
			new int[] { PRIZE_START_SUM, 26, 27 },
			new int[] { PRIZE_START_SUM, 26, 27 },
			new int[] { 26, 27, 28 },
			new int[] { PRIZE_START_SUM, 26, 27, 28 }
		}
	};
	
	
	// Victory Conditions
	public static Dictionary<RaceMode, int> VictoryConditionsCoeff = new Dictionary<RaceMode, int> () {
		{RaceMode.Sprint, 1},
		{RaceMode.Drift, 1000},
		{RaceMode.Time, 1},
	};
	
	/// <summary>
	/// Holds only Drift and Time keys. Looking up RaceMode.Sprint with the indexer throws
	/// KeyNotFoundException, so use TryGetValue or ContainsKey where Sprint can arrive. Drift has
	/// 6, 10 and 10 city rows plus a fourth one-row list. Time has 3, 10 and 10 rows. The city row
	/// counts match NUMBER_OF_RACES_IN_THE_CITY for those modes.
	/// </summary>
	public static Dictionary<RaceMode, List<List<float[]>>> VictoryConditions = new Dictionary<RaceMode, List<List<float[]>>> () {
		{RaceMode.Drift, new List<List<float[]>> () { //[3*6][NUMBER]
				new List<float[]>() {
					// In every Drift triple the values decrease from first to last, e.g. 1, 0.5,
					// 0.25. The values are small (0.25 to 36), and VictoryConditionsCoeff gives
					// Drift a factor of 1000 against 1 for the other modes.
					new float[] {1f, 0.5f, 0.25f}, 	// 'Kajman', 	216
					new float[] {2f, 1.5f, 1f}, 	// 'Uno', 		226
					new float[] {5.5f, 4.5f, 3.5f}, // 'Mini Clubman', 258
					new float[] {6.5f, 5.5f, 4.5f}, // 'Mini Clubman', 262
					new float[] {7.5f, 6.5f, 5.5f}, // 'Mini Clubman', 273
					new float[] {8f, 7.5f, 7f} 		// 'Mini Clubman', 299
				},
				new List<float[]>() {
					new float[] {7.5f, 7f, 6.5f}, 	// 'Bestia', 		 267 GT 291 SH 336
					new float[] {7f, 6.5f, 6f}, 	// 'Frost A209', 	 296 GT 288 SH 322 
					new float[] {8f, 7.5f, 7f}, 	// 'Mini Clubman', 	 309
					new float[] {10f, 9.5f, 9f}, 	// 'Frost A209', 	 322
					new float[] {12f, 11.5f, 11f}, 	// 'Bestia', 		 328
					new float[] {12f, 11f, 10f}, 	// 'Frost A209', 	 330 324
					new float[] {13f, 12f, 11f}, 	// 'Zweir', 		 347 333
					new float[] {11f, 10f, 9f}, 	// 'TC55', 			 366 351 335
					new float[] {16f, 14.5f, 13f}, 	// 'Zweir', 		 380
					new float[] {15f, 14f, 13f} 	// 'Thunder A1', 	 399
				},
				new List<float[]>() {
					new float[] {8f, 7.5f, 7f}, 	// Thunder A1 	438  SLS 433  Bestia 399 
					new float[] {12f, 11f, 10f}, 	// Thunder A1 	483  SLS 469  Bestia 416
					new float[] {10f, 9f, 8f}, 		// Thunder A1 	452  SLS 448
					new float[] {14f, 13f, 12f}, 	// Amer Muscle  489  SLS 479
					new float[] {15f, 14f, 13f}, 	// Muscle Late  528  SLS 510
					new float[] {20f, 18f, 16f},	// One 536 F430 522
					new float[] {17f, 15.5f, 14f}, 	// Muscle Late  532 SLS 518
					new float[] {25f, 23f, 20f}, 	// Muscle old    
					new float[] {29f, 27f, 25f}, 
					new float[] {36f, 33f, 30f} 	// Amer Muscle   
				},
				new List<float[]>() { // Time(sec) Gold Silver Bronze
					new float[] {2f, 0f, 0f}	
				}
			}
		},
		{RaceMode.Time, new List<List<float[]>> () {
				new List<float[]>() {
					// In every Time triple the values increase from first to last, e.g. 40, 42,
					// 44, so here the first entry is the smallest value. That is the reverse of
					// the Drift rows.
					new float[] {40f, 42f, 44f}, // Light picap 5 
					new float[] {42f, 44f, 46f}, // 'Uno', 		226	    
					new float[] {60f, 62f, 64f} // 'Old Picap', no photo 29518
				},
				new List<float[]>() {
					new float[] {46f, 48f, 50f},	// Light picap 5 	36000
					new float[] {70f, 73f, 76f},  	// Zweir 0T695		50000
					new float[] {50f, 53f, 56f},  	// Zhiga M50		36000
					new float[] {55f, 58f, 61f},  	// Sport Sedan 301	40000
					new float[] {68f, 70f, 72f},  	// Bestia A120		45000
					new float[] {58f, 60f, 62f},  	// TC55				40000
					new float[] {77f, 80f, 83f},  	// Roadster TSL		54000
					new float[] {58f, 60f, 63f},  	// TC55			 	40000
					new float[] {62f, 65f, 68f},  	// Old Racer		41000	
					new float[] {80f, 84f, 86f}  	// Amer muscle a81  57000
				},
				new List<float[]>() {				 
					new float[] {42f, 45f, 48f}, 	// Thunder A1 	38500 
					new float[] {64f, 67f, 70f}, 	// Old Picap	30000
					new float[] {56f, 58f, 60f}, 	// Bestia A100  46000
					new float[] {80f, 83f, 86f}, 	// Thunder A2  	75000   
					new float[] {80f, 83f, 86f}, 	// Thunder A2  	75000   
					new float[] {102f, 105f, 108f}, // Wild Rover 	80000
					new float[] {100f, 103f, 106f}, // Old Muscle   59000	
					new float[] {110f, 113f, 116f}, // Old Muscle   74000
					new float[] {140f, 145f, 150f}, // Amer Chroma 	65000 
					new float[] {145f, 150f, 155f} 	// Amer Muscle	75000
				}
			}
		}
	};
	
	// Фоновые данные о гонках - части условий
	public static Dictionary<RaceMode, List<List<RaceObjectives>>> RacesObjectives = new Dictionary<RaceMode, List<List<RaceObjectives>>> () {
		{RaceMode.Sprint, new List<List<RaceObjectives>>() { 
			new List<RaceObjectives>() {
				// Each entry is built by chaining AddObjective and AddReward on a new
				// RaceObjectives. The finished object goes into the list, so both methods must
				// return the RaceObjectives. Every non-null entry in this table ends with a reward
				// of 1 Stars, which the star-count helpers pick up. Sprint city 0 has 3 races, but
				// its row has 10 slots. Slots 2 to 9 are null and add no stars.
				new RaceObjectives().AddObjective(ObjectiveType.TimeAttack, 9.3f).AddObjective(ObjectiveType.NoCollisions).AddReward(15000, RewardType.Cash).AddReward(1, RewardType.Stars),
				new RaceObjectives().AddObjective(ObjectiveType.MaxSpeed, 280).AddReward(PLAYER_START_MONEY, RewardType.Cash).AddReward(1, RewardType.Stars),
				null,
				null,
				null,
				null,
				null,
				null,
				null,
				null,
			},
			new List<RaceObjectives>() {
				new RaceObjectives().AddObjective(ObjectiveType.SingleDrift, 2500).AddObjective(ObjectiveType.TimeAttack, 41).AddReward(4000, RewardType.Cash).AddReward(1, RewardType.Stars),
				new RaceObjectives().AddObjective(ObjectiveType.FlyTime, 1.5f).AddObjective(ObjectiveType.SingleDrift, 2500).AddReward(PLAYER_FACEBOOK_ACTIVATE_MONEY, RewardType.Cash).AddReward(1, RewardType.Stars),
				new RaceObjectives().AddObjective(ObjectiveType.FlyTime, 1.5f).AddObjective(ObjectiveType.DriftPoints, 12000).AddReward(PLAYER_FACEBOOK_ACTIVATE_MONEY, RewardType.Cash).AddReward(1, RewardType.Stars),
				null,
				new RaceObjectives().AddObjective(ObjectiveType.FlyTime, 1.5f).AddObjective(ObjectiveType.DriftPoints, 10000).AddReward(9000, RewardType.Cash).AddReward(1, RewardType.Stars),
				new RaceObjectives().AddObjective(ObjectiveType.FlyTime, 1.25f).AddObjective(ObjectiveType.NoCollisions).AddReward(PLAYER_FACEBOOK_ACTIVATE_MONEY, RewardType.Cash).AddReward(1, RewardType.Stars),
				new RaceObjectives().AddObjective(ObjectiveType.SingleDrift, 3000).AddReward(PLAYER_FACEBOOK_ACTIVATE_MONEY, RewardType.Cash).AddReward(1, RewardType.Stars),
				new RaceObjectives().AddObjective(ObjectiveType.NoCollisions).AddObjective(ObjectiveType.DriftPoints, 15000).AddReward(12000, RewardType.Cash).AddReward(1, RewardType.Stars),
				new RaceObjectives().AddObjective(ObjectiveType.FlyTime, 2.3f).AddReward(4000, RewardType.Cash).AddReward(1, RewardType.Stars),
				new RaceObjectives().AddObjective(ObjectiveType.DriftPoints, 10000).AddReward(4000, RewardType.Cash).AddReward(1, RewardType.Stars),
			},
			new List<RaceObjectives>() {
				new RaceObjectives().AddObjective(ObjectiveType.FlyTime, 1.25f).AddObjective(ObjectiveType.SingleDrift, 3000).AddReward(PLAYER_FACEBOOK_ACTIVATE_MONEY, RewardType.Cash).AddReward(1, RewardType.Stars),
				new RaceObjectives().AddObjective(ObjectiveType.FlyTime, 1.5f).AddObjective(ObjectiveType.MaxSpeed, 390).AddObjective(ObjectiveType.SingleDrift, 4000).AddReward(17000, RewardType.Cash).AddReward(1, RewardType.Stars),
				new RaceObjectives().AddObjective(ObjectiveType.FlyTime, 3.7f).AddReward(PLAYER_FACEBOOK_ACTIVATE_MONEY, RewardType.Cash).AddReward(1, RewardType.Stars),
				new RaceObjectives().AddObjective(ObjectiveType.FlyTime, 1f).AddObjective(ObjectiveType.SingleDrift, 4000).AddReward(15000, RewardType.Cash).AddReward(1, RewardType.Stars),
				new RaceObjectives().AddObjective(ObjectiveType.DriftPoints, 15000).AddReward(6000, RewardType.Cash).AddReward(1, RewardType.Stars),
				new RaceObjectives().AddObjective(ObjectiveType.MaxSpeed, 370).AddObjective(ObjectiveType.SingleDrift, 4000).AddObjective(ObjectiveType.TimeAttack, 108).AddReward(15000, RewardType.Cash).AddReward(1, RewardType.Stars),
				new RaceObjectives().AddObjective(ObjectiveType.SingleDrift, 6000).AddReward(17000, RewardType.Cash).AddReward(1, RewardType.Stars),
				new RaceObjectives().AddObjective(ObjectiveType.DriftPoints, 30000).AddObjective(ObjectiveType.TimeAttack, 110).AddReward(18000, RewardType.Cash).AddReward(1, RewardType.Stars),
				new RaceObjectives().AddObjective(ObjectiveType.SingleDrift, 8000).AddReward(20000, RewardType.Cash).AddReward(1, RewardType.Stars),
				new RaceObjectives().AddObjective(ObjectiveType.DriftPoints, 25000).AddReward(PLAYER_FACEBOOK_ACTIVATE_MONEY, RewardType.Cash).AddReward(1, RewardType.Stars),
			}
		}},
		{RaceMode.Drift, new List<List<RaceObjectives>>() {
			new List<RaceObjectives>() {
				// Drift city 0 has 6 races and 10 slots. Slots 0, 2, 3 and 5 hold objectives and
				// the rest are null, so this row adds 4 bonus stars.
				new RaceObjectives().AddObjective(ObjectiveType.TimeAttack, 13.2f).AddObjective(ObjectiveType.DriftPoints, 3000).AddReward(PLAYER_FACEBOOK_ACTIVATE_MONEY, RewardType.Cash).AddReward(1, RewardType.Stars),
				null,
				new RaceObjectives().AddObjective(ObjectiveType.MaxSpeed, 275).AddReward(3000, RewardType.Cash).AddReward(1, RewardType.Stars),
				new RaceObjectives().AddObjective(ObjectiveType.TimeAttack, 40).AddReward(3000, RewardType.Cash).AddReward(1, RewardType.Stars),
				null,
				new RaceObjectives().AddObjective(ObjectiveType.DriftPoints, 12000).AddReward(5000, RewardType.Cash).AddReward(1, RewardType.Stars),
				null,
				null,
				null,
				null
			},
			new List<RaceObjectives>() {
				new RaceObjectives().AddObjective(ObjectiveType.MaxSpeed, 275).AddObjective(ObjectiveType.NoCollisions).AddReward(PLAYER_START_MONEY, RewardType.Cash).AddReward(1, RewardType.Stars),
				new RaceObjectives().AddObjective(ObjectiveType.TimeAttack, 42).AddReward(5000, RewardType.Cash).AddReward(1, RewardType.Stars),
				new RaceObjectives().AddObjective(ObjectiveType.SingleDrift, 3000).AddReward(6000, RewardType.Cash).AddReward(1, RewardType.Stars),
				new RaceObjectives().AddObjective(ObjectiveType.TimeAttack, 55).AddObjective(ObjectiveType.NoCollisions).AddReward(PLAYER_FACEBOOK_ACTIVATE_MONEY, RewardType.Cash).AddReward(1, RewardType.Stars),
				new RaceObjectives().AddObjective(ObjectiveType.DriftPoints, 15000).AddObjective(ObjectiveType.SingleDrift, 2500).AddReward(PLAYER_FACEBOOK_ACTIVATE_MONEY, RewardType.Cash).AddReward(1, RewardType.Stars),
				null,
				new RaceObjectives().AddObjective(ObjectiveType.NoCollisions).AddReward(4000, RewardType.Cash).AddReward(1, RewardType.Stars),
				new RaceObjectives().AddObjective(ObjectiveType.SingleDrift, 2500).AddReward(5000, RewardType.Cash).AddReward(1, RewardType.Stars),
				new RaceObjectives().AddObjective(ObjectiveType.DriftPoints, 20000).AddReward(6000, RewardType.Cash).AddReward(1, RewardType.Stars),
				null
			},
			new List<RaceObjectives>() {
				null,
				new RaceObjectives().AddObjective(ObjectiveType.NoCollisions).AddObjective(ObjectiveType.SingleDrift, 3000).AddReward(7000, RewardType.Cash).AddReward(1, RewardType.Stars),
				new RaceObjectives().AddObjective(ObjectiveType.TimeAttack, 50).AddObjective(ObjectiveType.DriftPoints, 10000).AddReward(PLAYER_START_MONEY, RewardType.Cash).AddReward(1, RewardType.Stars),
				new RaceObjectives().AddObjective(ObjectiveType.SingleDrift, 3000).AddReward(PLAYER_START_MONEY, RewardType.Cash).AddReward(1, RewardType.Stars),
				new RaceObjectives().AddObjective(ObjectiveType.DriftPoints, 20000).AddReward(9000, RewardType.Cash).AddReward(1, RewardType.Stars),
				new RaceObjectives().AddObjective(ObjectiveType.NoCollisions).AddObjective(ObjectiveType.SingleDrift, 3500).AddReward(PLAYER_FACEBOOK_ACTIVATE_MONEY, RewardType.Cash).AddReward(1, RewardType.Stars),
				null,
				new RaceObjectives().AddObjective(ObjectiveType.TimeAttack, 112).AddReward(PLAYER_FACEBOOK_ACTIVATE_MONEY, RewardType.Cash).AddReward(1, RewardType.Stars),
				new RaceObjectives().AddObjective(ObjectiveType.NoCollisions).AddObjective(ObjectiveType.TimeAttack, 158).AddReward(11000, RewardType.Cash).AddReward(1, RewardType.Stars),
				new RaceObjectives().AddObjective(ObjectiveType.NoCollisions).AddObjective(ObjectiveType.SingleDrift, 5000).AddReward(14000, RewardType.Cash).AddReward(1, RewardType.Stars)
			}
		}},
		{RaceMode.Time, new List<List<RaceObjectives>>() {
			new List<RaceObjectives>() {
				// Time city 0 has 3 slots, matching its 3 races. Only the last slot holds
				// objectives, so the row adds 1 bonus star. A null slot means that race has no
				// bonus objective.
				null,
				null,
				new RaceObjectives().AddObjective(ObjectiveType.TimeAttack, 54).AddReward(4000, RewardType.Cash).AddReward(1, RewardType.Stars)
			},
			new List<RaceObjectives>() {
				null,
				new RaceObjectives().AddObjective(ObjectiveType.MaxSpeed, 300).AddObjective(ObjectiveType.NoCollisions).AddReward(4000, RewardType.Cash).AddReward(1, RewardType.Stars),
				new RaceObjectives().AddObjective(ObjectiveType.SingleDrift, 2500).AddReward(4000, RewardType.Cash).AddReward(1, RewardType.Stars),
				new RaceObjectives().AddObjective(ObjectiveType.NoCollisions).AddReward(4500, RewardType.Cash).AddReward(1, RewardType.Stars),
				new RaceObjectives().AddObjective(ObjectiveType.NoCollisions).AddObjective(ObjectiveType.DriftPoints, 10000).AddReward(4000, RewardType.Cash).AddReward(1, RewardType.Stars),
				null,
				new RaceObjectives().AddObjective(ObjectiveType.NoCollisions).AddReward(4000, RewardType.Cash).AddReward(1, RewardType.Stars),
				new RaceObjectives().AddObjective(ObjectiveType.NoCollisions).AddObjective(ObjectiveType.DriftPoints, 7000).AddReward(5000, RewardType.Cash).AddReward(1, RewardType.Stars),
				null,
				new RaceObjectives().AddObjective(ObjectiveType.NoCollisions).AddReward(5000, RewardType.Cash).AddReward(1, RewardType.Stars)
			},
			new List<RaceObjectives>() {
				new RaceObjectives().AddObjective(ObjectiveType.DriftPoints, 7000).AddReward(5000, RewardType.Cash).AddReward(1, RewardType.Stars),
				null,
				new RaceObjectives().AddObjective(ObjectiveType.SingleDrift, 2500).AddReward(6000, RewardType.Cash).AddReward(1, RewardType.Stars),
				new RaceObjectives().AddObjective(ObjectiveType.NoCollisions).AddReward(6000, RewardType.Cash).AddReward(1, RewardType.Stars),
				null,
				new RaceObjectives().AddObjective(ObjectiveType.NoCollisions).AddObjective(ObjectiveType.SingleDrift, 2500).AddReward(PLAYER_START_MONEY, RewardType.Cash).AddReward(1, RewardType.Stars),
				null,
				new RaceObjectives().AddObjective(ObjectiveType.NoCollisions).AddReward(PLAYER_FACEBOOK_ACTIVATE_MONEY, RewardType.Cash).AddReward(1, RewardType.Stars),
				new RaceObjectives().AddObjective(ObjectiveType.NoCollisions).AddObjective(ObjectiveType.DriftPoints, 22000).AddReward(12000, RewardType.Cash).AddReward(1, RewardType.Stars),
				new RaceObjectives().AddObjective(ObjectiveType.DriftPoints, 28000).AddReward(14000, RewardType.Cash).AddReward(1, RewardType.Stars)
			}
		}}
	};
		
	/* Snippets for Mini-Usage */
	public static int GetNumberOfRacesInTier(int tier)
	{
		// The tier index goes straight into the array, so a value outside 0 to 2 throws
		// IndexOutOfRangeException.
		var singleTier = NUMBER_OF_RACES_IN_THE_CITY[tier];
		int summ = 0;
		// Adds up the race counts of all modes in the tier, in whatever order the dictionary
		// yields them, which doesn't affect the sum. Tier 0 gives 3 + 6 + 3 = 12, and tiers 1 and
		// 2 give 30.
		foreach (var pair in singleTier)
			summ += pair.Value;
		return summ;
	}
	
	public static int GetStarsMaxInTier(int tier)
	{
		int summ = 0;
		// First part: three stars for each race in every mode of the tier. Tier 0 gives 12 × 3 =
		// 36.
		foreach (var pair in NUMBER_OF_RACES_IN_THE_CITY[tier])
			summ += pair.Value * MAX_NUMBER_OF_EARNED_STARS_PER_RACE;
		// Enum.GetValues walks every RaceMode value. Each value needs a key in RacesObjectives
		// with at least tier + 1 city lists, or the lookup throws.
		foreach (var mode in Enum.GetValues(typeof(RaceMode)))
		{
			// Adds one star for each non-null objective set whose rewardTypes includes Stars. The
			// null check must come first, because calling rewardTypes on a null slot would throw.
			// Tier 0 adds 2 (Sprint) + 4 (Drift) + 1 (Time) = 7, so the result is 43.
			foreach (var objectives in RacesObjectives[(RaceMode)mode][tier])
				summ += (objectives != null && objectives.rewardTypes.Contains(RewardType.Stars)) ? 1 : 0;
		}
		return summ;
	}
	
	/// <summary>
	/// Same count as GetStarsMaxInTier, limited to one mode. While RaceMode has only Sprint, Drift
	/// and Time, the three per-mode results add up to the whole-tier result.
	/// </summary>
	public static int GetStarsMaxInTierMode(int tier, RaceMode mode)
	{
		// Worked example for tier 0, Drift: 6 races × 3 = 18, plus 4 non-null objective slots
		// giving stars, returns 22. Sprint gives 9 + 2 = 11 and Time gives 9 + 1 = 10, and 11 + 22
		// + 10 = 43.
		int summ = NUMBER_OF_RACES_IN_THE_CITY[tier][mode] * MAX_NUMBER_OF_EARNED_STARS_PER_RACE;
		foreach (var objectives in RacesObjectives[mode][tier])
			summ += (objectives != null && objectives.rewardTypes.Contains(RewardType.Stars)) ? 1 : 0;
		return summ;
	}
	
	/// <summary>
	/// Linear search of CARS only, not AICARS.
	/// </summary>
	public static int getCarIndex(string carName) {
		for(int i=0; i<CC.CARS.Length; i++) {
			// String == is an exact, case-sensitive comparison. If two titles are the same, the
			// first index wins. A null carName matches no title and falls through to -1.
			if(CC.CARS[i].title == carName) return i;
		}
		// -1 means no car in CARS has this title. Callers must check for it before using the
		// result as an index.
		return -1;
	}
	
	/// <summary>
	/// Maps a name to a tier index by looking for the digit strings "1", "2" and "3" in that order
	/// and returning the index of the first one found. For example, "City2" gives 1, and a name
	/// with no such digit gives -1.
	/// </summary>
	public static int getTierIndex(string tierName) {
		for(int i=0; i<CC.NUMBER_OF_RACES_IN_THE_CITY.Length; i++) {
			// This is a substring test, so any name containing "1" anywhere returns 0 before "2"
			// or "3" are checked. For example, "City12" returns 0. A null tierName throws
			// NullReferenceException at this call.
			if(tierName.Contains((i+1).ToString()) == true) return i;
		}
		// -1 means none of the tier numbers appear in the name.
		return -1;
	}
}
