using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// The save game. Its state is static, so menus and races reach it without the object; Awake
/// (re)loads all of it from PlayerPrefs. Money and stars are read from PlayerPrefs on every use,
/// because the shop (Bank_UniBill) writes "PlayerMoney" and "PlayerStars" directly.
/// </summary>
public class UserData : MonoBehaviour {

	/// <summary>
	/// Values of RateStatus: Bonus moves None to Invite once every first-city sprint race has a
	/// star; the rate button saves RateLater.
	/// </summary>
	public enum RateStatuses {
		None,
		Invite,
		RateLater
	}

	private const string regkey_PlayerMoney = "PlayerMoney";
	private const string regkey_PlayerStars = "PlayerStars";
	private const string regkey_OwnedCars = "OwnedCars";
	private const string regkey_UnlockedCars = "UnlockedCars";
	private const string regkey_UnlockedCities = "UnlockedCities";
	private const string regkey_CurrentCarIndex = "CurrentCarIndex";
	private const string regkey_CurrentCarGarageIndex = "CurrentCarGarageIndex";
	private const string regkey_CurrentTier = "CurrentTier";
	private const string regkey_CurrentMode = "CurrentMode";
	private const string regkey_CurrentRace = "CurrentRace";
	private const string regkey_RacesInfo = "RacesInfo";
	private const string regkey_Upgrades = "Upgrades";
	private const string regkey_CompletedActions = "CompletedActions";
	private const string regkey_ShowedWindows = "ShowedWindows";
	private const string regkey_TutorialStatus = "TutorialStatus";
	private const string regkey_RateStatus = "RateStatus";
	private const string regkey_TapjoyPoints = "TapjoyPoints";

	public static UserData instance = null;

	/// <summary>
	/// 0..2; GameManager sets 3 for the tutorial track, which is never saved.
	/// </summary>
	public static int currentTier = CC.DEFAULT_CITY_INDEX;
	public static RaceMode currentMode = RaceMode.Sprint;
	public static int currentRace = 0;

	/// <summary>
	/// Global index into CC.CARS. The shop index is the current car's position among the cars not
	/// owned (-1 when it is owned); the garage index is the position among the owned cars of the
	/// last owned car chosen, which Dealer.CarIndexBack returns to.
	/// </summary>
	public static int currentCarIndex = 0;
	public static int currentCarShopIndex = 0;
	public static int currentCarGarageIndex = 0;

	/// <summary>
	/// By global car index. A new player owns no car: the tutorial has the first one bought.
	/// </summary>
	public static bool[] ownedCars = new bool[CC.CARS.Length];
	public static bool[] unlockedCars = new bool[CC.CARS.Length];
	public static bool[] unlockedCities = new bool[] { true, false, false };

	/// <summary>
	/// Owned and not-owned cars in CC.CARS order, rebuilt from ownedCars by ReadOwnedCarsData.
	/// </summary>
	public static List<CarData> ownedCarsData = new List<CarData>();
	public static List<CarData> shopCarsData = new List<CarData>(CC.CARS);

	/// <summary>
	/// [tier][mode][race] for the three cities.
	/// </summary>
	public static List<Dictionary<RaceMode, List<RaceLocalInfo>>> racesLocalInfo = CreateRacesLocalInfo();

	public static int tapjoyPoints = 0;
	public static Lang language = Lang.English;

	/// <summary>
	/// The same objects as CC.CARS, so ratings written there show here.
	/// </summary>
	public static CarData[] carsData {
		get { return CC.CARS; }
	}

	public static CarData currentCarData {
		get { return CC.CARS[currentCarIndex]; }
	}

	/// <summary>
	/// Reading does not create the key: MainLoader takes an existing "PlayerMoney" as a finished
	/// tutorial.
	/// </summary>
	public static int playerMoney {
		get { return PlayerPrefs.GetInt(regkey_PlayerMoney, CC.PLAYER_START_MONEY); }
	}

	public static int playerStars {
		get { return PlayerPrefs.GetInt(regkey_PlayerStars, 0); }
		set {
			PlayerPrefs.SetInt(regkey_PlayerStars, value);
			PlayerPrefs.Save();
		}
	}

	/// <summary>
	/// A RateStatuses value as int.
	/// </summary>
	public static int RateStatus {
		get { return PlayerPrefs.GetInt(regkey_RateStatus, (int)RateStatuses.None); }
	}

