/*
 * Supplies the Spanish text for the same LocalizationBase members that the English set overrides,
 * so either object can stand wherever a LocalizationBase is expected. Callers get the same member
 * names and format slots in both. Like the English set, it mostly returns literals, uses
 * UnityEngine.Random for the hint and loading-tip picks, and reads UserData.currentMode and
 * UserData.currentRace for race titles. Amounts are written with the number before the sign, as in
 * "{3} $", so the {n} slots sit at different points in the sentence than in English while keeping
 * the same numbers. A single string.Format call with the same arguments therefore works for either
 * language.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Has no fields; each override builds its result from its arguments, UnityEngine.Random or
/// UserData, and never from instance state.
/// </summary>
public class LocalizationES : LocalizationBase {
	/// <summary>
	/// The empty constructor leaves nothing to initialize before the overrides are called.
	/// </summary>
	public LocalizationES() {
	}
	
	
	public override string main_menu_dealer() {
		return "CONCESIONARIO";
	}
	
	public override string main_menu_garage() {
		return "GARAJE";
	}
	
	public override string main_menu_upgrade() {
		return "MEJORAR";
	}
	
	public override string main_menu_next() {
		return "CARRERA";
	}
	
	public override string facebook_activate() {
		return "Inicio de sesión y obtener";
	}
	
	public override string facebook_login() {
		return "Iniciar sesión";
	}
	
	/*DEALER MENU*/
	
	public override string upgrade_engine() {
		return "Motor";
	}
	
	public override string upgrade_intake() {
		return "Tubo de escape";
	}
	
	public override string upgrade_handling() {
		return "Conducción";
	}
	
	public override string upgrade_tires() {
		return "Neumáticos";
	}
	
	public override string upgrade_weight() {
		return "Peso";
	}
	
	public override string upgrade_gearbox() {
		return "Transmisión";
	}
	
	public override string top_panel_back() {
		return "ATRÁS";
	}
				
	public override string donate_get_money_for_free() {
		// A single \n splits this label into two lines, while the English text uses two breaks for
		// three lines.
		return "OBTENER\nDINERO";
	}
					
	public override string donate_free() {
		return "gratis";
	}
	
	public override string donate_bonus() {
		return "bonificación";
	}
					
	
					/*MISC*/
	public override string misc_menu() {
		return "MENÚ";
	}
					
	public override string misc_ok() {
		return "Aceptar";
	}
						
	public override string misc_speed() {
		return "Km/h";
	}
	
	public override string misc_rate() {
		return "Puntuar";
	}
					
	public override string misc_buy() {
		return "Comprar";
	}
						
	public override string misc_yes() {
		return "Sí";
	}
						
	public override string misc_cancel() {
		return "Cancelar";
	}
						
	public override string misc_car_rating() {
		return "C.R.";
	}
						
						
						
	public override string misc_congratulations() {
		return "¡Enhorabuena!";
	}
						
	public override string misc_attention() {
		return "¡Atención!";
	}
						
	public override string misc_drift_points() {
		return "¡Puntos de derrape!";
	}
						
	public override string misc_welcome() {
		return "¡Bienvenido!";
	}
						
	public override string misc_fly() {
		// Ends with a space so a time value can be appended straight after the colon.
		return "Tiempo en el aire: ";
	}
	
	public override string misc_stars(int num) {
		// Singular only when num is exactly 1, so 1 gives "estrella" while 0, 2 or a negative
		// count give "estrellas".
		if (num == 1) {
			return "estrella";
		}
		else {
			return "estrellas";	
		}
	}
	
	
	public override string misc_not_button()
	{
		// A fresh two-entry list is created on every call.
		List<string> strs = new List<string> ();
		strs.Add ("¡Esto no es un botón!");
		strs.Add ("¡Esto no es un botón! Haz clic en el botón para cerrar la ventana de información.");
		// Random.Range with int bounds excludes the upper bound, so Count = 2 yields index 0 or 1
		// with equal chance.
		return strs[ (Random.Range(0, strs.Count)) ];
	}
	
	
	public override string lauhcn_cache_not_found() {
		return "Imposible encontrar la caché del juego. Elimínalo y vuelve a instalarlo.";
	}
						
	public override string lauhcn_error() {
		// The trailing space separates the label from the error text appended after it.
		return "Error: ";
	}
						
	
	public override string options_title() {
		return "Ajustes";
	}
						
	public override string options_sound() {
		return "Audio";
	}
						
	public override string options_music() {
		return "Música";
	}
						
	public override string options_quality() {
		return "Calidad";
	}
						
	public override string options_language() {
		return "Idioma";
	}
						
	public override string options_vibration() {
		return "Vibración";
	}
						
	public override string options_close() {
		return "Cerrar";
	}
					
	public override string options_auto_acceleration() {
		return "Aceleración automática";
	}
						
	public override string options_cam_control() {
		return "Camera Rotate";
	}
						
	public override string options_controls() {
		return "Conducción";
	}
						
	public override string options_sensitivity() {
		// The trailing space after the word is part of the returned text.
		return "Sensibilidad ";
	}
						
	public override string[] options_qualities() {
		// The order Bajo, Medio, Alto matches the English Low, Medium, High, since only the array
		// position connects a label to its level.
		return new string[] {
			"Bajo",
			"Medio",
			"Alto"
		};
	}
						
	public override string[] options_controlTypes() {
		// Kept in the same order as the English control types, since the entries are told apart
		// only by position.
		return new string[] {
			"Acelerómetro",
			"Joystick",
			"Borde de la pantalla"
		};
	}
						
	/*DEALER MENU*/
	public override string dealer_buy(){
		return "COMPRAR";
	}
						
	/*INGAME TEXT */
	public override string text_drift() {
		return "Derrapes";
	}
						
	public override string text_time() {
		return "Tiempo";
	}
						
	public override string text_quit() {
		return "¿Deseas realmente abandonar el juego?";
	}
						
	public override string text_donate() {
		// The slots run {0}{1}, then {2}{3} followed by " $", so the amount and anything passed in
		// {2} come before the sign, with a space. English puts the '$' first. The slot numbers are
		// unchanged, so the same four arguments fill either text, and fewer than four throw a
		// FormatException.
		return "¿Deseas realmente comprar\n{0}{1}[-]\npor {2}{3} $[-]?";
	}
						
	public override string text_buy_car() {
		return "¿Deseas realmente comprar\n{0}{1}[-]\npor {2}{3} $[-]?";
	}
						
	public override string text_buy_upgrade() {
		// Returns the same template as text_buy_car in this file, with the slots {0} to {3} in the
		// same places as the English text_buy_upgrade.
		return "¿Deseas realmente comprar\n{0}{1}[-]\npor {2}{3} $[-]?";
	}
						
	public override string text_set_current_car() {
		// {0} is placed ahead of the opening '¿', so anything passed there appears before the
		// question.
		return "{0}¿Elegir {1}{2}[-] como vehículo actual?";
	}
						
	public override string text_have_enough_money_to_buy_car() {
		// The price slot {3} is followed by " $" rather than preceded by it.
		return "{0}Comprar {1}{2}[-] por {3} $";
	}
						
	public override string text_dont_have_enough_money_to_buy_car() {
		// Slot 3 again carries the amount, written before the sign.
		return "{0}No dispones de dinero suficiente para comprar {1}{2}[-] por {3} $";
	}
						
	public override string text_set_current_car_from_class() {
		// Five slots, {0} to {4}. {4} is quoted after a space, and two '[-]' sequences follow it
		// before the rest of the question.
		return "{0}¿Elegir {1}{2} {3}'{4}' [-][-] como vehículo actual?";
	}
						
	public override string text_have_enough_money_to_buy_car_from_class() {
		// Six slots, with the price in {5} before " $"; supplying five arguments makes
		// string.Format throw.
		return "{0}Comprar {1}{2} {3}'{4}' [-][-] por {5} $";
	}
						
	public override string text_dont_have_enough_money_to_buy_car_from_class() {
		return "{0}No dispones de dinero suficiente para comprar {1}{2} {3}'{4}' [-][-] por {5} $";
	}
						
						
	/*INFO SCENE*/
	public override string mode_name(RaceMode mode) {
		// Returns the Spanish mode name for the three handled RaceMode values. Anything else, such
		// as an undefined cast integer, returns string.Empty.
		switch (mode) {
			case RaceMode.Drift:
				return "Drift";
			case RaceMode.Sprint:
				return "Sprint";
			case RaceMode.Time:
				return "Tiempo";
			default:
				return string.Empty;
			}
	}
						
	public override string info_race_title(int i = -1) {
		// The title is picked by where UserData.currentMode falls in
		// Enum.GetValues(typeof(RaceMode)), which is ordered by underlying value. These three
		// entries follow that order, as in the English set.
		string[] races = new string[] {
			"Sprint",
			"Drift",
			"Desafío de tiempo"
		};
		// Without an argument, the number shown is UserData.currentRace + 1: currentRace 4 gives
		// "5". A passed i, such as 7, is shown as "7" unchanged. A mode missing from the enum
		// values makes IndexOf return -1, and the array access throws.
		return races [System.Array.IndexOf (System.Enum.GetValues (typeof(RaceMode)), UserData.currentMode)] + " " + ((i == -1) ? 	(UserData.currentRace + 1).ToString() : i.ToString());
	}
						
	public override string info_opponents_title() {
		return "RIVALES";
	}
						
	public override string info_objectives_title() {
		return "OBJETIVO A LOGRAR PARA LA BONIFICACIÓN";
	}
						
	public override string info_requirements_title() {
		return "CONDICIONES";
	}
						
	public override string placesString(int place) {
		// place is a zero-based index from 0 to 2; 3 or a negative value throws
		// IndexOutOfRangeException.
		string[] strs = new string[] {
						"1.er puesto",
						"2.er puesto",
						"3.er puesto"
					};
		return strs[place];
	}
						
	public override string placesInRaceString(int place) {
		// Indices 0 to 4 map to "1.º" through "5.º"; anything else throws.
		string[] strs = new string[] {
						"1.º",
						"2.º",
						"3.º",
						"4.º",
						"5.º"
					};
		return strs[place];
	}
						
	public override string info_requirements_car() {
		return "Vehículo";
	}
						
	public override string info_requirements_car_class() {
		return "Tipo de vehículo";
	}	
						
	/* tier */
	public override string info_tier_capital(){
		// Upper-case version of the text returned by info_tier, used for headings.
		return "CIUDAD";
	}
						
	public override string info_tier() {
		return "Ciudad";
	}
						
	public override string info_tier_completed() {
		return "Superada";
	}
						
	public override string info_tier_stars_to_unlock() {
		return "Estrellas para desbloquear";
	}
						
	/*PAUSE SCENE*/
	public override string pause_continue() {
		return "Continuar";
	}
						
	public override string pause_restart() {
		return "Reiniciar";
	}
						
	public override string pause_options() {
		return "Ajustes";
	}
						
	public override string pause_mainmenu() {
		return "Menú principal";
	}
						
	public override string pause_string() {
		return "Pausa";
	}
						
	
	/*GAME SCENE*/
	public override string game_drift_total() {
		return "Puntos de derrape:";
	}
						
	public override string game_position() {
		return "Puesto";
	}
						
	public override string game_time_limit() {
		return "Tiempo de derrape:";
	}
						
	public override string game_time_total() {
		return "Tu tiempo:";
	}
						
	
	/*FINISH SCENE*/
	public override string finish_title() {
		return "FIN DE LA CARRERA";
	}
						
	public override string finish_place() {
		return "Tu puesto:";
	}
						
	public override string finish_time() {
		return "Tiempo:";
	}
						
	public override string finish_record() {
		return "Récord:";
	}
						
	public override string finish_drift() {
		return "Derrapes:";
	}
						
	public override string finish_objective() {
		return "Misión especial:";
	}
						
	public override string finish_objective_complete() {
		return "Superada";
	}
						
	public override string finish_objective_failed() {
		return "No superada";
	}
						
	public override string finish_cash() {
		return "Premio:";
	}
						
	public override string finish_new_personal_record() {
		return "Nuevo récord personal";
	}
						
	
	public override string objective_reward() {
		return "Recompensa";
	}
		
	public override string objective_no_collision() {
		return "¡Ni un solo arañazo!";
	}
						
	public override string objective_drift_points() {
		return "Puntos de derrape";
	}
						
	public override string objective_time_attack() {
		return "Acabar dentro de tiempo";
	}
						
	public override string objective_single_drift() {
		return "Máximo de derrapes";
	}
						
	public override string objective_max_speed() {
		return "Acelerar";
	}
						
	public override string objective_fly_time() {
		return "Tiempo en el aire";
	}
						
	public override string objective_complete() {
		// Ends with a space so the objective name can follow the colon; objective_failed below
		// does the same.
		return "Superada: ";
	}
						
	public override string objective_failed() {
		return "No superada: ";
	}
						
	public override string notification_unlocked() {
		return "Desbloqueada";
	}
						
	public override string notification_unlocked_new_car() {
		return "Vehículo desbloqueado";
	}
						
	public override string notification_receive_money() {
		// {0}{1} come before " $", and the literal "[-]" closes the amount before the exclamation
		// marks.
		return "Has conseguido una bonificación {0}{1} $[-]!!";
	}
						
	public override string notification_all_races_won() {
		// {0} is the number of races, and {1}{2} the amount written before " $[-]".
		return "Has completado cada una de las {0} carreras y has conseguido {1}{2} $[-]. ¡Inténtalo de nuevo para obtener el máximo número de estrellas!";
	}
						
	public override string notification_all_races_won_excellent() {
		// Keeps three slots, {0} to {2}, with {1}{2} before " $[-]" as in the message above.
		return "Eres el campeón del modo {0}. ¡Has demostrado un rendimiento excepcional y has conseguido {1}{2} $[-]!";
	}
						
	public override string notification_offer_to_buy() {
		return "¿Deseas comprarlo?";
	}
						
	public override List<string> note_button_no() {
		// Returns a new four-entry list on each call; "No" appears at both index 0 and index 1.
		List<string> strings = new List<string> ();
		strings.Add ("No");
		strings.Add ("No");
		strings.Add ("No, gracias");
		strings.Add ("Ahora no");
		
		return strings;
	}
						
	public override List<string> note_button_yes() {
		// Four entries, mirroring note_button_no in shape, with "Comprar" at index 1 and index 2.
		List<string> strings = new List<string> ();
		strings.Add ("Sí");
		strings.Add ("Comprar");
		strings.Add ("Comprar");
		strings.Add ("¡Por supuesto!");
		
		return strings;
	}
						
	public override string loading_main_text(int n = -1) {
		// Nine tips, with index 0 being the first-load notice.
		string[] arr = new string[] {
			"La carga inicial puede tardar un poco...",
			"Intenta no chocar contra tus adversarios para no perder velocidad.",
			"Be a good person!",
			"Aunque no puedas ganar la carrera, debes intentar acabarla para conseguir bonificaciones de derrape.",
			"Moderniza tus vehículos para mejorar tus resultados.",
			"Mejorar el motor y el tubo de escape puede incrementar tu velocidad punta.",
			"Para conseguir más puntos de derrape, mejora tu conducción y los neumáticos.",
			"Mejora tu transmisión y aligera el chasis para alcanzar la aceleración máxima.",
			"Si necesitas más dinero, intenta conseguirlo derrapando."
		};
		
		// A given n indexes the tip directly and must be from 0 to 8, or the access throws.
		if (n != -1) {
			return arr[n];
		} else {
			// Random.Range(0, 8) gives 0 to 7, and adding 1 moves it to 1 to 8. Index 0 is
			// therefore never chosen at random and shows only when n = 0 is passed.
			return arr[Random.Range (0, arr.Length - 1) + 1];
		}
	}
						
	public override string loading_unpacking() {
		return "Descomprimiendo...";
	}
						
	public override string loading_loading() {
		return "Cargando...";
	}
						
	public override string loading_game_progress() {
		// The trailing space keeps an appended progress value apart from the colon.
		return "Progreso: ";
	}
						
						/* TRAINING RACES */
	public override string training_done_first() {
		return "¡Enhorabuena! Has obtenido suficientes puntos de derrape. ¡Prepárate para la próxima carrera!";
	}

	public override string training_fail_first() {
		// {0} is the drift-point target the player must reach.
		return "Para poder continuar, debes conseguir {0} puntos de derrape y acabar dentro del tiempo exigido. ¡Inténtalo de nuevo!";
	}

	public override string training_done_second() {
		// The leading spaces and the embedded \n indent the two paragraphs and are returned as
		// part of the text.
		return "      ¡Habías conseguido adelantar a todos tus adversarios! Sin embargo, el esfuerzo fue en vano...\n      Aquella noche, la policía consiguió seguirles la pista a todos los participantes de la carrera. Mientras intentabas escapar, perdiste el control de tu coche y sufriste un accidente. Afortunadamente, has sobrevivido, pero tu coche… Sin embargo, no todo estaba perdido. Todavía te quedaba algún dinero y decidiste continuar con tu lucha por conseguir el título de campeón de Need for Drift.";
	}

	public override string training_fail_second() {
		return "Para poder continuar, debes conseguir {0} puntos de derrape y acabar en primer lugar. ¡Inténtalo de nuevo!";
	}

	public override string training_welcome() {
		// \n\n inserts a blank line before the challenge description, where {0} gives the required
		// points.
		return "     ¡Bienvenido al mundo de las carreras urbanas de Need For Drift! ¡Supera todas sus pruebas y hazte con el título de campeón!!\n\n      Se trata de una carrera de derrapes en la que debes conseguir {0} puntos.";
	}

	public override string training_use_brake() {
		return "     Prepárate: la siguiente curva es muy complicada. Utiliza el freno de mano al mismo tiempo que giras el coche.";
	}

	public override string training_drift_points() {
		return "     Los puntos de derrape se acumulan mientras vas derrapando. Después de la carrera, dichos puntos se cambian por dinero, por lo que, incluso aunque no ganes, es recomendable terminar. Recuerda que el tiempo que tienes para derrapar es limitado, por lo que, una vez concluido, los puntos dejarán de contar.";
	}

	public override string training_options() {
		return "     El juego permite cambiar su funcionamiento y ajustes en cualquier momento. ¡Personaliza la configuración y hazte con el título de campeón!";
	}

	public override string training_objectives() {
		return "     Muchas de las carreras cuentan con misiones especiales que deberás completar para conseguir más estrellas y dinero. Si existiesen varias condiciones, todas ellas deben completarse en una única carrera. Para que la misión se tenga en cuenta, deberás finalizar la carrera en primera posición.";
	}

	public override string training_opponents() {
		// {0} is the drift-point target for this race.
		return "     ¡Ahora ya estás preparado para competir con adversarios! Acaba en primer lugar y consigue {0} puntos de derrape para poder continuar.";
	}

	public override string training_mode1() {
		return "     Aquí puedes seleccionar la vista de la carrera. Cuando efectúes una selección, se abrirá la lista de trazados. En primer lugar, selecciona una carrera de derrapes. Tu objetivo principal es reunir tantos puntos de derrape como te resulte posible.";
	}

	public override string training_mode2() {
		return "     Ahora puedes acceder a las carreras cortas de velocidad. Este tipo de carreras, a diferencia de otras, se desbloquean a medida que se van completando.";
	}

	public override string training_mode3() {
		return "     Carreras de tiempo. Al igual que las de derrapes, es posible acceder inmediatamente a todas estas carreras, si bien para poder participar se necesita un vehículo especial.";
	}

	public override string training_buy_car() {
		return "     Selecciona un vehículo para participar en estas carreras.";
	}

	public override string drift_nice()
	{
		// The drift_* overrides return fixed praise texts without arguments; nothing here decides
		// which one is shown.
		return "¡Buen derrape!";
	}
	
	
	public override string drift_great()
	{
		return "¡Excelente derrape!";
	}

	public override string drift_excellent()
	{
		return "¡Fantástico!";
	}
	
	public override string drift_amazing()
	{
		return "¡INCREÍBLE!";
	}
	
	public override string drift_godlike()
	{
		return "¡DIOS DEL DERRAPE!";
	}
	
	public override string drift_holyshit()
	{
		return "¡PENOSO!";
	}

	public override string drift_wtf()
	{
		return "¡CÓMETE ESA!";
	}

	public override string drift_enough()
	{
		return "¡DRIFTUOSO!";
	}

	public override string bonus_upgrade_confirm()
	{
		// {0} is placed after "tu" as the thing being upgraded, and {1} is the price written
		// before " $".
		return "Para aspirar a ganar carreras, puedes mejorar totalmente el rendimiento de tu {0} por solo {1} $.";
	}
	
	public override string bonus_action_confirm()
	{
		// {1:#,###,###} groups digits in threes, so 25000 becomes "25,000" in a comma-grouping
		// culture, and 0 yields an empty string. {0} is followed by " %", and {2} and {3} are the
		// new and old prices.
		return "Puedes acceder a un descuento exclusivo del {0} % en cualquier compra de {1:#,###,###} $. Precio {2} $ (Antes: {3} $)";
	}
	
	public override string bonustypes_bonusupgrade()
	{
		return "Mejora con bonificación";
	}
	
	public override string bonustypes_action()
	{
		return "Venta";
	}
	
	public override string rate_game_invite_text() {
		// {0} is the credit reward for rating the game.
		return "¡Puntúa el juego y consigue una recompensa de {0} créditos!";
	}
	
	public override string lockScene_continuePlaying_text()
	{
		// The lockScene_* fragments carry no joining spaces or punctuation, so the spacing between
		// them comes from wherever they are combined.
		return "Para seguir jugando";
	}
	public override string lockScene_getFullVersion_text()
	{
		return "obtener la versión completa de";
	}
	public override string lockScene_or_text()
	{
		return "O";
	}
	public override string lockScene_download_text()
	{
		return "descargar";
	}
	public override string lockScene_onGooglePlay_text()
	{
		return "en Google Play";
	}
	public override string lockScene_playForFree_text()
	{
		return "y juega gratis";
	}

}
