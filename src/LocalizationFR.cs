/*
 * Supplies the French wording for the game's interface by overriding LocalizationBase with one
 * method per piece of text, so code holding a LocalizationBase reference gets French text without
 * knowing the language. Most members return a fixed literal. misc_stars and the two place methods
 * choose by an integer, info_race_title reads UserData, and misc_not_button and loading_main_text
 * pick through UnityEngine.Random. Many strings are composite-format templates with {n}
 * placeholders for a caller to fill. Each argument goes to the placeholder with its index, not to
 * the one at the same place in the sentence. The class keeps no fields, so its methods can be
 * called in any order.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps no state. Every override builds its result on each call, so the arrays and lists it
/// returns are new objects that a caller may change without affecting later calls.
/// </summary>
public class LocalizationFR : LocalizationBase
{
    /// <summary>
    /// Empty, so creating an instance does nothing beyond what LocalizationBase's constructor does.
    /// </summary>
    public LocalizationFR()
    {

    }

    public override string main_menu_dealer()
    {
        return "MAGASIN";
    }

    public override string main_menu_garage()
    {
        return "GARAGE";
    }

    public override string main_menu_upgrade()
    {
        return "AMÉLIORER";
    }

    public override string main_menu_next()
    {
        return "COURSE";
    }

    public override string facebook_activate()
    {
        return "Connectez-vous et obtenir";
    }

    public override string facebook_login()
    {
        return "Connexion";
    }

    public override string upgrade_engine()
    {
        return "Moteur";
    }

    public override string upgrade_intake()
    {
        return "Échappement";
    }

    public override string upgrade_handling()
    {
        return "Direction";
    }

    public override string upgrade_tires()
    {
        return "Pneus";
    }

    public override string upgrade_weight()
    {
        return "Poids";
    }

    public override string upgrade_gearbox()
    {
        return "Boîte de vitesses";
    }

    public override string top_panel_back()
    {
        return "RETOUR";
    }

    /// <summary>
    /// The embedded \n splits this label into two lines wherever it is drawn.
    /// </summary>
    public override string donate_get_money_for_free()
    {
        return "OBTENIR\nDE L'ARGENT";
    }

    public override string donate_free()
    {
        return "gratuit";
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

    /// <summary>
    /// Only the unit text; no speed value is converted or formatted here.
    /// </summary>
    public override string misc_speed()
    {
        return "km/h";
    }

    public override string misc_rate()
    {
        return "Évaluer";
    }

    public override string misc_buy()
    {
        return "Acheter";
    }

    public override string misc_yes()
    {
        return "Oui";
    }

    public override string misc_cancel()
    {
        return "Annuler";
    }

    public override string misc_car_rating()
    {
        return "C.R.";
    }

    public override string misc_congratulations()
    {
        return "Félicitations !";    
    }

    public override string misc_attention()
    {
        return "Attention !";
    }

    public override string misc_drift_points()
    {
        return "Points drift !";
    }

    public override string misc_welcome()
    {
        return "Bienvenue !";    
    }

    /// <summary>
    /// Ends with ': ' so text joined after it stays separated from the label. lauhcn_error,
    /// objective_complete and objective_failed end the same way.
    /// </summary>
    public override string misc_fly()
    {
        return "Vol : ";
    }

    /// <summary>
    /// Only exactly 1 takes the singular. Zero, negative numbers and every value above 1 fall
    /// through to the plural, e.g. num = 0 gives "étoiles" and num = 1 gives "étoile".
    /// </summary>
    public override string misc_stars(int num)
    {
        if (num == 1)        
            return "étoile";                
        return "étoiles";
    }

    /// <summary>
    /// Builds a two-entry list on every call and returns one entry at random. Random.Range with int
    /// arguments excludes its upper bound, so Range(0, 2) yields 0 or 1 and never runs past the
    /// list. Because the bound comes from Count, adding a variant needs no other change.
    /// </summary>
    public override string misc_not_button()
    {
        List<string> variants = new List<string>();
        variants.Add("Ceci n'est pas un bouton !");
        variants.Add("Ceci n'est pas un bouton ! Cliquez dessus pour fermer l'infobulle.");
        return variants[Random.Range(0, variants.Count)];
    }

    public override string lauhcn_cache_not_found()
    {
        return "Le cache du jeu est introuvable ! Veuillez réinstaller le jeu.";
    }

    public override string lauhcn_error()
    {
        return "Erreur : ";
    }

    public override string options_title()
    {
        return "Paramètres";
    }

    public override string options_sound()
    {
        return "Sons";
    }

    public override string options_music()
    {
        return "Musique";
    }

    public override string options_quality()
    {
        return "Qualité";
    }

    public override string options_language()
    {
        return "Langue";
    }

    public override string options_vibration()
    {
        return "Vibrations";
    }

    public override string options_close()
    {
        return "Fermer";
    }

    public override string options_auto_acceleration()
    {
        return "Voiture GPL";
    }

    public override string options_cam_control()
    {
        return "Camera Rotate";
    }

    public override string options_controls()
    {
        return "Direction";
    }

    public override string options_sensitivity()
    {
        return "Sensibilité";
    }

    /// <summary>
    /// Three labels in a fixed order, new on each call; 0 to 2 are the only valid indices.
    /// </summary>
    public override string[] options_qualities()
    {
        return new string[] { 
            "Faible",
            "Moyenne",
            "Élevée"
        };
    }

    /// <summary>
    /// Same shape as options_qualities: a fresh three-element array with valid indices 0 to 2.
    /// </summary>
    public override string[] options_controlTypes()
    {
        return new string[] {
            "Accéléromètre",
            "Manette",
            "Bord de l'écran"
        };
    }

    public override string dealer_buy()
    {
        return "ACHETER";
    }

    public override string text_drift()
    {
        return "Drift";
    }

    public override string text_time()
    {
        return "Temps";
    }

    public override string text_quit()
    {
        return "Voulez-vous vraiment quitter le jeu ?";
    }

    /// <summary>
    /// Four placeholders, with {2}{3} first and {0}{1} after "pour". For example, arguments
    /// ("a","b","c","d") format to "Voulez-vous vraiment acheter\ncd[-] $\npour ab[-] ?". The [-]
    /// and $ are literal text, so string.Format passes them through unchanged.
    /// </summary>
    public override string text_donate()
    {
        return "Voulez-vous vraiment acheter\n{2}{3}[-] $\npour {0}{1}[-] ?";
    }

    /// <summary>
    /// Same template text as text_donate but a separate literal, so editing one of the three
    /// purchase prompts leaves the other two as they are.
    /// </summary>
    public override string text_buy_car()
    {
        return "Voulez-vous vraiment acheter\n{2}{3}[-] $\npour {0}{1}[-] ?";
    }

    public override string text_buy_upgrade()
    {
        return "Voulez-vous vraiment acheter\n{2}{3}[-] $\npour {0}{1}[-] ?";
    }

    /// <summary>
    /// {0} opens the output ahead of "Choisir", and [-] closes the text right after {1}{2}.
    /// </summary>
    public override string text_set_current_car()
    {
        return "{0}Choisir {1}{2}[-] comme voiture actuelle ?";
    }

    /// <summary>
    /// The amount {3} appears before {1}{2} in this sentence. Because string.Format matches by
    /// index, callers still pass the same four arguments in the same order, and fewer than four
    /// arguments make string.Format throw a FormatException.
    /// </summary>
    public override string text_have_enough_money_to_buy_car()
    {
        return "{0}Acheter {3} $ pour {1}{2}[-]";
    }

    /// <summary>
    /// Uses the same four indices as the previous template, again with {3} ahead of {1}{2}.
    /// </summary>
    public override string text_dont_have_enough_money_to_buy_car()
    {
        return "{0}Fonds insuffisants pour acheter {3} $ d'une valeur de {1}{2}[-]";
    }

    /// <summary>
    /// Uses five indices, {0} to {4}, and closes with two [-] markers; {3} sits directly before the
    /// quoted {4}.
    /// </summary>
    public override string text_set_current_car_from_class()
    {
        return "{0}Choisir {1}{2} {3}'{4}' [-][-] comme voiture actuelle ?";
    }

    /// <summary>
    /// Adds {5} for the amount to the class template and places it before the car text, so six
    /// arguments are required.
    /// </summary>
    public override string text_have_enough_money_to_buy_car_from_class()
    {
        return "{0}Acheter {5} $ pour {1}{2} {3}'{4}' [-][-]";
    }

    public override string text_dont_have_enough_money_to_buy_car_from_class()
    {
        return "{0}Fonds insuffisants pour acheter {5} $ pour {1}{2} {3}'{4}' [-][-]";
    }

    /// <summary>
    /// Maps each of three RaceMode members to a label. Any other value, including an undefined
    /// integer cast to RaceMode, takes the default branch and yields an empty string rather than
    /// throwing.
    /// </summary>
    public override string mode_name(RaceMode mode)
    {
        switch (mode)
        {
            case RaceMode.Drift: return "Drift";
            case RaceMode.Sprint: return "Sprit";
            case RaceMode.Time: return "Contre la montre";
            default: return string.Empty;
        }
    }

    /// <summary>
    /// Picks the label by the position of UserData.currentMode in Enum.GetValues, which lists
    /// members sorted by underlying value. The three names must therefore follow that order, and
    /// currentMode must be one of the first three values or the indexer throws. With the default i
    /// = -1, the zero-based UserData.currentRace is shown one-based, e.g. currentRace 0 gives "...
    /// 1". Any other i is printed as passed.
    /// </summary>
    public override string info_race_title(int i = -1)
    {
        return new string[]{"Sprint", "Drift", "Contre la montre"}[System.Array.IndexOf(System.Enum.GetValues(typeof(RaceMode)), UserData.currentMode)] + " " + (i == -1 ? UserData.currentRace + 1 : i);
    }

    public override string info_opponents_title()
    {
        return "RIVAUX";
    }

    public override string info_objectives_title()
    {
        return "OBJECTIF BONUS";
    }

    public override string info_requirements_title()
    {
        return "CONDITIONS";
    }

    /// <summary>
    /// Valid place indices are 0 to 2 only; anything outside that range throws
    /// IndexOutOfRangeException.
    /// </summary>
    public override string placesString(int place)
    {
        return new string[] { "1ère position", "2ème position", "3ème position" }[place];
    }

    /// <summary>
    /// Zero-based like placesString but with five entries, so indices 0 to 4 are accepted.
    /// </summary>
    public override string placesInRaceString(int place)
    {
        return new string[] { "1er", "2ème", "3ème", "4ème", "5ème" }[place];
    }

    public override string info_requirements_car()
    {
        return "Voiture";
    }

    public override string info_requirements_car_class()
    {
        return "Série de voiture";
    }

    public override string info_tier_capital()
    {
        return "VILLE";
    }

    public override string info_tier()
    {
        return "Ville";
    }

    public override string info_tier_completed()
    {
        return "Progression";
    }

    public override string info_tier_stars_to_unlock()
    {
        return "Étoiles à débloquer";
    }

    public override string pause_continue()
    {
        return "Poursuivre";
    }

    public override string pause_restart()
    {
        return "Recommencer";
    }

    /// <summary>
    /// Returns the same text as options_title, but as its own literal, so either can change without
    /// the other.
    /// </summary>
    public override string pause_options()
    {
        return "Paramètres";
    }

    public override string pause_mainmenu()
    {
        return "Menu principal";
    }

    public override string pause_string()
    {
        return "Pause";
    }

    /// <summary>
    /// Ends with ":" and no trailing space, unlike misc_fly, so any value placed after it needs its
    /// own spacing.
    /// </summary>
    public override string game_drift_total()
    {
        return "Points drift :";
    }

    public override string game_position()
    {
        return "Position";
    }

    public override string game_time_limit()
    {
        return "Temps restant pour le drift :";
    }

    public override string game_time_total()
    {
        return "Votre temps :";
    }

    public override string finish_title()
    {
        return "COURSE TERMINÉE";
    }

    public override string finish_place()
    {
        return "Votre position :";
    }

    public override string finish_time()
    {
        return "Temps :";
    }

    public override string finish_record()
    {
        return "Record :";
    }

    public override string finish_drift()
    {
        return "Drift :";
    }

    public override string finish_objective()
    {
        return "Objectif supplémentaire :";
    }

    public override string finish_objective_complete()
    {
        return "Réalisé";
    }

    public override string finish_objective_failed()
    {
        return "Manqué";
    }

    public override string finish_cash()
    {
        return "Prix :";
    }

    public override string finish_new_personal_record()
    {
        return "Nouveau record personnel";
    }

    public override string objective_reward()
    {
        return "Récompense";
    }

    public override string objective_no_collision()
    {
        return "Sans à-coups !";
    }

    public override string objective_drift_points()
    {
        return "Points de drift";
    }

    /// <summary>
    /// Same words as the Time branch of mode_name, yet the two are independent literals.
    /// </summary>
    public override string objective_time_attack()
    {
        return "Contre la montre";
    }

    public override string objective_single_drift()
    {
        return "Drift maximal";
    }

    public override string objective_max_speed()
    {
        return "Accélération";
    }

    public override string objective_fly_time()
    {
        return "Vol";
    }

    public override string objective_complete()
    {
        return "Réalisé : ";
    }

    public override string objective_failed()
    {
        return "Manqué : ";
    }

    public override string notification_unlocked()
    {
        return "Débloqué";
    }

    public override string notification_unlocked_new_car()
    {
        return "Voiture débloquée";
    }

    /// <summary>
    /// {0} comes before the " $ " text and {1} after it, followed by a closing [-], so two
    /// arguments are needed.
    /// </summary>
    public override string notification_receive_money()
    {
        return "Vous avez obtenu un bonus {0} $ {1}[-] !!";
    }

    /// <summary>
    /// Three indices: {0} follows "courses", and {1}{2} come right before " $[-]".
    /// </summary>
    public override string notification_all_races_won()
    {
        return "Vous avez fait toutes les courses {0} et avez gagné {1}{2} $[-] ! Retenter les toutes pour gagner un maximum d'étoiles !";
    }

    public override string notification_all_races_won_excellent()
    {
        return "Vous êtes le champion en mode {0} ! Vous avez fait preuve de performances de haut niveau et vous recevez {1}{2} $[-] !";
    }

    public override string notification_offer_to_buy()
    {
        return "Voulez-vous l'acheter ?";
    }

    /// <summary>
    /// Returns four entries in a new list. The first two are identical but remain separate
    /// positions, so index-based lookups still see four items, the same count as note_button_yes.
    /// </summary>
    public override List<string> note_button_no()
    {
        List<string> list = new List<string>();
        list.Add("Non");
        list.Add("Non");
        list.Add("Non merci");
        list.Add("Plus tard");
        return list;
    }

    /// <summary>
    /// Four entries, matching note_button_no in count; "Acheter" repeats at indices 1 and 2.
    /// </summary>
    public override List<string> note_button_yes()
    {
        List<string> list = new List<string>();
        list.Add("Oui");
        list.Add("Acheter");
        list.Add("Acheter");
        list.Add("Bien sûr !");
        return list;
    }

    /// <summary>
    /// Returns the n-th of eight tips when n is given, otherwise a random one from indices 1 to 7.
    /// </summary>
    public override string loading_main_text(int n = -1)
    {
        string[] texts = new string[]{ 
            "Le premier chargement peut prendre quelques minutes...",
            "Evitez d'entrer en collision avec vos adversaires pour ne pas perdre de vitesse.",
            "Si vous n'avez pas gagné la course, terminez-la pour obtenir un bonus grâce au drift.",
            "Bidouillez la voiture pour obtenir de meilleurs résultats.",
            "Bidouiller le moteur et le système d'échappement améliore la vitesse maximale.",
            "Pour obtenir plus de points drift, modifiez la direction et les pneus.",
            "Bidouillez la boîte de vitesses et allégez le châssis pour obtenir une accélération optimale.",            
            "Si vous avez besoin de plus d'argent, essayez de faire plus de drifts.",
        };
        // An explicit n must be 0 to 7, and this branch is the only way to get index 0.
        if (n != -1)
            return texts[n];
        // Range(0, Length - 1) excludes its upper bound, giving 0 to 6 for eight texts. Adding 1
        // shifts that to 1 to 7, so the first entry is skipped and the last can still be drawn.
        return texts[Random.Range(0, texts.Length - 1) + 1];
    }

    public override string loading_unpacking()
    {
        return "Installation...";
    }

    public override string loading_loading()
    {
        return "Chargement...";
    }

    public override string loading_game_progress()
    {
        return "Progression : ";
    }

    public override string training_done_first()
    {
        return "Félicitations, vous avez gagné suffisamment de points drift ! Préparez-vous à la compétition suivante !";
    }

    public override string training_fail_first()
    {
        // {0} sits where the sentence states the number of drift points needed.
        return "Pour continuer, il vous faut {0} points drift et terminer la course dans le temps imparti. Réessayez !";
    }

    /// <summary>
    /// The two literals joined with + form one constant. The \n ends the first paragraph, and the
    /// leading spaces indent each paragraph.
    /// </summary>
    public override string training_done_second()
    {
        return "      Vous êtes parvenu à éviter vos adversaires ! Mais tout ne s'est pas passé comme prévu ensuite...\n" +
               "      Cette nuit-là, la police a réussi à traquer tous les participants de la course. En essayant de leur échapper, vous avez perdu le contrôle de la voiture et avez eu un accident. Heureusement, rien de cassé, sauf la voiture... Mais tout n'est pas perdu. Il vous reste encore de l'argent et vous décidez de poursuivre votre quête du titre de champion Need for Drift !";
    }

    public override string training_fail_second()
    {
        return "Pour continuer, il vous faut {0} points drift et arriver en première position. Réessayez !";
    }

    /// <summary>
    /// Same pattern, with \n\n leaving an empty line between the paragraphs; {0} appears only in
    /// the second.
    /// </summary>
    public override string training_welcome()
    {
        return "     Bienvenue dans le monde des courses de rue Need for Drift ! Passez toutes les épreuves et remportez le titre de champion !\n\n" +
               "      C'est une course de drit dans laquelle il vous faut gagner {0} points.";
    }

    public override string training_use_brake()
    {
        return "     Préparez-vous, le virage qui suit est assez difficile. Utilisez le frain à main en faisant tourner la voiture sur le côté.";
    }

    public override string training_drift_points()
    {
        return "     Les dérapages vous donnent des points drift. A la fin de la course, ces points se transforment en argent. Pensez donc à terminer la course, même si vous ne l'avez pas gagnée ! N'oubliez pas que le temps pour les drifts est limité. Une fois ce temps écoulé, les points drift ne compteront plus !";
    }

    public override string training_options()
    {
        return "     Vous pouvez modifier la direction et les réglages du jeu à tout moment. Sélectionnez les paramètres qui vous conviennent et remportez le titre de champion !";
    }

    public override string training_objectives()
    {
        return "     Certaines courses comportent des missions spéciales. Si vous remplissez ces missions, vous recevrez une étoile supplémentaire et une rétribution. S'il y a plusieurs missions, vous devrez les  remplir dans une seule course.";
    }

    public override string training_opponents()
    {
        return "     Une course vous attend ! Arrivez premier et remportez {0} points drift pour continuer le jeu !";
    }

    public override string training_mode1()
    {
        return "     Sélectionnez le type de course. Pour faire votre sélection, faites défiler la liste des parcours. Pour commencer, prenez part à une course drift. Votre but principal est d'obtenir autant de points drift que possible.";
    }

    public override string training_mode2()
    {
        return "     Vous avez maintenant accès à l'option sprint. A la différence des autres modes, dans cette option, la liste des courses se dévoile au fur et à mesure.";
    }

    public override string training_mode3()
    {
        return "     Mode chronomètre. Comme dans le mode drift, toutes les courses sont immédiatement débloquées. En revanche, il vous faut une voiture spéciale pour y participer. Terminez la course aussi rapidement que possible pour arriver en bonne position.";
    }

    public override string training_buy_car()
    {
        return "Sélectionnez la voiture pour prendre part à la course.";
    }

    /// <summary>
    /// The eight drift_* methods take no input and return fixed exclamations; choosing among them
    /// happens outside this class.
    /// </summary>
    public override string drift_nice()
    {
        return "Beau drift !";
    }

    public override string drift_great()
    {
        return "Excellent drift !";
    }

    public override string drift_excellent()
    {
        return "Parfait !";
    }

    public override string drift_amazing()
    {
        return "CHAPEAU !!";
    }

    public override string drift_godlike()
    {
        return "TU ES LE DIEU DU DRIFT !!";
    }

    public override string drift_holyshit()
    {
        return "IMPRESSIONNANT !!!";
    }

    public override string drift_wtf()
    {
        return "PRENDS ÇA !";
    }

    public override string drift_enough()
    {
        return "DRIFTUOSO !";
    }

    /// <summary>
    /// {0} follows "charactéristiques" and {1} precedes " $", so two arguments are needed.
    /// </summary>
    public override string bonus_upgrade_confirm()
    {
        return "Pour gagner les courses, vous pouvez améliorer toutes les charactéristiques {0} pour {1} $ !";
    }

    /// <summary>
    /// {1:#,###,###} groups digits with the current culture's separator, e.g. 1500000 shows as
    /// 1,500,000 under the invariant culture. With this all-# pattern, a value of 0 prints as
    /// nothing. {0}, {2} and {3} are inserted with their default formatting.
    /// </summary>
    public override string bonus_action_confirm()
    {
        return "Une réduction unique vous est offerte : {0} % pour l'achat de {1:#,###,###} $ ! Prix : {2} $ (Prix avant réduction : {3} $)";
    }

    public override string bonustypes_bonusupgrade()
    {
        return "Améliorations bonus";
    }

    public override string bonustypes_action()
    {
        return "Action";
    }

    /// <summary>
    /// {0} is the number inserted before "crédits".
    /// </summary>
    public override string rate_game_invite_text()
    {
        return "Évaluez le jeu et recevez une récompenses de {0} crédits !";
    }

    /// <summary>
    /// The six lockScene_* methods return short fragments, and none is a complete sentence on its
    /// own.
    /// </summary>
    public override string lockScene_continuePlaying_text()
    {
        return "Pour continuer à jouer";
    }

    public override string lockScene_getFullVersion_text()
    {
        return "obtenir la version complète de";
    }

    public override string lockScene_or_text()
    {
        return "OU";
    }

    public override string lockScene_download_text()
    {
        return "téléchargez";
    }

    public override string lockScene_onGooglePlay_text()
    {
        return "fer sur Google Play";
    }

    public override string lockScene_playForFree_text()
    {
        return "et jouer gratuitement";
    }
}