	void Awake() {
		instance = this;
		// Kept across scenes like Music and Sound, so GameManager.CheckComponents creates it once.
		DontDestroyOnLoad(gameObject);
		LoadPrefs();
	}

	public static void AddPlayerMoney(int m) {
		PlayerPrefs.SetInt(regkey_PlayerMoney, playerMoney + m);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Saves everything but money and stars, which are always saved: race results, current race and
	/// car, owned and unlocked cars and cities, Tapjoy points.
	/// </summary>
	public static void SavePrefs() {
		PlayerPrefs.SetString(regkey_RacesInfo, RacesInfoToString());
		if (currentTier >= 0 && currentTier < CC.MAX_NUMBER_OF_CITIES) {
			PlayerPrefs.SetInt(regkey_CurrentTier, currentTier);
			PlayerPrefs.SetInt(regkey_CurrentMode, (int)currentMode);
			PlayerPrefs.SetInt(regkey_CurrentRace, currentRace);
		}
		PlayerPrefs.SetInt(regkey_CurrentCarIndex, currentCarIndex);
		PlayerPrefs.SetInt(regkey_CurrentCarGarageIndex, currentCarGarageIndex);
		PlayerPrefs.SetString(regkey_OwnedCars, FlagsToString(ownedCars));
		PlayerPrefs.SetString(regkey_UnlockedCars, FlagsToString(unlockedCars));
		PlayerPrefs.SetString(regkey_UnlockedCities, FlagsToString(unlockedCities));
		PlayerPrefs.SetInt(regkey_TapjoyPoints, tapjoyPoints);
		PlayerPrefs.Save();
	}

	static void LoadPrefs() {
		ownedCars = ReadFlags(regkey_OwnedCars, CC.CARS.Length);
		unlockedCars = ReadFlags(regkey_UnlockedCars, CC.CARS.Length);
		// Cars that need no stars are never announced: a new player has them already.
		for (int i = 0; i < CC.CARS.Length; i++)
			unlockedCars[i] |= CC.CARS[i].starsToUnlock == 0;
		unlockedCities = ReadFlags(regkey_UnlockedCities, CC.MAX_NUMBER_OF_CITIES);
		unlockedCities[0] = true;

		racesLocalInfo = CreateRacesLocalInfo();
		ReadRacesInfo(PlayerPrefs.GetString(regkey_RacesInfo, string.Empty));

		// A tier outside 0..2 (the tutorial track) never reaches the race map.
		currentTier = PlayerPrefs.GetInt(regkey_CurrentTier, CC.DEFAULT_CITY_INDEX);
		if (currentTier < 0 || currentTier >= CC.MAX_NUMBER_OF_CITIES)
			currentTier = CC.DEFAULT_CITY_INDEX;
		currentMode = (RaceMode)PlayerPrefs.GetInt(regkey_CurrentMode, (int)RaceMode.Sprint);
		if (!Enum.IsDefined(typeof(RaceMode), currentMode))
			currentMode = RaceMode.Sprint;
		currentRace = PlayerPrefs.GetInt(regkey_CurrentRace, 0);
		if (currentRace < 0 || currentRace >= CC.NUMBER_OF_RACES_IN_THE_CITY[currentTier][currentMode])
			currentRace = 0;

		currentCarIndex = PlayerPrefs.GetInt(regkey_CurrentCarIndex, 0);
		if (currentCarIndex < 0 || currentCarIndex >= CC.CARS.Length)
			currentCarIndex = 0;
		currentCarGarageIndex = PlayerPrefs.GetInt(regkey_CurrentCarGarageIndex, 0);
		ReadOwnedCarsData();
		// A car saved while only shown at the dealer gives way to the last owned car chosen.
		if (!ownedCars[currentCarIndex] && ownedCarsData.Count > 0) {
			if (currentCarGarageIndex < 0 || currentCarGarageIndex >= ownedCarsData.Count)
				currentCarGarageIndex = 0;
			setCurrentCar(getGlobalIndexFromGarage(currentCarGarageIndex));
		}

		tapjoyPoints = PlayerPrefs.GetInt(regkey_TapjoyPoints, 0);

		// Written by LocalizationNFD.SetLocalization; English until a language is chosen.
		string lang = PlayerPrefs.GetString(LoadScene.regkey_Language, string.Empty);
		if (Enum.IsDefined(typeof(Lang), lang))
			language = (Lang)Enum.Parse(typeof(Lang), lang);
	}

	#region Cars

	public static void SaveIndexes() {
		PlayerPrefs.SetInt(regkey_CurrentCarIndex, currentCarIndex);
		PlayerPrefs.SetInt(regkey_CurrentCarGarageIndex, currentCarGarageIndex);
		PlayerPrefs.Save();
	}

	public static void SaveOwnedCarsData() {
		PlayerPrefs.SetString(regkey_OwnedCars, FlagsToString(ownedCars));
		PlayerPrefs.Save();
	}

	public static void SaveUnlockedCarsData() {
		PlayerPrefs.SetString(regkey_UnlockedCars, FlagsToString(unlockedCars));
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Rebuilds ownedCarsData and shopCarsData from ownedCars, and the current car's shop and
	/// garage indexes with them.
	/// </summary>
	public static void ReadOwnedCarsData() {
		ownedCarsData = new List<CarData>();
		shopCarsData = new List<CarData>();
		for (int i = 0; i < CC.CARS.Length; i++) {
			if (ownedCars[i])
				ownedCarsData.Add(CC.CARS[i]);
			else
				shopCarsData.Add(CC.CARS[i]);
		}
		currentCarShopIndex = getShopIndex(currentCarIndex);
		if (ownedCars[currentCarIndex])
			currentCarGarageIndex = getGarageIndexFromGlobal(currentCarIndex);
	}

	/// <summary>
	/// An index outside CC.CARS (no car to go back to) leaves the current car as it is.
	/// </summary>
	public static void setCurrentCar(int i) {
		if (i < 0 || i >= CC.CARS.Length)
			return;
		currentCarIndex = i;
		currentCarShopIndex = getShopIndex(i);
		if (ownedCars[i])
			currentCarGarageIndex = getGarageIndexFromGlobal(i);
		// The menu's showcase (the dealer's preview under carsRotator) shows the current car.
		if (Dealer.instance != null)
			Dealer.instance.ShowCar(i);
	}

	public static void setCurrentCar(string name) {
		setCurrentCar(CC.getCarIndex(name));
	}

	/// <summary>
	/// The global index of the shopIndex-th car not owned, -1 if there is none.
	/// </summary>
	public static int getGlobalIndex(int shopIndex) {
		return NthCar(shopIndex, false);
	}

	public static int getGlobalIndex(string name) {
		return CC.getCarIndex(name);
	}

	/// <summary>
	/// The position of a car among the cars not owned, -1 if it is owned or not a car.
	/// </summary>
	public static int getShopIndex(int i) {
		return PositionAmong(i, false);
	}

	/// <summary>
	/// The global index of the i-th owned car, -1 if there is none.
	/// </summary>
	public static int getGlobalIndexFromGarage(int i) {
		return NthCar(i, true);
	}

	/// <summary>
	/// The position of a car among the owned cars, -1 if it is not owned.
	/// </summary>
	public static int getGarageIndexFromGlobal(int i) {
		return PositionAmong(i, true);
	}

	// The global index of the n-th car whose owned flag is as given, -1 if there is none.
	static int NthCar(int n, bool owned) {
		int k = 0;
		for (int i = 0; i < CC.CARS.Length; i++) {
			if (ownedCars[i] != owned)
				continue;
			if (k == n)
				return i;
			k++;
		}
		return -1;
	}

	// The position of car i among the cars whose owned flag is as given, -1 if its flag differs.
	static int PositionAmong(int i, bool owned) {
		if (i < 0 || i >= CC.CARS.Length || ownedCars[i] != owned)
			return -1;
		int k = 0;
		for (int j = 0; j < i; j++) {
			if (ownedCars[j] == owned)
				k++;
		}
		return k;
	}

	public static bool HasCar(string name) {
		int i = CC.getCarIndex(name);
		return i >= 0 && ownedCars[i];
	}

	public static bool IsEnoughStarsToBuyCar(int i) {
		return playerStars >= CC.CARS[i].starsToUnlock;
	}

	public static bool IsEnoughMoneyToBuyCar(int i) {
		return playerMoney >= CC.CARS[i].price;
	}

	public static bool IsEnoughResourcesToBuyCar(int i) {
		return IsEnoughStarsToBuyCar(i) && IsEnoughMoneyToBuyCar(i);
	}

	#endregion

	#region Cities and races

	public static void SaveUnlockedCitiesData() {
		PlayerPrefs.SetString(regkey_UnlockedCities, FlagsToString(unlockedCities));
		PlayerPrefs.Save();
	}

	/// <summary>
	/// A city is open once unlocked or once the player has its stars (CC.STARS_TO_OPEN_CITY).
	/// </summary>
	public static bool TierIsAllowed(int tier) {
		if (tier < 0 || tier >= unlockedCities.Length)
			return false;
		return unlockedCities[tier] || playerStars >= CC.STARS_TO_OPEN_CITY[tier];
	}

	/// <summary>
	/// Sprint races open one by one: race 0, or a race whose previous sprint race in the city has
	/// been finished.
	/// </summary>
	public static bool RaceIsInSequence(int tier, int race) {
		if (race <= 0)
			return true;
		if (tier < 0 || tier >= racesLocalInfo.Count)
			return false;
		List<RaceLocalInfo> sprint = racesLocalInfo[tier][RaceMode.Sprint];
		if (race > sprint.Count)
			return false;
		return sprint[race - 1].place > 0;
	}

	/// <summary>
	/// The stored record itself: callers change it and then call SavePrefs. The tutorial track
	/// (tier 3) and races outside the table get a blank record that is not kept, with no prize and
	/// no objective.
	/// </summary>
	public static RaceLocalInfo GetRaceLocalInfo(int tier, RaceMode mode, int race) {
		if (tier >= 0 && tier < racesLocalInfo.Count && racesLocalInfo[tier].ContainsKey(mode)
			&& race >= 0 && race < racesLocalInfo[tier][mode].Count)
			return racesLocalInfo[tier][mode][race];

		RaceLocalInfo blank = new RaceLocalInfo();
		blank.prize = new int[3];
		return blank;
	}

	public static int GetStarsEarnedNumInCityMode(int tier, RaceMode mode) {
		if (tier < 0 || tier >= racesLocalInfo.Count)
			return 0;
		int summ = 0;
		foreach (RaceLocalInfo info in racesLocalInfo[tier][mode])
			summ += info.stars;
		return summ;
	}

	public static int GetStarsEarnedNumInTier(int tier) {
		int summ = 0;
		foreach (RaceMode mode in Enum.GetValues(typeof(RaceMode)))
			summ += GetStarsEarnedNumInCityMode(tier, mode);
		return summ;
	}

	public static int GetStarsEarnedNumInGame() {
		int summ = 0;
		for (int tier = 0; tier < racesLocalInfo.Count; tier++)
			summ += GetStarsEarnedNumInTier(tier);
		return summ;
	}

	static List<Dictionary<RaceMode, List<RaceLocalInfo>>> CreateRacesLocalInfo() {
		List<Dictionary<RaceMode, List<RaceLocalInfo>>> tiers = new List<Dictionary<RaceMode, List<RaceLocalInfo>>>();
		for (int tier = 0; tier < CC.MAX_NUMBER_OF_CITIES; tier++) {
			Dictionary<RaceMode, List<RaceLocalInfo>> modes = new Dictionary<RaceMode, List<RaceLocalInfo>>();
			foreach (RaceMode mode in Enum.GetValues(typeof(RaceMode))) {
				List<RaceLocalInfo> races = new List<RaceLocalInfo>();
				List<RaceObjectives> objectives = CC.RacesObjectives[mode][tier];
				for (int race = 0; race < CC.NUMBER_OF_RACES_IN_THE_CITY[tier][mode]; race++) {
					RaceLocalInfo info = new RaceLocalInfo();
					info.prize = GetPrizes(tier, race);
					info.objective = race < objectives.Count ? objectives[race] : null;
					races.Add(info);
				}
				modes.Add(mode, races);
			}
			tiers.Add(modes);
		}
		return tiers;
	}

	/// <summary>
	/// Prize money for places 1..3, growing with the city and the race: first place
	/// (PRIZE_START_SUM + PRIZE_START_DELTA * tier) * 100 plus a tenth of that per race, second
	/// place a half and third a quarter of it. Tier 0 race 0 pays 2500 / 1250 / 625, tier 1 race 0
	/// pays 25000 first.
	/// </summary>
	static int[] GetPrizes(int tier, int race) {
		int first = (CC.PRIZE_START_SUM + CC.PRIZE_START_DELTA * tier) * 100;
		first += first * race / 10;
		return new int[] { first, first / 2, first / 4 };
	}

	/// <summary>
	/// One record per race with results, "tier|mode|race|place|stars|timeRecord|driftRecord",
	/// records joined by ';'.
	/// </summary>
	static string RacesInfoToString() {
		List<string> records = new List<string>();
		for (int tier = 0; tier < racesLocalInfo.Count; tier++) {
			foreach (KeyValuePair<RaceMode, List<RaceLocalInfo>> pair in racesLocalInfo[tier]) {
				for (int race = 0; race < pair.Value.Count; race++) {
					RaceLocalInfo info = pair.Value[race];
					if (info.place == 0 && info.stars == 0 && info.timeRecord == 0 && info.driftRecord == 0)
						continue;
					records.Add(string.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}", tier, (int)pair.Key, race,
						info.place, info.stars, info.timeRecord, info.driftRecord));
				}
			}
		}
		return string.Join(";", records.ToArray());
	}

