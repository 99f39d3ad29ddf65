/*
 * Supplies the Italian wording for the game's interface by overriding LocalizationBase, one method
 * per piece of text, with the same member set and calling pattern as the French class. Most
 * methods return a fixed literal. misc_stars applies a last-two-digits plural rule,
 * info_race_title reads UserData, and misc_not_button and loading_main_text pick through
 * UnityEngine.Random. Templates use the same placeholder indices as the French ones but often in a
 * different order within the sentence, so callers can pass one argument list to either language.
 * No fields are kept, so calls may come in any order.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps no state. Every override creates its result on each call, so returned arrays and lists may
/// be changed by a caller without affecting later calls.
/// </summary>
public class LocalizationIT : LocalizationBase
{
    /// <summary>
    /// Empty, so constructing an instance does nothing beyond LocalizationBase's constructor.
    /// </summary>
    public LocalizationIT()
    {

    }

    public override string main_menu_dealer()
    {
        return "NEGOZIO";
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
        return "CORSA";
    }

    public override string facebook_activate()
    {
        return "Login e ottenere";
    }

    public override string facebook_login()
    {
        return "Accedi";
    }

    public override string upgrade_engine()
    {
        return "Motore";
    }

    public override string upgrade_intake()
    {
        return "Scarico";
    }

    public override string upgrade_handling()
    {
        return "Comando";
    }

    public override string upgrade_tires()
    {
        return "Pneumatici";
    }

    public override string upgrade_weight()
    {
        return "Peso";
    }

    public override string upgrade_gearbox()
    {
        return "Trasmissione";
    }

    public override string top_panel_back()
    {
        return "INDIETRO";
    }

    /// <summary>
    /// The \n splits the label into two lines wherever it is drawn.
    /// </summary>
    public override string donate_get_money_for_free()
    {
        return "RICEVI\nDENARO";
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
        return "MENU";
    }

    public override string misc_ok()
    {
        return "OK";
    }

    public override string misc_speed()
    {
        return "Km/h";
    }

    public override string misc_rate()
    {
        return "Valuta";
    }

    public override string misc_buy()
    {
        return "Compra";
    }

    public override string misc_yes()
    {
        return "Sì";
    }

    public override string misc_cancel()
    {
        return "Annulla";
    }

    public override string misc_car_rating()
    {
        return "C.R.";
    }

    public override string misc_congratulations()
    {
        return "Congratulazioni!";
    }

    public override string misc_attention()
    {
        return "Attenzione!";
    }

    public override string misc_drift_points()
    {
        return "Punti drifting!";
    }

    public override string misc_welcome()
    {
        return "Benvenuto!";
    }

    /// <summary>
    /// Ends with ': ' so appended text stays separated from the label, as do lauhcn_error,
    /// objective_complete and objective_failed.
    /// </summary>
    public override string misc_fly()
    {
        return "Volo: ";
    }

    /// <summary>
    /// Uses the singular only when the number ends in 1 but not in 11, judged from num % 100. So 1
    /// and 21 give "stella", while 11, 111 and 0 give "stelle". For negative num the remainder
    /// keeps its sign: -21 % 100 is -21, whose text ends in "1", and -21 differs from 11, so it
    /// also gives "stella".
    /// </summary>
    public override string misc_stars(int num)
    {
        // Taking num % 100 makes 111 behave like 11 and 121 like 21, since only the last two
        // digits matter.
        int lastTwoDigits = num%100;
        // Takes the final character of the decimal text as the last digit. lastTwoDigits always
        // has at least one digit, so Substring never gets a negative start.
        int prefLastDigit = int.Parse(lastTwoDigits.ToString().Substring(lastTwoDigits.ToString().Length - 1));
        // Both tests are needed; the last-digit test alone would make 11 singular.
        if ((prefLastDigit == 1) && (lastTwoDigits != 11))
            return "stella";
        return "stelle";
    }

    /// <summary>
    /// Builds a two-entry list per call and returns one at random. Random.Range(0, Count) excludes
    /// Count, so the index is 0 or 1 and adding variants needs no other change.
    /// </summary>
    public override string misc_not_button()
    {
        List<string> variants = new List<string>();
        variants.Add("Non è un pulsante!");
        variants.Add("Non è un pulsante! Premilo per chiudere il suggerimento.");
        return variants[Random.Range(0, variants.Count)];

    }

    public override string lauhcn_cache_not_found()
    {
        return "Cache del gioco non trovata! Disinstallare il gioco e provare a reinstallarlo.";
    }

    public override string lauhcn_error()
    {
        return "Errore: ";
    }

    public override string options_title()
    {
        return "Impostazioni";
    }

    public override string options_sound()
    {
        return "Audio";
    }

    public override string options_music()
    {
        return "Musica";
    }

    public override string options_quality()
    {
        return "Qualità";
    }

    public override string options_language()
    {
        return "Lingua";
    }

    public override string options_vibration()
    {
        return "Vibrazione";
    }

    public override string options_close()
    {
        return "Chiudi";
    }

    public override string options_auto_acceleration()
    {
        return "Acceleratore automatico";
    }

    public override string options_cam_control()
    {
        return "Camera Rotate";
    }

    public override string options_controls()
    {
        return "Controllo";
    }

    public override string options_sensitivity()
    {
        return "Sensibilità";
    }

    /// <summary>
    /// Three labels in fixed order, new on each call; valid indices are 0 to 2.
    /// </summary>
    public override string[] options_qualities()
    {
        return new string[] { 
            "Bassa",
            "Media",
            "Alta"
        };
    }

    /// <summary>
    /// A fresh three-element array, indices 0 to 2, like options_qualities.
    /// </summary>
    public override string[] options_controlTypes()
    {
        return new string[] {
            "Accelerometro",
            "Joystick",
            "Bordo dello schermo"
        };
    }

    public override string dealer_buy()
    {
        return "COMPRA";
    }

    public override string text_drift()
    {
        return "Drift";
    }

    public override string text_time()
    {
        return "Tempo";
    }

    public override string text_quit()
    {
        return "Uscire dal gioco?";
    }

    /// <summary>
    /// Unlike the French template, {0}{1} come first and {2}${3} after "per". For example,
    /// ("a","b","c","d") gives "Comprare\nab[-]\nper c$d[-]?". The $ is literal text between the
    /// two placeholders.
    /// </summary>
    public override string text_donate()
    {
        return "Comprare\n{0}{1}[-]\nper {2}${3}[-]?";
    }

    /// <summary>
    /// Same text as text_donate but a separate literal, so each purchase prompt can be edited
    /// alone.
    /// </summary>
    public override string text_buy_car()
    {
        return "Comprare\n{0}{1}[-]\nper {2}${3}[-]?";
    }

    public override string text_buy_upgrade()
    {
        return "Comprare\n{0}{1}[-]\nper {2}${3}[-]?";
    }

    public override string text_set_current_car()
    {
        return "{0}Scegliere {1}{2}[-] come auto corrente?";
    }

    /// <summary>
    /// Placeholders appear in index order 0 to 3, with "$" printed directly before {3}. Fewer than
    /// four arguments make string.Format throw a FormatException.
    /// </summary>
    public override string text_have_enough_money_to_buy_car()
    {
        return "{0}Comprare {1}{2}[-] per ${3}";
    }

    public override string text_dont_have_enough_money_to_buy_car()
    {
        // Same four indices and order as the previous template, with only the wording before {1}
        // changed.
        return "{0}Non hai il denaro sufficiente per comprare {1}{2}[-] per ${3}";
    }

    /// <summary>
    /// Five indices, {0} to {4}; {3} sits right before the quoted {4}, and two [-] markers close
    /// the text.
    /// </summary>
    public override string text_set_current_car_from_class()
    {
        return "{0}Scegliere {1}{2} {3}'{4}' [-][-] come auto corrente?";
    }

    public override string text_have_enough_money_to_buy_car_from_class()
    {
        // Adds {5} after a literal "$" at the end, so six arguments are required.
        return "{0}Comprare {1}{2} {3}'{4}' [-][-] per ${5}";
    }

    public override string text_dont_have_enough_money_to_buy_car_from_class()
    {
        return "{0}Non hai il denaro sufficiente per comprare {1}{2} {3}'{4}' [-][-] per ${5}";
    }

    /// <summary>
    /// Maps three RaceMode members to labels; any other value falls to the default and yields an
    /// empty string instead of throwing.
    /// </summary>
    public override string mode_name(RaceMode mode)
    {
        switch (mode)
        {
            case RaceMode.Drift: return "Drifting";
            case RaceMode.Sprint: return "Sprint";
            case RaceMode.Time: return "Tempo";
            default: return string.Empty;
        }
    }

    /// <summary>
    /// Finds currentMode's position in Enum.GetValues, which is ordered by underlying value, and
    /// uses it as the index into the three names. The names must follow that order, and a
    /// currentMode outside the first three values makes the indexer throw. With i = -1 the race
    /// number is UserData.currentRace + 1, e.g. 4 becomes "... 5"; otherwise i is shown unchanged.
    /// </summary>
    public override string info_race_title(int i = -1)
    {
        return new string[] { "Sprint", "Drifting", "Sfida a tempo" }[System.Array.IndexOf(System.Enum.GetValues(typeof(RaceMode)), UserData.currentMode)] +
               " " + (i == -1 ? UserData.currentRace + 1 : i);
    }

    public override string info_opponents_title()
    {
        return "RIVALI";
    }

    public override string info_objectives_title()
    {
        return "OBIETTIVO BONUS";
    }

    public override string info_requirements_title()
    {
        return "CONDIZIONI";
    }

    /// <summary>
    /// Accepts place indices 0 to 2 only; other values throw IndexOutOfRangeException.
    /// </summary>
    public override string placesString(int place)
    {
        return new string[] { "1° posto ", "2° posto", "3° posto" }[place];
    }

    /// <summary>
    /// Five zero-based entries, so indices 0 to 4 are valid.
    /// </summary>
    public override string placesInRaceString(int place)
    {
        return new string[] { "1°", "2°", "3°", "4°", "5°" }[place];
    }

    public override string info_requirements_car()
    {
        return "Auto";
    }

    public override string info_requirements_car_class()
    {
        return "Classe auto";
    }

    public override string info_tier_capital()
    {
        return "CITTÀ";
    }

    public override string info_tier()
    {
        return "Città";
    }

    public override string info_tier_completed()
    {
        return "Stato di avanzamento";
    }

    public override string info_tier_stars_to_unlock()
    {
        return "Stelle da sbloccare";
    }

    public override string pause_continue()
    {
        return "Continua";
    }

    public override string pause_restart()
    {
        return "Ricomincia";
    }

    /// <summary>
    /// Same text as options_title, kept as its own literal so the two can differ later without
    /// touching each other.
    /// </summary>
    public override string pause_options()
    {
        return "Impostazioni";
    }

    public override string pause_mainmenu()
    {
        return "Menu principale";
    }

    public override string pause_string()
    {
        return "Pausa";
    }

    /// <summary>
    /// Ends with ":" and no trailing space, unlike misc_fly.
    /// </summary>
    public override string game_drift_total()
    {
        return "Punti drifting:";
    }

    public override string game_position()
    {
        return "Posizione";
    }

    public override string game_time_limit()
    {
        return "Tempo per il drifting:";
    }

    public override string game_time_total()
    {
        return "Il tuo tempo:";
    }

    public override string finish_title()
    {
        return "FINE CORSA";
    }

    public override string finish_place()
    {
        return "Posto:";
    }

    public override string finish_time()
    {
        return "Tempo:";
    }

    public override string finish_record()
    {
        return "Record:";
    }

    public override string finish_drift()
    {
        return "Drifting:";
    }

    public override string finish_objective()
    {
        return "Compito aggiuntivo:";
    }

    public override string finish_objective_complete()
    {
        return "Completato";
    }

    public override string finish_objective_failed()
    {
        return "Fallito";
    }

    public override string finish_cash()
    {
        return "Premio:";
    }

    public override string finish_new_personal_record()
    {
        return "Nuovo record personale:";
    }

    public override string objective_reward()
    {
        return "Premio compito";
    }

    public override string objective_no_collision()
    {
        return "Nessun danno!";
    }

    public override string objective_drift_points()
    {
        return "Punti drifting";
    }

    public override string objective_time_attack()
    {
        return "Limite di tempo";
    }

    public override string objective_single_drift()
    {
        return "Massimo drift";
    }

    public override string objective_max_speed()
    {
        return "Raggiungi velocità";
    }

    public override string objective_fly_time()
    {
        return "Volo";
    }

    public override string objective_complete()
    {
        return "Completato: ";
    }

    public override string objective_failed()
    {
        return "Fallito: ";
    }

    public override string notification_unlocked()
    {
        return "Sbloccato";
    }

    public override string notification_unlocked_new_car()
    {
        return "Auto sbloccata";
    }

    /// <summary>
    /// Two placeholders with a literal "$" between them, and a [-] right after {1}.
    /// </summary>
    public override string notification_receive_money()
    {
        return "Hai ricevuto un bonus {0}${1}[-]!!";
    }


    public override string notification_all_races_won()
    {
        // {0} follows "corse" and {1}${2}[-] gives the amount, so three arguments are needed.
        return "Hai completato tutte le corse {0} e hai guadagnato {1}${2}[-]! Ripetile per ricevere il massimo di stelle!";
    }

    public override string notification_all_races_won_excellent()
    {
        return "Sei diventato Campione in modalità {0}! Hai dimostrato ottimi risultati e ricevi {1}${2}[-]! ";
    }

    public override string notification_offer_to_buy()
    {
        return "Comprarla?";
    }

    /// <summary>
    /// Four entries in a new list; the repeated "No" at indices 0 and 1 still counts as two
    /// positions.
    /// </summary>
    public override List<string> note_button_no()
    {
        List<string> list = new List<string>();
        list.Add("No");
        list.Add("No");
        list.Add("No grazie");
        list.Add("Più tardi");
        return list;
    }

    /// <summary>
    /// Four entries, matching note_button_no in count; "Compra" repeats at indices 1 and 2.
    /// </summary>
    public override List<string> note_button_yes()
    {
        List<string> list = new List<string>();
        list.Add("Sì");
        list.Add("Compra");
        list.Add("Compra");
        list.Add("Certo!");
        return list;
    }

    /// <summary>
    /// Returns tip n when n is given, otherwise a random tip from indices 1 to 7 of the eight.
    /// </summary>
    public override string loading_main_text(int n = -1)
    {
        string[] texts = new string[]{
            "Il primo caricamento potrebbe richiedere del tempo...",
            "Evita collisioni con gli avversari, per non perdere velocità.",
            "Se non riesci a vincere una corsa, cerca comunque di completarla, per ricevere i punti drifting.",
            "Migliora la tua auto per ottenere risultati più alti.",
            "Migliorando il motore e il sistema di scarico riuscirai ad aumentare la velocità massima.",
            "Per ottenere più punti drifting, bisogna migliorare il comando e i pneumatici.",
            "Per ottenere il massimo di accelerazione, bisogna migliorare la trasmissione ed abbassare il peso della vettura.",            
            "Se hai bisogno del denaro aggiuntivo, cerca di eseguire più drift.",
        };
        // An explicit n must be 0 to 7; only this path can return the first text.
        if (n != -1)
            return texts[n];
        // Range(0, 7) gives 0 to 6 for eight texts, and the +1 shifts it to 1 to 7, so entry 0 is
        // never drawn at random.
        return texts[Random.Range(0, texts.Length - 1) + 1];
    }

    public override string loading_unpacking()
    {
        return "Scompattamento...";
    }

    public override string loading_loading()
    {
        return "Caricamento...";
    }

    public override string loading_game_progress()
    {
        return "Stato di avanzamento: ";
    }

    public override string training_done_first()
    {
        return "Congratulazioni, hai ricevuto abbastanza punti drifting! Preparati per la corsa successiva!";
    }

    public override string training_fail_first()
    {
        // {0} sits where the sentence gives the required number of drifting points.
        return "Per continuare, devi ricevere {0} punti drifting entro il tempo assegnato. Tenta ancora!";
    }

    public override string training_done_second()
    {
        // The + joins two literals into one constant. The \n separates paragraphs and the leading
        // spaces indent them.
        return "      Hai superato gli avversari! Ma poi non è andata così liscia...\n" +
               "      Questa notte la polizia è riuscita a rintracciare tutti i partecipanti alla corsa. Cercando di sfuggire all'inseguimento, hai perso il controllo dell'auto e sei finito in un incidente. Fortunatamente non sei stato ferito, ma per quanto riguarda la tua auto... Tuttavia non è tutto perso. Hai ancora del denaro e decidi di continuare la lotta per i titolo di campione di Need for Drift!";
    }

    public override string training_fail_second()
    {
        return "Per continuare, devi ricevere {0} punti drifting e conquistare il primo posto. Tenta ancora!";
    }

    public override string training_welcome()
    {
        // \n\n leaves an empty line between the paragraphs, and {0} appears only in the second.
        return "     Benvenuto nel mondo delle corse stradali Need For Drift! Supera tutte le sfide e conquista il titolo di campione!\n\n" +
               "      È una corsa di drift in cui devi ricevere {0} punti.";
    }

    public override string training_use_brake()
    {
        return "     Attenzione, la prossima curva è difficile. Usa il freno a mano mentre giri la macchina.";
    }

    public override string training_drift_points()
    {
        return "     Durante il drifting ricevi dei punti speciali. A fine gara verranno convertiti in denaro, pertanto vale la pena completare la corsa anche se non riesci a vincerla! Ricordati che il tempo assegnato al drifting è limitato e quando scade i punti non vengono accumulati!";
    }

    public override string training_options()
    {
        return "     È possibile modificare i parametri del gioco e i controlli in qualsiasi momento. Configura il gioco nel modo che più ti si addice e vinci il titolo di campione!";
    }

    public override string training_objectives()
    {
        return "     In alcune corse sono presenti dei compiti speciali che permettono di ricevere stelle aggiuntive e un premio in denaro. Nel caso vi sia più di un compito, è necessario compierli tutti durante una gara. Per compiere il compito, è necessario conquistare il primo posto nella gara!";
    }

    public override string training_opponents()
    {
        return "     Adesso devi affrontare una corsa contro avversari! Conquista il primo posto e accumula {0} punti drifting per continuare!";
    }

    public override string training_mode1()
    {
        return "     Qui è possibile scegliere il tipo di gara. Una volta fatta la scelta si aprirà la lista dei circuiti disponibili. Per cominciare, partecipa ad una corsa di drifting. Il tuo obiettivo è quello di accumulare quanti più punti drifting.";
    }

    public override string training_mode2()
    {
        return "     Ora è disponibile la modalità sprint. A differenza da altre modalità, le gare diventano disponibili man mano che si completano quelle precedenti.";
    }

    public override string training_mode3()
    {
        return "     Modalità a tempo. Come in modalità drift, tutte le corse sono disponibili sin dall'inizio ma per partecipare hai bisogno di un'auto speciale. Arriva al traguardo prima che puoi per conquistare una migliore posizione.";
    }

    public override string training_buy_car()
    {
        return "Seleziona un'auto per partecipare alle gare.";
    }

    /// <summary>
    /// These eight drift_* methods take no input and return fixed exclamations; which one is shown
    /// is decided outside this class.
    /// </summary>
    public override string drift_nice()
    {
        return "Un ottimo drift!";
    }

    public override string drift_great()
    {
        return "Un eccellente drift!";
    }

    public override string drift_excellent()
    {
        return "Perfetto!";   
    }

    public override string drift_amazing()
    {
        return "FORTE!";   
    }

    public override string drift_godlike()
    {
        return "UN ASSO DEL DRIFTING!";
    }

    public override string drift_holyshit()
    {
        return "AMMAZZA!";
    }

    public override string drift_wtf()
    {
        return "PRENDI QUESTO!";
    }

    public override string drift_enough()
    {
        return "DRIFTUOSO!";  
    }

    public override string bonus_upgrade_confirm()
    {
        // {0} comes after "parametro" and {1} follows a literal "$".
        return "Per vincere le gare, puoi migliorare al massimo il parametro {0} a soli ${1}!";
    }

    public override string bonus_action_confirm()
    {
        // {1:#,###,###} inserts culture-specific group separators, e.g. 2500000 becomes 2,500,000
        // under the invariant culture, and 0 prints as nothing with this all-# pattern. {0}, {2}
        // and {3} use default formatting.
        return "È disponibile uno sconto unico del {0}% per l'acquisto di ${1:#,###,###}! Prezzo: ${2} (Vecchio prezzo: ${3})";
    }

    public override string bonustypes_bonusupgrade()
    {
        return "Miglioramento bonus";
    }

    public override string bonustypes_action()
    {
        return "Offerta";
    }

    public override string rate_game_invite_text()
    {
        // {0} is the number inserted before "crediti".
        return "Valuta il gioco e ricevi in premio {0} crediti!";
    }

    /// <summary>
    /// The six lockScene_* methods return short fragments, and none is a complete sentence on its
    /// own.
    /// </summary>
    public override string lockScene_continuePlaying_text()
    {
        return "Per continuare a giocare";
    }

    public override string lockScene_getFullVersion_text()
    {
        return "ottenere la versione completa di";
    }

    public override string lockScene_or_text()
    {
        return "O";
    }

    public override string lockScene_download_text()
    {
        return "scaricare";
    }

    public override string lockScene_onGooglePlay_text()
    {
        return "su Google Play";
    }

    public override string lockScene_playForFree_text()
    {
        return "e gioca gratis";
    }
}
