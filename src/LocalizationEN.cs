/*
 * Supplies the English text for the game's menus, races, tutorials and prompts by overriding each
 * LocalizationBase member with a fixed string, a string array or a small list. Most members return
 * a literal. A few choose a form from their argument, such as the star plural, the race places and
 * the loading tips. Two pick at random through UnityEngine.Random, and info_race_title reads
 * UserData.currentMode and UserData.currentRace to build a race label. Many strings are composite
 * format templates with numbered {n} slots, so callers must pass string.Format at least as many
 * arguments as the highest slot plus one.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Declares no fields, so no state carries between calls. Each override depends only on its
/// arguments, UnityEngine.Random or UserData, and every array or list it returns is built fresh on
/// each call.
/// </summary>
public class LocalizationEN : LocalizationBase {
	/// <summary>
	/// The constructor does no setup; each string is produced on demand by the overrides below.
	/// </summary>
	public LocalizationEN() {
	}
	
	
	public override string main_menu_dealer() {
		return "CAR DEALER";
	}
	
	public override string main_menu_garage() {
		return "GARAGE";
	}
	
	public override string main_menu_upgrade() {
		return "UPGRADE";
	}
		
	public override string main_menu_next() {
		return "PLAY";
	}
	
	public override string facebook_activate() {
		return "Login and get";
	}
	
	public override string facebook_login() {
		return "Login";
	}
	
		            /*DEALER MENU*/
	
	public override string upgrade_engine() {
		return "Engine";
	}
	
	public override string upgrade_intake() {
		return "Intake";
	}
	
	public override string upgrade_handling() {
		return "Handling";
	}
	
	public override string upgrade_tires() {
		return "Tires";
	}
	
	public override string upgrade_weight() {
		return "Weight";
	}
	
	public override string upgrade_gearbox() {
		return "Gearbox";
	}
		
	public override string top_panel_back() {
		return "BACK";
	}
				
	public override string donate_get_money_for_free() {
		// The two \n breaks split the label into three lines: "GET MONEY", "for" and "FREE".
		return "GET MONEY\nfor\nFREE";
	}
					
	public override string donate_free() {
		return "free";
	}
	
	public override string donate_bonus() {
		return "bonus";
	}
						
	
					/*MISC*/
	public override string misc_menu() {
		return "MENU";
	}
					
	public override string misc_ok() {
		return "OK";
	}
						
	public override string misc_speed() {
		return "Km/h";
	}
					
	public override string misc_rate() {
		return "Rate";
	}
						
	public override string misc_buy() {
		return "Buy";
	}
						
	public override string misc_yes() {
		return "Yes";
	}
						
	public override string misc_cancel() {
		return "Cancel";
	}
						
	public override string misc_car_rating() {
		return "C.R.";
	}
						
						
						
	public override string misc_congratulations() {
		return "Congratulations!";
	}
						
	public override string misc_attention() {
		return "Attention!";
	}
						
	public override string misc_drift_points() {
		return "Dript Points!";
	}
						
	public override string misc_welcome() {
		return "Welcome!";
	}

	public override string misc_fly() {
		// Ends with a space, so a value appended directly reads naturally: "Fly Time: " + 2.5
		// gives "Fly Time: 2.5".
		return "Fly Time: ";
	}

	public override string misc_stars(int num) {
		// Only a count of exactly 1 takes the singular. Zero, negative counts and every count
		// above 1 fall to "stars", so 0 gives "stars", 1 gives "star" and 3 gives "stars".
		if (num == 1) {
			return "star";
		}
		else {
			return "stars";	
		}
	}
	
	
	public override string misc_not_button()
	{
		// A new two-entry list is built on every call, so adding a third hint only needs another
		// Add before the pick.
		List<string> strs = new List<string> ();
		strs.Add ("This is not a button!");
		strs.Add ("This is not a button! Press it to hide this hint.");
		// The int overload of Random.Range excludes its upper bound, so with Count = 2 the index
		// is 0 or 1 and either hint can appear.
		return strs[ (Random.Range(0, strs.Count)) ];
	}
						
						
	public override string lauhcn_cache_not_found() {
		return "Cache not found! Uninstall and try to download the game again.";
	}
						
	public override string lauhcn_error() {
		// The trailing space lets the error detail be appended straight after the colon.
		return "Error: ";
	}
						
	
	public override string options_title() {
		return "Options";
	}
						
	public override string options_sound() {
		return "Sound";
	}
						
	public override string options_music() {
		return "Music";
	}
						
	public override string options_quality() {
		return "Quality";
	}
						
	public override string options_language() {
		return "Language";
	}
						
	public override string options_vibration() {
		return "Vibration";
	}
						
	public override string options_close() {
		return "Close";
	}
						
	public override string options_auto_acceleration() {
		return "Auto Accel.";
	}
						
	public override string options_cam_control() {
		return "Camera Rotate";
	}
						
	public override string options_controls() {
		return "Controls";
	}
						
	public override string options_sensitivity() {
		return "Sensitivity";
	}
						
	public override string[] options_qualities() {
		// Returns a new three-entry array on each call. Position alone ties a label to its level,
		// so the Spanish override keeps the same Low, Medium, High order.
		return new string[] {
			"Low",
			"Medium",
			"High"
		};
	}
						
	public override string[] options_controlTypes() {
		// Like options_qualities, position is the only link between a label and its control type,
		// so both languages list them in the same order.
		return new string[] {
			"Accelerometer",
			"Joystick",
			"Screen edges"
		};
	}
						
	                       /*DEALER MENU*/
	public override string dealer_buy(){
		return "BUY";
	}
						
	/*INGAME TEXT */
	public override string text_drift() {
		return "Drift";
	}
						
	public override string text_time() {
		return "Time";
	}
						
	public override string text_quit() {
		return "Do you really want to quit?";
	}
						
	public override string text_donate() {
		// A composite format template: string.Format fills {0} through {3} from its arguments. The
		// '$' and each '[-]' are not format syntax and pass through as literal text. A call with
		// fewer than four arguments throws a FormatException.
		return "Do you really want to buy\n{0}{1}[-]\nfor {2}${3}[-]?";
	}
						
	public override string text_buy_car() {
		// Same text and slots as text_donate, but each returns its own literal, so editing one
		// leaves the other unchanged.
		return "Do you really want to buy\n{0}{1}[-]\nfor {2}${3}[-]?";
	}
						
	public override string text_buy_upgrade() {
		// Keeps the same four slots as the buy prompts, with {2} and {3} again around the '$'
		// before the closing '[-]'.
		return "Do you really want to upgrade \n{0}{1}[-] for {2}${3}[-]?";
	}
						
	public override string text_set_current_car() {
		// {0} comes before any words, so whatever the caller passes there prefixes the whole
		// sentence.
		return "{0}Choose {1}{2}[-] as the current car?";
	}
						
	public override string text_have_enough_money_to_buy_car() {
		// Only {3} follows the '$', so the price belongs in slot 3 while slot 0 again leads the
		// line.
		return "{0}Buy {1}{2}[-] for ${3}";
	}
						
	public override string text_dont_have_enough_money_to_buy_car() {
		return "{0}You don't have enough money to buy {1}{2}[-] for ${3}";
	}
						
	public override string text_set_current_car_from_class() {
		// Uses five slots, {0} to {4}. {4} is wrapped in single quotes after a space, and two
		// '[-]' sequences follow before the rest of the sentence.
		return "{0}Choose {1}{2} {3}'{4}' [-][-] as the current car?";
	}
						
	public override string text_have_enough_money_to_buy_car_from_class() {
		// Six slots here, with the price moved to {5}; supplying only five arguments makes
		// string.Format throw.
		return "{0}Buy {1}{2} {3}'{4}' [-][-] for ${5}";
	}
						
	public override string text_dont_have_enough_money_to_buy_car_from_class() {
		return "{0}You don't have enough money to buy {1}{2} {3}'{4}' [-][-] for ${5}";
	}
						
						
	                       /*INFO SCENE*/
	public override string mode_name(RaceMode mode) {
		// Maps each RaceMode to its display name. Any value outside the three cases, such as an
		// undefined integer cast to RaceMode, returns string.Empty instead of throwing.
		switch (mode) {
			case RaceMode.Drift:
				return "Drift";
			case RaceMode.Sprint:
				return "Sprint";
			case RaceMode.Time:
				return "Time challenge";
			default:
				return string.Empty;
			}
	}
						
	public override string info_race_title(int i = -1) {
		// The label is picked by the position of UserData.currentMode within
		// Enum.GetValues(typeof(RaceMode)), which lists members sorted by their underlying values.
		// The entries of this array therefore line up with the enum's value order, not with the
		// case order in mode_name.
		string[] races = new string[] {
			"Sprint",
			"Drift",
			"Time challenge"
		};
		// With the default i = -1, the number is UserData.currentRace + 1, turning a zero-based
		// race index into a one-based label: currentRace 0 shows "1". An explicit i is printed
		// unchanged. If currentMode is not found, IndexOf returns -1 and the array access throws.
		return races [System.Array.IndexOf (System.Enum.GetValues (typeof(RaceMode)), UserData.currentMode)] + " " + ((i == -1) ? 	(UserData.currentRace + 1).ToString() : i.ToString());
	}
						
	public override string info_opponents_title() {
		return "RIVALS";
	}
						
	public override string info_objectives_title() {
		return "BONUS OBJECTIVE";
	}
						
	public override string info_requirements_title() {
		return "CONDITIONS";
	}
						
	public override string placesString(int place) {
		// place is zero-based: 0 gives "1'st place" and 2 gives "3'rd place". Any value outside
		// 0..2 throws IndexOutOfRangeException.
		string[] strs = new string[] {
						"1'st place",
						"2'nd place",
						"3'rd place"
					};
		return strs[place];
	}
						
	public override string placesInRaceString(int place) {
		// Zero-based with five entries: 0..4 map to 1'st through 5'th. A sixth position or a
		// negative index throws.
		string[] strs = new string[] {
						"1'st",
						"2'nd",
						"3'rd",
						"4'th",
						"5'th"
					};
		return strs[place];
	}
						
	public override string info_requirements_car() {
		return "Car";
	}
						
	public override string info_requirements_car_class() {
		return "Car class";
	}	
						
	/* tier */
	public override string info_tier_capital(){
		// Upper-case form of the text info_tier returns, for headings.
		return "CITY";
	}
						
	public override string info_tier() {
		return "City";
	}
						
	public override string info_tier_completed() {
		return "Completed";
	}
						
	public override string info_tier_stars_to_unlock() {
		return "Stars to unlock";
	}
						
	                       /*PAUSE SCENE*/
	public override string pause_continue() {
		return "Continue";
	}
						
	public override string pause_restart() {
		return "Restart";
	}
						
	public override string pause_options() {
		return "Options";
	}
						
	public override string pause_mainmenu() {
		return "Main menu";
	}
						
	public override string pause_string() {
		return "Pause";
	}
						
	
	                       /*GAME SCENE*/
	public override string game_drift_total() {
		return "Your drift score:";
	}
						
	public override string game_position() {
		return "Position";
	}
						
	public override string game_time_limit() {
		return "Drift time:";
	}
						
	public override string game_time_total() {
		return "Your time:";
	}
						
	
	                    /*FINISH SCENE*/
	public override string finish_title() {
		return "RACE FINISHED";
	}
						
	public override string finish_place() {
		return "Your place:";
	}
						
	public override string finish_time() {
		return "Time:";
	}
						
	public override string finish_record() {
		return "Record:";
	}
						
	public override string finish_drift() {
		return "Drift:";
	}
						
	public override string finish_objective() {
		return "Objective:";
	}
						
	public override string finish_objective_complete() {
		return "Complete";
	}
						
	public override string finish_objective_failed() {
		return "Failed";
	}
						
	public override string finish_cash() {
		return "Cash:";
	}
						
	public override string finish_new_personal_record() {
		return "New Personal Record";
	}
						
	
	public override string objective_reward() {
		return "Reward";
	}
						
	public override string objective_no_collision() {
		return "Don't scratch it!";
	}
						
	public override string objective_drift_points() {
		return "Drift score";
	}
						
	public override string objective_time_attack() {
		return "Be in time for X seconds";
	}
						
	public override string objective_single_drift() {
		return "Single drift";
	}
						
	public override string objective_max_speed() {
		return "Maximum speed";
	}
						
	public override string objective_fly_time() {
		return "Fly time";
	}
						
	public override string objective_complete() {
		// The trailing space leaves room for the objective name appended after the colon;
		// objective_failed below does the same.
		return "Completed: ";
	}
						
	public override string objective_failed() {
		return "Failed: ";
	}
						
	public override string notification_unlocked() {
		return "Unlocked";
	}
						
	public override string notification_unlocked_new_car() {
		return "You've unlocked a new car";
	}
						
	public override string notification_receive_money() {
		// {0} goes directly before the '$' and {1} directly after it, closed by the literal '[-]'.
		return "You got bonus {0}${1}[-]!!";
	}
						
	public override string notification_all_races_won() {
		// {0} is placed as the race count, and {1}{2} surround the '$' ahead of the credits.
		return "You've finished all {0} races and earned {1}${2}[-] credits! Now try to win all of them!";
	}
						
	public override string notification_all_races_won_excellent() {
		return "You've won all {0} races and earned {1}${2}[-] credits!";
	}
						
	public override string notification_offer_to_buy() {
		return "Do you want to buy it?";
	}
						
	public override List<string> note_button_no() {
		// Builds a new four-entry list on each call, so a caller that edits the returned list
		// cannot affect later calls. "No" sits at both index 0 and index 1.
		List<string> strings = new List<string>();
		strings.Add("No");
		strings.Add("No");
		strings.Add("Not now");
		strings.Add("Not again!");

		return strings;
	}
						
	public override List<string> note_button_yes() {
		// Same four-entry shape as note_button_no, with "Buy" at both index 1 and index 2.
		List<string> strings = new List<string>();
		strings.Add("Yes");
		strings.Add("Buy");
		strings.Add("Buy");
		strings.Add("Sure!");

		return strings;
	}
						
	public override string loading_main_text(int n = -1) {
		// Nine tips, with the first-load notice at index 0.
		string[] arr = new string[] {
						"First load can take a while...",
						"Try to avoid opponents to keep up your speed.",
						"Be a good person!",
						"If you screwed up a chance to win a place, you still can get bonus drift money if you finish the race!",
						"Upgrade your car to get better results",
						"Engine and intake upgrades increase maximum speed",
						"If you want to drift easily look for handling and tires upgrades",
						"Upgrade gearbox and weight to maximize acceleration of the car",
						"If you want extra money try to get more drift points"
					};

		// An explicit n selects that tip directly and must be in 0..8, or the array access throws.
		if (n != -1) {
			return arr[n];
		} else {
			// Random.Range(0, 8) yields 0..7, and the +1 shifts it to 1..8. A random pick
			// therefore never returns index 0; that tip appears only when n = 0 is passed.
			return arr[Random.Range (0, arr.Length - 1) + 1];
		}
	}
						
	public override string loading_unpacking() {
		return "Unpacking...";
	}
						
	public override string loading_loading() {
		return "Loading...";
	}
						
	public override string loading_game_progress() {
		// The trailing space lets a progress value be appended after the colon.
		return "Game progress: ";
	}
						
						/* TRAINING RACES */
	public override string training_done_first() {
		return "You've got enough drift points! Prepare to the next challenge!";
	}
						
	public override string training_fail_first() {
		// {0} is the drift-point target. The text says "more than {0}", so the number shown is the
		// one the player has to exceed.
		return "You need to score more than {0} drift points and finish in the given time to proceed. Try again!";
	}
						
	public override string training_done_second() {
		// The leading spaces and the \n inside the literal indent and separate the two paragraphs;
		// they are part of the returned text.
		return "      You have beaten your opponents! But tonight police has tracked you down.\n      Trying to escape you had an accident. Fortunately you survived. But that can't be said about your car. However, you still have some cash to continue your struggle for the title of the champion of Need For Drift.";
	}
						
	public override string training_fail_second() {
		return "You need to score more than {0} dript points and finish at 1'st to proceed. Try again!";
	}
						
	public override string training_welcome() {
		// \n\n leaves a blank line between the greeting and the challenge text, and {0} is the
		// point target.
		return "     Welcome to the world of street races Need For Drift! Complete all challenges and become a champion!\n\n      This is a drift challenge and you have to score at least {0} drift points. Good luck!!";
	}
						
	public override string training_use_brake() {
		return "     Use brake button to perform sharp turns such as next one.";
	}
						
	public override string training_drift_points() {
		return "     While drifting, you get drift points that will be exchanged to money at the end of the race. So even if you screwed up a chance to win a place, you still can get bonus drift money if you finish the race.";
	}
						
	public override string training_options() {
		return "     You can change control type and some other settings at any time. Choose the preferred settings and conquer the champion title!";
	}
						
	public override string training_objectives() {
		return "     Some races have special objectives. Upon completing them you will recieve additional star and money. If there is several conditions in the objective, you have to complete them all in one race. Also, objective can be scored only if you finish at first place!";
	}
						
	public override string training_opponents() {
		// The only slot, {0}, is the drift-point target this race asks for.
		return "     Now try to beat you opponents. This time you have to finish at 1'st place and score {0} drift points or more!";
	}
						
	public override string training_mode1() {
		return "     On this screen you can choose race mode. After you make your choice the list of races of chosen mode will appear. For starters try drift mode.";
	}
						
	public override string training_mode2() {
		return "     Now sprint mode is available. These races become available one by one as you finish them.";
	}
						
	public override string training_mode3() {
		return "     Time mode. As in drift mode, all the races are available from this moment, but you need a specific car to take part in it";
	}
						
	public override string training_buy_car() {
		return "     Choose a car to participate in races.";
	}

	public override string drift_nice()
	{
		// These eight drift_* members take no argument and return fixed praise texts; which one is
		// shown is decided wherever they are called.
		return "Nice drift!";
	}
	
	
	public override string drift_great()
	{
		return "Great drift!";
	}

	public override string drift_excellent()
	{
		return "Excellent!";
	}
	
	public override string drift_amazing()
	{
		return "AMAZING!!";
	}
	
	public override string drift_godlike()
	{
		return "GODLIKE!!";
	}
	
	public override string drift_holyshit()
	{
		return "HOLY SHIT!!!";
	}

	public override string drift_wtf()
	{
		return "EAT THIS!";
	}

	public override string drift_enough()
	{
		return "DRIFTUOSO!";
	}

	public override string bonus_upgrade_confirm()
	{
		// {0} names what is upgraded and {1} is the price after the '$'.
		return "Do you want to upgrade {0} to maximum level for ${1}?";
	}
	
	public override string bonus_action_confirm()
	{
		// Slots appear out of numeric order: {1} comes first with the custom format #,###,###,
		// which groups digits in threes (1500000 becomes "1,500,000" in a culture that uses
		// commas) and writes nothing at all for 0. Then {0} is the discount percentage, and {2}
		// and {3} the new and old prices.
		return "You now may purchase ${1:#,###,###} at a unique discount of {0}%! Price: ${2} (Old price: ${3})";
	}
	
	public override string bonustypes_bonusupgrade()
	{
		return "Bonus upgrade";
	}
	
	public override string bonustypes_action()
	{
		return "Action";
	}
	
	public override string rate_game_invite_text() {
		// {0} is the number of credits offered for rating.
		return "Rate Need For Drift and get {0} credits!";
	}
	public override string lockScene_continuePlaying_text()
	{
		// The lockScene_* members return separate sentence fragments with no surrounding spaces or
		// punctuation, so whatever joins them supplies the spacing between them.
		return "To continue playing";
	}
	public override string lockScene_getFullVersion_text()
	{
		return "get the full version of";
	}
	public override string lockScene_or_text()
	{
		return "OR";
	}
	public override string lockScene_download_text()
	{
		return "download";
	}
	public override string lockScene_onGooglePlay_text()
	{
		return "on Google Play";
	}
	public override string lockScene_playForFree_text()
	{
		return "and play for FREE";
	}

}
