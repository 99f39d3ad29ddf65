/*
 * German texts for the game's interface, as overrides of LocalizationBase, so callers can ask the
 * active language object for a string without knowing which language is set. Most methods return a
 * fixed literal. Templates with {n} placeholders are filled by the caller, and each [-] marker
 * ends a colour that an earlier argument opens. A few methods pick a variant with
 * UnityEngine.Random, and info_race_title builds its result from UserData. Arrays and lists are
 * created anew on every call, so a caller can change what it gets back without affecting later
 * calls.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LocalizationDE : LocalizationBase
{
	public override string main_menu_dealer()
	{
		return "SHOP";
	}
	
	public override string main_menu_garage()
	{
		return "GARAGE";
	}
	
	public override string main_menu_upgrade()
	{
		return "UPGRADE";
	}
	
	public override string main_menu_next()
	{
		return "RENNEN";
	}
	
	public override string facebook_activate()
	{
		return "Anmelden und erhalten";
	}
	
	public override string facebook_login()
	{
		return "Login";
	}
	
	public override string upgrade_engine()
	{
		return "Motor";
	}
	
	public override string upgrade_intake()
	{
		return "Auspuff";
	}
	
	public override string upgrade_handling()
	{
		return "Lenkung";
	}
	
	public override string upgrade_tires()
	{
		return "Reifen";
	}
	
	public override string upgrade_weight()
	{
		return "Gewicht";
	}
	
	public override string upgrade_gearbox()
	{
		return "Schaltgetriebe";
	}
	
	public override string top_panel_back()
	{
		return "ZURÜCK";
	}
	
	public override string donate_get_money_for_free()
	{
		return "GELD\nBEKOMMEN";
	}
	
	public override string donate_free()
	{
		return "gratis";
	}
	
	public override string donate_bonus()
	{
		return "bonus";
	}
	
	public override string misc_menu()
	{
		return "MENÜ";
	}
	
	public override string misc_ok()
	{
		return "OK";
	}
	
	/// <summary>
	/// Unit suffix placed after speed values, so speeds shown with it are in kilometres per hour.
	/// </summary>
	public override string misc_speed()
	{
		return "km/h";
	}
	
	public override string misc_rate()
	{
		return "Bewerten";
	}
	
	public override string misc_buy()
	{
		return "Kaufen";
	}
	
	public override string misc_yes()
	{
		return "Ja";
	}
	
	public override string misc_cancel()
	{
		return "Abbrechen";
	}
	
	public override string misc_car_rating()
	{
		return "C.R.";
	}
	
	public override string misc_congratulations()
	{
		return "Gratulation!";
	}
	
	public override string misc_attention()
	{
		return "Achtung";
	}
	
	public override string misc_drift_points()
	{
		return "Driftpunkte!";
	}
	
	public override string misc_welcome()
	{
		return "Herzlich willkommen!";
	}
	
	public override string misc_fly()
	{
		return "Flug: ";
	}
	
	/// <summary>
	/// Gives the same word whatever num is, including one.
	/// </summary>
	public override string misc_stars(int num)
	{
		return "sterne";
	}
	
	/// <summary>
	/// Two variants with equal odds: Random.Range with int bounds excludes the upper bound, so
	/// Range(0, 2) yields 0 or 1 and never indexes past the list.
	/// </summary>
	public override string misc_not_button()
	{
		List<string> text_list;
		text_list = new List<string>();
		
		text_list.Add("Das ist nicht die Taste!");
		text_list.Add("Das ist nicht die Taste! Drück drauf, um den Hinweis zu schließen.");
		return text_list[UnityEngine.Random.Range(0, text_list.Count)];
	}
	
	public override string lauhcn_cache_not_found()
	{
		return "Cache-Speicher des Spiels konnte nicht gefunden werden! Lösche das Spiel und versuche es erneut zu installieren.";
	}
	
	/// <summary>
	/// Ends in a space because callers put further error text straight after it, as LoadScene does
	/// with its collected error lines.
	/// </summary>
	public override string lauhcn_error()
	{
		return "Fehler! ";
	}
	
	public override string options_title()
	{
		return "Einstellungen";
	}
	
	public override string options_sound()
	{
		return "Geräusche";
	}
	
	public override string options_music()
	{
		return "Musik";
	}

	public override string options_quality()
	{
		return "Qualität";
	}
	
	public override string options_language()
	{
		return "Sprache";
	}
	
	public override string options_vibration()
	{
		return "Vibration";
	}
	
	public override string options_close()
	{
		return "Schließen";
	}
	
	public override string options_auto_acceleration()
	{
		return "Auto-Gas";
	}
	
	public override string options_cam_control()
	{
		return "Camera Rotate";
	}
	
	public override string options_controls()
	{
		return "Lenkung";
	}
	
	public override string options_sensitivity()
	{
		return "Empfindlichkeit";
	}
	
	/// <summary>
	/// Entries run from lowest to highest, index 0 to 2.
	/// </summary>
	public override string[] options_qualities()
	{
		string[] quality = {"Niedrig", "Mittel", "Hoch"};
		return quality;
	}
	
	/// <summary>
	/// Three control names in a fixed order, index 0 to 2: accelerometer, joystick and screen edge.
	/// </summary>
	public override string[] options_controlTypes()
	{
		string[] ControlType = {"Beschleunigungsmesser", "Joystick", "Rand des Bildschirms"};
		return ControlType;
	}
	
	public override string dealer_buy()
	{
		return "KAUFEN";
	}
	
	public override string text_drift()
	{
		return "Drift";
	}
	
	public override string text_time()
	{
		return "Zeit";
	}
	
	public override string text_quit()
	{
		return "Willst du das Spiel wirklich beenden?";
	}
	
	/// <summary>
	/// {0} and {2} take colour prefixes, {1} is the item and {3} the price after a literal dollar
	/// sign, and each [-] closes the colour before it. The two purchase templates below use the
	/// same text and slots.
	/// </summary>
	public override string text_donate()
	{
		return "Willst du wirklich\n{0}{1}[-]\num {2}${3}[-]\nkaufen?";
	}
	
	public override string text_buy_car()
	{
		return "Willst du wirklich\n{0}{1}[-]\num {2}${3}[-]\nkaufen?";
	}
	
	public override string text_buy_upgrade()
	{
		return "Willst du wirklich\n{0}{1}[-]\num {2}${3}[-]\nkaufen?";
	}
	
	/// <summary>
	/// The three leading arguments share a single closing [-].
	/// </summary>
	public override string text_set_current_car()
	{
		return "{0}{1}{2}[-] als aktuelles Auto auswählen?";
	}
	
	/// <summary>
	/// {0} comes before a space, {1}{2}[-] is the coloured car name, and {3} is the price after the
	/// dollar sign.
	/// </summary>
	public override string text_have_enough_money_to_buy_car()
	{
		return "{0} {1}{2}[-] um ${3}  kaufen";
	}
	
	/// <summary>
	/// Uses the same slots as the template above, but {0} joins the sentence with no space after
	/// it.
	/// </summary>
	public override string text_dont_have_enough_money_to_buy_car()
	{
		return "{0}Du hast nicht genug Geld für den Kauf von {1}{2}[-] für ${3}";
	}
	
	/// <summary>
	/// The class variants add {3} and a quoted {4}, with two [-] markers to close both colours; in
	/// the buy templates the price moves to {5}, so callers pass six arguments.
	/// </summary>
	public override string text_set_current_car_from_class()
	{
		return "{0}{1}{2} {3}'{4}' [-][-] als aktuelles Auto auswählen?";
	}
	
	public override string text_have_enough_money_to_buy_car_from_class()
	{
		return "{0} {1}{2} {3}'{4}' [-][-] um ${5} kaufen";
	}
	
	public override string text_dont_have_enough_money_to_buy_car_from_class()
	{
		return "{0}Du hast nicht genug Geld für den Kauf von {1}{2} {3}'{4}' [-][-] für ${5}";
	}
	
	/// <summary>
	/// Only Drift, Sprint and Time have names; any other RaceMode value gives an empty string
	/// rather than an exception.
	/// </summary>
	public override string mode_name(RaceMode mode)
	{
		switch (mode)
		{
		case RaceMode.Drift: return "Gleiten";
		case RaceMode.Sprint: return "Sprinten";
		case RaceMode.Time: return "Auf Zeit";
		default: return string.Empty;
		}
	}
	
	/// <summary>
	/// Enum.GetValues returns values sorted by their underlying numbers, and the position of
	/// UserData.currentMode in that array picks the title, so the three titles must follow that
	/// order. With i == -1 the zero-based UserData.currentRace is shown one-based: currentRace 2 at
	/// mode position 0 gives "Sprinten 3". Any other i is printed as given. A mode not found makes
	/// IndexOf return -1, and the array access then throws.
	/// </summary>
	public override string info_race_title( int i = -1)
	{
		return new string[] 
			{ "Sprinten", "Gleiten", "Rennen auf Zeit" }[Array.IndexOf(Enum.GetValues(typeof(RaceMode)), UserData.currentMode)] + 
			" " + ((i == -1) ? (UserData.currentRace + 1).ToString() : i.ToString());
	}
	
	public override string info_opponents_title()
	{
		return "GEGNER";
	}
	
	public override string info_objectives_title()
	{
		return "BONUSAUFGABE";
	}
	
	public override string info_requirements_title()
	{
		return "ANFORDERUNGEN";
	}
	
	/// <summary>
	/// place is zero-based, so 0 gives "1. Platz"; values outside 0 to 2 throw
	/// IndexOutOfRangeException.
	/// </summary>
	public override String placesString(int place)
	{
		string[] _placesString = { "1. Platz", "2. Platz", "3. Platz" };
		return _placesString[place];
	}
	
	/// <summary>
	/// Follows the same zero-based rule for five racers, so valid places are 0 to 4.
	/// </summary>
	public override String placesInRaceString(int place)
	{
		string[] _placesInRaceString = { "1.", "2.", "3.", "4.", "5." };
		return _placesInRaceString[place];
	}
	
	public override string info_requirements_car()
	{
		return "Auto";
	}
	
	public override string info_requirements_car_class()
	{
		return "Autoklasse";
	}
	
	public override string info_tier_capital()
	{
		return "STADT";
	}
	
	public override string info_tier()
	{
		return "Stadt";
	}
	
	public override string info_tier_completed()
	{
		return "Fortschritt";
	}
	
	public override string info_tier_stars_to_unlock()
	{
		return "Sterne zum Freischalten";
	}
	
	public override string pause_continue()
	{
		return "Fortsetzen";
	}
	
	public override string pause_restart()
	{
		return "Neustart";
	}
	
	public override string pause_options()
	{
		return "Einstellungen";
	}
	
	public override string pause_mainmenu()
	{
		return "Hauptmenü";
	}
	
	public override string pause_string()
	{
		return "Pause";
	}
	
	public override string game_drift_total()
	{
		return "Driftpunkte:";
	}
	
	public override string game_position()
	{
		return "Platz";
	}
	
	public override string game_time_limit()
	{
		return "Driftzeit:";
	}
	
	public override string game_time_total()
	{
		return "Ihre Zeit:";
	}
	
	public override string finish_title()
	{
		return "DAS RENNEN IST BEENDET";
	}
	
	public override string finish_place()
	{
		return "Dein Platz:";
	}
	
	public override string finish_time()
	{
		return "Zeit:";
	}
	
	public override string finish_record()
	{
		return "Bestzeit:";
	}
	
	public override string finish_drift()
	{
		return "Drift:";
	}
	
	public override string finish_objective()
	{
		return "Zusatzaufgabe:";
	}
	
	public override string finish_objective_complete()
	{
		return "Erfüllt";
	}
	
	public override string finish_objective_failed()
	{
		return "Gescheitert";
	}
	
	public override string finish_cash()
	{
		return "Prämie:";
	}
	
	public override string finish_new_personal_record()
	{
		return "Neue persönliche Bestzeit";
	}
	
	public override string objective_reward()
	{
		return "Belohnung";
	}
	
	public override string objective_no_collision()
	{
		return "Ohne Kratzer!";
	}
	
	public override string objective_drift_points()
	{
		return "Driftpunkte";
	}
	
	public override string objective_time_attack()
	{
		return "Zeit erfüllen";
	}
	
	public override string objective_single_drift()
	{
		return "Maximaler Drift";
	}
	
	public override string objective_max_speed()
	{
		return "Beschleunigen auf";
	}
	
	public override string objective_fly_time()
	{
		return "Flug";
	}
	
	public override string objective_complete()
	{
		return "Erfüllt: ";
	}
	
	public override string objective_failed()
	{
		return "Nicht geschafft: ";
	}
	
	public override string notification_unlocked()
	{
		return "Freigeschaltet";
	}
	
	public override string notification_unlocked_new_car()
	{
		return "Freigeschaltetes Auto";
	}
	
	/// <summary>
	/// {0} is a colour prefix and {1} the amount after the dollar sign, closed by [-].
	/// </summary>
	public override string notification_receive_money()
	{
		return "Du hast einen Bonus erhalten {0}${1}[-]!!";
	}
	
	/// <summary>
	/// {0} follows the phrase about finishing all races, and {1} with {2} form the coloured dollar
	/// reward.
	/// </summary>
	public override string notification_all_races_won()
	{
		return "Du hast alle Rennen geschafft {0} und {1}${2}[-] verdient! Fahr die Rennen jetzt mit der Höchstanzahl an Sternen!";
	}
	
	public override string notification_all_races_won_excellent()
	{
		// {0} names what the player has become champion of, and {1}{2} is the coloured reward.
		return "Du bist der Champion bei {0}! Du hast ein toller Ergebnis erreicht und erhältst {1}${2}[-]!";
	}
	
	public override string notification_offer_to_buy()
	{
		return "Willst du das Auto kaufen`?";
	}
	
	/// <summary>
	/// Always four entries, indexes 0 to 3; the duplicate is kept, so positions 0 and 1 hold the
	/// same text.
	/// </summary>
	public override List<string> note_button_no()
	{
		List<string> result = new List<string>();
		result.Add("Nein");
		result.Add("Nein");
		result.Add("Nein danke");
		result.Add("Nicht jetzt");
		return result;
	}
	
	/// <summary>
	/// Also four entries, indexes 0 to 3, with positions 1 and 2 holding the same text.
	/// </summary>
	public override List<string> note_button_yes()
	{
		List<string> result = new List<string>();
		result.Add("Ja");
		result.Add("Kaufen");
		result.Add("Kaufen");
		result.Add("Natürlich!");
		return result;
	}
	
	/// <summary>
	/// A given n selects that tip directly, and any n outside 0 to 7 other than -1 throws. With -1,
	/// Range(0, 7) returns 0 to 6, and adding one gives 1 to 7. So tip 0, the note that the first
	/// download may take longer, appears only when asked for with n = 0, as LoadScene does on the
	/// first launch.
	/// </summary>
	public override string loading_main_text(int n = -1)
	{
		string[] tips = 
		{ 
			"Der erste Download kann etwas länger dauern...", 
			"Vermeide Kollisionen mit Gegnern, um keine Geschwindigkeit zu verlieren.", 
			"Wenn du es noch nicht schaffst, das Rennen zu gewinnen, beende es trotzdem, um einen Driftbonus zu erhalten.",
			"Entlüfte das Auto, um beste Ergebnisse zu erzielen.",
			"Durch Entlüften des Motors und Auspuffsystems kannst du die Höchstgeschwindigkeit steigern.",
			"Entlüfte das Auto, um maximale Ergebnisse zu erzielen.",
			"Entlüfte das Getriebe und mach die Karosserie leichter für maximale Beschleunigung.",
			"Wenn du mehr Geld brauchst, versuche mehr Drifts zu erreichen.",
		};
		if (n != -1) return tips[n]; else return tips[UnityEngine.Random.Range(0, tips.Length - 1) + 1];
	}
	
	/// <summary>
	/// LoadScene appends the whole percent with no space, for example "Entpacken...42%".
	/// </summary>
	public override string loading_unpacking()
	{
		return "Entpacken...";
	}
	
	/// <summary>
	/// Shown with the asynchronous scene load percentage appended, for example "Laden...87%".
	/// </summary>
	public override string loading_loading()
	{
		return "Laden...";
	}
	
	public override string loading_game_progress()
	{
		return "Fortschritt: ";
	}
	
	public override string training_done_first()
	{
		return "Gratulation, du hast genug Driftpunkte gesammelt! Mach dich bereit für den nächsten Wettkampf!";
	}
	
	public override string training_fail_first()
	{
		// {0} is the number of drift points the player must collect.
		return "Um fortzusetzen, musst du {0} Driftpunkte sammeln und die vorgegebene Zeit erfüllen. Probier es nochmal!";
	}
	
	public override string training_done_second()
	{
		// Leading spaces indent each paragraph, and \n starts the next one.
		return "      Du hast deine Gegner abgehängt! Aber danach ist es nicht mehr so glatt gelaufen...\n      In dieser Nacht ist es der Polizei gelungen, alle Teilnehmer am Rennen zu verfolgen. Bei der Verfolgungsjagd hast du die Kontrolle über den Wagen verloren und hattest einen Unfall. Glücklicherweise bist du mit dem Leben davon gekommen, aber dein Auto.. Aber noch ist nicht alles verloren. Du hast noch Geld übrig und kann den Kampf um den Titel des Need for Drift Champions noch fortsetzen!";
	}
	
	public override string training_fail_second()
	{
		// {0} is the drift point target, which here must be reached along with first place.
		return "Um fortzusetzen, musst du {0} Driftpunkte sammeln und den ersten Platz erreichen. Probier es nochmal!";
	}
	
	public override string training_welcome()
	{
		// The two \n break the welcome into paragraphs, and {0} is the point target for the drift
		// race.
		return "     Herzlich willkommen bei Need For Drift in der Welt der Straßenrennen! Bestehe alle Prüfungen und werde Champion!\n\n      Bei diesen Driftrennen musst du {0} Punkte sammeln.";
	}
	
	public override string training_use_brake()
	{
		return "     Mach dich bereit, die nächste Kurve ist ziemlich schwierig. Verwende die Handbremse und lenke das Auto gleichzeitig zur Seite.";
	}
	
	public override string training_drift_points()
	{
		return "     Beim Gleiten verdienst du Driftpunkte. Diese werden am Ende des Rennens in Geld umgewandelt, sodass es auch Sinn macht, das Rennen zu beenden, wenn du verlierst! Denk daran, dass die Zeit zum Driften begrenzt ist und nach Ablauf der Zeit keine Driftpunkte mehr hinzukommen!";
	}
	
	public override string training_options()
	{
		return "     Du kannst die Steuerung und Einstellungen des Spiels jederzeit ändern. Wähle deine gewünschten Parameter aus und gewinne den Titel Champion!";
	}
	
	public override string training_objectives()
	{
		return "     Bei einigen Rennen musst du Spezialaufgaben erfüllen, für die du zusätzliche Sterne und Geld zur Belohnung erhältst. Mehrere Aufgaben müssen in einem Rennen erfüllt werden. Damit die Aufgabe als erfüllt gilt, musst du beim Rennen den ersten Platz schaffen!";
	}
	
	public override string training_opponents()
	{
		// {0} is the drift points needed together with a first place to go on.
		return "     Jetzt steht dir ein Rennen mit Gegnern bevor! Werde Erster und sammle {0} Driftpunkte um fortzusetzen!";
	}
	
	public override string training_mode1()
	{
		return "     Hier kannst du auswählen, welches Rennen du bestreitest. Nach er Auswahl öffnet sich eine Liste der verfügbaren Strecken. Nimm zunächst an einer Drift-Runde teil. Deine Hauptaufgabe besteht darin, möglichst viele Driftpunkte zu sammeln.";
	}
	
	public override string training_mode2()
	{
		return "     Jetzt hast du den Sprint freigeschaltet. Im Gegensatz zu den anderen Spielmodi werden beim Sprint die Rennen erst nach und nach freigeschaltet.";
	}

	public override string training_mode3()
	{
		return "     Zeitmodus. Wie auch im Driftmodus sind alle Rennen sofort verfügbar, doch zur Teilnahme brauchst du ein spezielles Auto. Schaff es möglichst schnell ins Ziel, um den besten Platz zu erreichen.";
	}
	
	public override string training_buy_car()
	{
		return "Wähle ein Auto für die Teilnahme am Rennen aus.";
	}
	
	public override string drift_nice()
	{
		return "Guter Drift!";
	}
	
	public override string drift_great()
	{
		return "Hervorragender Drift!";
	}
	
	public override string drift_excellent()
	{
		return "Ausgezeichnet!";
	}
	
	public override string drift_amazing()
	{
		return "HAMMERMÄSSIG!!";
	}
	
	public override string drift_godlike()
	{
		return "DRIFTGOTT!!";
	}
	
	public override string drift_holyshit()
	{
		return "DER ABSOLUTE OBERWAHNSINN!!!";
	}
	
	public override string drift_wtf()
	{
		return "ABGEFAHREN!";
	}
	
	public override string drift_enough()
	{
		return "DRIFTASTISCH";
	}
	
	public override string bonus_upgrade_confirm()
	{
		// {0} is what gets upgraded and {1} the price after the dollar sign.
		return "Um die Rennen zu gewinnen, kannst du die Eigenschaften von {0} für nur ${1} verbessern!";
	}
	
	public override string bonus_action_confirm()
	{
		// {0} is the discount percent, and {2} and {3} are the sale and normal prices.
		// {1:#,###,###} groups digits with the current culture's separator, so 1500000 becomes
		// "1,500,000" under an English culture. Since every digit is optional, an amount of zero
		// prints as nothing.
		return "Du erhältst einen Sonderrabatt von {0}% für den Kauf von ${1:#,###,###}! Preis: ${2} (Normalpreis: ${3})";
	}
	
	public override string bonustypes_bonusupgrade()
	{
		return "Bonusverbesserung";
	}
	
	public override string bonustypes_action()
	{
		return "Aktion";
	}
	
	public override string rate_game_invite_text()
	{
		// {0} is the number of credits given as the reward.
		return "Bewerte das Spiel und erhalte {0} Credits als Belohnung!";
	}

	/// <summary>
	/// The lock screen texts are separate fragments; none of these methods joins them into a
	/// sentence.
	/// </summary>
	public override string lockScene_continuePlaying_text()
	{
		return "Weiterspielen";
	}

	public override string lockScene_getFullVersion_text()
	{
		return "erhalten die Vollversion von";
	}

	public override string lockScene_or_text()
	{
		return "oder";
	}

	public override string lockScene_download_text()
	{
		return "downloaden";
	}

	public override string lockScene_onGooglePlay_text()
	{
		return "auf Google Play";
	}

	public override string lockScene_playForFree_text()
	{
		return "und spielen gratis";
	}
}
