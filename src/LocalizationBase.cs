/*
 * Declares every user-facing string as an abstract method, so each language is a subclass that
 * must override all of them. LocalizationNFD keeps one subclass instance and reads all text
 * through this type. Most members take no input and return either a fixed phrase or a
 * composite-format template whose numbered slots the caller fills. A few take a place, count, race
 * mode or optional number. Four return arrays or lists, and LocalizationNFD pairs two of them by
 * index.
 */
using System.Collections.Generic;

/// <summary>
/// Adding a member here makes every language subclass implement it before the project compiles, so
/// no language can lack a string.
/// </summary>
public abstract class LocalizationBase
{
	public abstract string main_menu_dealer ();
	public abstract string main_menu_garage ();
	public abstract string main_menu_upgrade ();
	public abstract string main_menu_next ();
	public abstract string facebook_activate ();
	public abstract string facebook_login ();
	public abstract string upgrade_engine ();
	public abstract string upgrade_intake ();
	public abstract string upgrade_handling ();
	public abstract string upgrade_tires ();
	public abstract string upgrade_weight ();
	public abstract string upgrade_gearbox ();
	public abstract string top_panel_back ();
	public abstract string misc_ok ();
	public abstract string misc_speed ();
	public abstract string misc_yes ();
	public abstract string misc_rate ();
	public abstract string misc_buy ();
	public abstract string misc_cancel ();
	public abstract string misc_car_rating ();
	public abstract string misc_stars( int num);
	public abstract string misc_menu ();
	public abstract string misc_congratulations ();
	public abstract string misc_attention ();
	public abstract string misc_drift_points ();
	public abstract string misc_welcome ();
	public abstract string misc_fly ();
	public abstract string misc_not_button ();
	public abstract string lauhcn_cache_not_found ();
	public abstract string lauhcn_error ();

	public abstract string donate_get_money_for_free ();
	public abstract string donate_free ();
	public abstract string donate_bonus ();
	
	//OPTIONS
	public abstract string options_title ();
	public abstract string options_sound ();
	public abstract string options_music ();
	public abstract string options_language ();
	public abstract string options_vibration ();
	public abstract string options_close ();
	public abstract string options_quality ();
	public abstract string options_auto_acceleration ();
	public abstract string options_cam_control ();
	public abstract string options_controls ();
	public abstract string options_sensitivity ();
	/// <summary>
	/// Each call returns a new array. The Korean subclass gives three quality levels from low to
	/// high, and three control types: accelerometer, joystick and screen edges.
	/// </summary>
	public abstract string[] options_qualities ();
	public abstract string[] options_controlTypes();
	
	//DEALER
	public abstract string dealer_buy ();
	
	//top panel
	public abstract string text_drift ();
	public abstract string text_time ();
	public abstract string text_quit ();
	public abstract string text_donate();
	public abstract string text_buy_car();
	public abstract string text_buy_upgrade();
	public abstract string text_set_current_car();
	public abstract string text_have_enough_money_to_buy_car();
	public abstract string text_dont_have_enough_money_to_buy_car();
	public abstract string text_set_current_car_from_class();
	public abstract string text_have_enough_money_to_buy_car_from_class();
	public abstract string text_dont_have_enough_money_to_buy_car_from_class();
	/// <summary>
	/// The Korean subclass covers Drift, Sprint and Time and returns an empty string for any other
	/// value.
	/// </summary>
	public abstract string mode_name(RaceMode mode);
	/// <summary>
	/// Default values of an abstract method come from the declared type at the call site, so calls
	/// through a LocalizationBase reference get -1 here whatever an override declares. The Korean
	/// override treats -1 as the current race and prints any other number as given.
	/// </summary>
	public abstract string info_race_title(int i = -1);
	public abstract string info_opponents_title();
	public abstract string info_objectives_title();
	public abstract string info_requirements_title();
	public abstract string info_requirements_car();
	public abstract string info_requirements_car_class();
	public abstract string info_tier();
	public abstract string info_tier_capital();
	public abstract string info_tier_completed();
	public abstract string info_tier_stars_to_unlock();
	/// <summary>
	/// place is zero-based, so 0 means first. The Korean override holds 3 podium strings and 5
	/// in-race strings, and larger values throw IndexOutOfRangeException.
	/// </summary>
	public abstract string placesString( int place);
	public abstract string placesInRaceString( int place);
	
	//PAUSE
	public abstract string pause_continue();
	public abstract string pause_restart();
	public abstract string pause_options();
	public abstract string pause_mainmenu();
	public abstract string pause_string();
	
	//GAME
	public abstract string game_drift_total();
	public abstract string game_position();
	public abstract string game_time_limit();
	public abstract string game_time_total();

	//FINISH
	public abstract string finish_title();
	public abstract string finish_place();
	public abstract string finish_time();
	public abstract string finish_record();
	public abstract string finish_drift();
	public abstract string finish_objective();
	public abstract string finish_objective_complete();
	public abstract string finish_objective_failed();
	public abstract string finish_cash();
	public abstract string finish_new_personal_record();
	public abstract string objective_reward();
	/// <summary>
	/// ObjectiveToString maps six ObjectiveType values onto the texts from objective_no_collision
	/// to objective_fly_time.
	/// </summary>
	public abstract string objective_no_collision();
	public abstract string objective_drift_points();
	public abstract string objective_time_attack();
	public abstract string objective_single_drift();
	public abstract string objective_max_speed();
	public abstract string objective_fly_time();
	public abstract string objective_complete();
	public abstract string objective_failed();

	public abstract string notification_unlocked();
	public abstract string notification_unlocked_new_car();
	public abstract string notification_receive_money();
	public abstract string notification_all_races_won();
	public abstract string notification_all_races_won_excellent();
	public abstract string notification_offer_to_buy();
	/// <summary>
	/// GetNoteButtonsText draws one index from the length of the no list and uses it in both lists.
	/// So entry k of each list forms one button pair, and the yes list must be at least as long as
	/// the no list.
	/// </summary>
	public abstract List<string> note_button_no();
	public abstract List<string> note_button_yes();

	//LOADING	
	public abstract string loading_main_text(int n = -1);
	public abstract string loading_unpacking();
	public abstract string loading_loading();
	public abstract string loading_game_progress();

	//TRAINING
	public abstract string training_done_first();
	public abstract string training_fail_first();
	public abstract string training_done_second();
	public abstract string training_fail_second();
	public abstract string training_welcome();
	public abstract string training_use_brake();
	public abstract string training_drift_points();
	public abstract string training_options();
	public abstract string training_objectives();
	public abstract string training_opponents();
	public abstract string training_mode1();
	public abstract string training_mode2();
	public abstract string training_mode3();
	public abstract string training_buy_car();

	//DRIFT MESSAGES
	public abstract string drift_nice();
	public abstract string drift_great();
	public abstract string drift_excellent();
	public abstract string drift_amazing();
	public abstract string drift_godlike();
	public abstract string drift_holyshit();
	public abstract string drift_wtf();
	public abstract string drift_enough();
	
	//bonus action
	public abstract string bonus_upgrade_confirm();
	public abstract string bonus_action_confirm();
	public abstract string bonustypes_bonusupgrade();
	public abstract string bonustypes_action();
	public abstract string rate_game_invite_text();

	//LOCK SCREEN
	public abstract string lockScene_continuePlaying_text();
	public abstract string lockScene_getFullVersion_text();
	public abstract string lockScene_or_text();
	public abstract string lockScene_download_text();
	public abstract string lockScene_onGooglePlay_text();
	public abstract string lockScene_playForFree_text();
}