	static void ReadRacesInfo(string str) {
		if (str.Length == 0)
			return;
		foreach (string record in str.Split(';')) {
			string[] parts = record.Split('|');
			if (parts.Length != 7)
				continue;
			int[] v = new int[7];
			bool valid = true;
			for (int i = 0; i < 7; i++)
				valid = valid && int.TryParse(parts[i], out v[i]);
			if (!valid || v[0] < 0 || v[0] >= racesLocalInfo.Count || !Enum.IsDefined(typeof(RaceMode), v[1]))
				continue;
			List<RaceLocalInfo> races = racesLocalInfo[v[0]][(RaceMode)v[1]];
			if (v[2] < 0 || v[2] >= races.Count)
				continue;
			races[v[2]].place = v[3];
			races[v[2]].stars = v[4];
			races[v[2]].timeRecord = v[5];
			races[v[2]].driftRecord = v[6];
		}
	}

	#endregion

	#region Other saved values

	/// <summary>
	/// Upgrade's string, "" when none.
	/// </summary>
	public static string LoadUpgrades() {
		return PlayerPrefs.GetString(regkey_Upgrades, string.Empty);
	}

	public static void SaveUpgrades(string s) {
		PlayerPrefs.SetString(regkey_Upgrades, s);
		PlayerPrefs.Save();
	}

	public static void DeleteUpgrades() {
		PlayerPrefs.DeleteKey(regkey_Upgrades);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Bonus's string, "" when none.
	/// </summary>
	public static string LoadCompletedActions() {
		return PlayerPrefs.GetString(regkey_CompletedActions, string.Empty);
	}

	public static void SaveCompletedActions(string s) {
		PlayerPrefs.SetString(regkey_CompletedActions, s);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// MainMenu's bit mask of the "all races won" windows already shown.
	/// </summary>
	public static int LoadShowedWindows() {
		return PlayerPrefs.GetInt(regkey_ShowedWindows, 0);
	}

	public static void SaveShowedWindows(int s) {
		PlayerPrefs.SetInt(regkey_ShowedWindows, s);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Read back by MainLoader at the next start.
	/// </summary>
	public static void SaveTutorialStatus(int s) {
		GameManager.tutorialStatus = s;
		PlayerPrefs.SetInt(regkey_TutorialStatus, s);
		PlayerPrefs.Save();
	}

	public static void SaveRateStatus(int s) {
		PlayerPrefs.SetInt(regkey_RateStatus, s);
		PlayerPrefs.Save();
	}

	public static void SaveTapjoyPoints() {
		PlayerPrefs.SetInt(regkey_TapjoyPoints, tapjoyPoints);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Indexes of the true entries joined by '|', e.g. "0|4".
	/// </summary>
	static string FlagsToString(bool[] flags) {
		string str = string.Empty;
		for (int i = 0; i < flags.Length; i++) {
			if (!flags[i])
				continue;
			if (str.Length > 0)
				str += "|";
			str += i.ToString();
		}
		return str;
	}

	static bool[] ReadFlags(string key, int length) {
		bool[] flags = new bool[length];
		string str = PlayerPrefs.GetString(key, string.Empty);
		if (str.Length == 0)
			return flags;
		foreach (string s in str.Split('|')) {
			int i;
			if (int.TryParse(s, out i) && i >= 0 && i < length)
				flags[i] = true;
		}
		return flags;
	}

	#endregion
}
