/*
 * Russian overrides of LocalizationBase's string members. Most return a constant, while a few
 * choose a form by number, pick a random variant or build a title from the current race state.
 * Strings with numbered placeholders are templates that callers fill in. The placeholder numbers
 * and the bracketed tokens decide where each argument lands, so keep them when the wording
 * changes.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class LocalizationRU : LocalizationBase
{
	public LocalizationRU () : base () {
	}
	
	public override string main_menu_dealer () { return "МАГАЗИН"; }
	public override string main_menu_garage () { return "ГАРАЖ"; }
	public override string main_menu_upgrade () { return "АПГРЕЙД"; }
	public override string main_menu_next () { return "ГОНКА"; }
	
	public override string facebook_activate () { return "Подключи и получи"; }
	public override string facebook_login () { return "Войти"; }
	
	public override string upgrade_engine () { return "Двигатель"; }
	public override string upgrade_intake () { return "Выхлоп"; }
	public override string upgrade_handling () { return "Управление"; }
	public override string upgrade_tires () { return "Шины"; }
	public override string upgrade_weight () { return "Вес"; }
	public override string upgrade_gearbox () { return "Коробка"; }
	
	public override string top_panel_back () { return "НАЗАД"; }
	/// <summary>
	/// The \n splits the caption over two lines.
	/// </summary>
	public override string donate_get_money_for_free () { return "ПОЛУЧИТЬ\nДЕНЬГИ"; }
	public override string donate_free () { return "даром"; }
	public override string donate_bonus () { return "бонус"; }

	public override string misc_menu () { return "МЕНЮ"; }
	public override string misc_ok () { return "OK"; }
	public override string misc_speed () { return "Км/ч"; }	
	public override string misc_rate () { return "Оценить"; }
	public override string misc_buy () { return "Купить"; }
	public override string misc_yes () { return "Да"; }
	public override string misc_cancel () { return "Отмена"; }
	public override string misc_car_rating () { return "C.R."; }
	public override string misc_congratulations () { return "Поздравляем!"; }
	public override string misc_attention () { return "Внимание!"; }
	public override string misc_drift_points () { return "Очки дрифта!"; }
	public override string misc_welcome () { return "Добро пожаловать!"; }	
	public override string misc_fly () { return "Полет: "; }
	
	
	/// <summary>
	/// Chooses the Russian plural form for a star count from its last two digits. Counts ending in
	/// 1, such as 1, 21 or 101, give the singular. Endings 2 to 4, as in 22 to 24, give the
	/// few-form. Everything else, including 0, 5 to 20 and 111, gives the many-form. For 112,
	/// lastTwoDigits is 12 and lastDigit is 2, but 12 lies in 10..20, so the many-form is returned.
	/// </summary>
	public override string misc_stars(int num) {
		int lastTwoDigits = num % 100;
		// Takes the last decimal digit of lastTwoDigits; a negative num gives a negative
		// lastTwoDigits, whose string ends in a digit too, so lastDigit is still 0..9.
		int lastDigit = Int32.Parse(lastTwoDigits.ToString().Substring(lastTwoDigits.ToString().Length - 1));
		if (lastDigit == 1 && lastTwoDigits != 11) {
			return "звезда";
		}
		if (lastDigit >= 2 && lastDigit <= 4) {
			// Excludes 12 to 14, whose last digit alone would pick the few-form.
			if (lastTwoDigits < 10 || lastTwoDigits > 20) {
				return "звезды";
			}
		}
		return "звёзд";		 			
	}
	public override string misc_not_button () { 
		List<string> variants = new List<string> () {
			"Это не кнопка!",
			"Это не кнопка! Нажми её, чтобы закрыть подсказку."
		};
		// Random.Range with int arguments excludes the upper bound, so this picks index 0 or 1
		// with equal chance. Repeated calls may return different texts.
		return variants[UnityEngine.Random.Range (0, variants.Count)];		 
	}
	
	public override string lauhcn_cache_not_found () { return "Кэш игры не найден! Удалите игру и попробуйте установить заново."; }
	/// <summary>
	/// The prefix ends with a colon and a space, so an error message can be appended directly.
	/// </summary>
	public override string lauhcn_error () { return "Ошибка: "; }
	
	public override string options_title () { return "Настройки"; }
	public override string options_sound () { return "Звуки"; }
	public override string options_music () { return "Музыка"; }
	public override string options_quality () { return "Качество"; }
	public override string options_language () { return "Язык"; }
	public override string options_vibration () { return "Вибрация"; }
	public override string options_close () { return "Закрыть"; }
	public override string options_auto_acceleration () { return "Авто газ"; }
	public override string options_cam_control () { return "Поворот камеры"; }
	public override string options_controls () { return "Управление"; }
	public override string options_sensitivity () { return "Чувствит."; }
	/// <summary>
	/// Each call builds a new array, so a caller can change it without affecting later calls. The
	/// three labels run from low to high.
	/// </summary>
	public override string[] options_qualities () { return new String[] {"Низкое", "Среднее", "Высокое"}; }
	/// <summary>
	/// Three control type labels in a fixed order, with a new array built on each call, as in
	/// options_qualities.
	/// </summary>
	public override string[] options_controlTypes () { return new String[] {"Акселерометр", "Джойстик", "Края экрана"}; }	
	
	public override string dealer_buy () { return "КУПИТЬ"; }	
	
	public override string text_drift () { return "Дрифт"; }
	public override string text_time () { return "Время"; }
	
	public override string text_quit () { return "Вы действительно хотите выйти из игры?"; }		
	/// <summary>
	/// A purchase prompt with four arguments: {0} comes right before the item {1}, and {2} comes
	/// right before the price {3}. Each pair is closed by [-]. text_buy_car returns the same text.
	/// </summary>
	public override string text_donate () { return "Вы действительно хотите купить\n{0}{1}[-]\nза {2}${3}[-]?"; }
	public override string text_buy_car () { return "Вы действительно хотите купить\n{0}{1}[-]\nза {2}${3}[-]?"; }
	/// <summary>
	/// Takes the same arguments as text_donate, but the price stays on the same line as the item.
	/// </summary>
	public override string text_buy_upgrade () { return "Вы действительно хотите купить\n{0}{1}[-] за {2}${3}[-]?"; }
	
	public override string text_set_current_car () { return "{0}Выбрать {1}{2}[-] в качестве текущей машины?"; }
	/// <summary>
	/// Here the price is {3} after a literal dollar sign, with no separate argument before it.
	/// </summary>
	public override string text_have_enough_money_to_buy_car () { return "{0}Купить {1}{2}[-] за ${3}"; }
	public override string text_dont_have_enough_money_to_buy_car () { return "{0}У вас недостаточно денег для покупки {1}{2}[-] за ${3}"; }
	
	/// <summary>
	/// The class variants take six arguments: {3} comes before a quoted {4}, two [-] tokens close
	/// the pair, and the price moves to {5}.
	/// </summary>
	public override string text_set_current_car_from_class () { return "{0}Выбрать {1}{2} {3}'{4}' [-][-] в качестве текущей машины?"; }
	public override string text_have_enough_money_to_buy_car_from_class () { return "{0}Купить {1}{2} {3}'{4}' [-][-] за ${5}"; }
	public override string text_dont_have_enough_money_to_buy_car_from_class () { return "{0}У вас недостаточно денег для покупки {1}{2} {3}'{4}' [-][-] за ${5}"; }
	
	/// <summary>
	/// A mode outside the three cases returns an empty string instead of throwing.
	/// </summary>
	public override string mode_name(RaceMode mode) {
		switch (mode) {
		case RaceMode.Drift:
			return "Дрифт";
		case RaceMode.Sprint:
			return "Спринт";
		case RaceMode.Time:
			return "На Время";
		default:
			return string.Empty;	
		}
	}
	
	/// <summary>
	/// Picks the mode name by the position of UserData.currentMode in
	/// Enum.GetValues(typeof(RaceMode)), which lists values in ascending order, so the three names
	/// must follow that order. With i left at -1, the zero-based UserData.currentRace is shown
	/// one-based, so race 0 becomes 1. Any other i is shown unchanged.
	/// </summary>
	public override string info_race_title (int i=-1) { 
		return new [] {"Спринт", "Дрифт", "Гонка На Время"}[Array.IndexOf(Enum.GetValues(typeof(RaceMode)), UserData.currentMode)] +" "+(i==-1 ? UserData.currentRace+1 : i); }
	public override string info_opponents_title (){return "СОПЕРНИКИ"; }
	public override string info_objectives_title () { return "БОНУСНАЯ ЗАДАЧА"; }
	public override string info_requirements_title () { return "ТРЕБОВАНИЯ"; }
	/// <summary>
	/// place is zero-based and only 0 to 2 are valid. A larger index throws
	/// IndexOutOfRangeException.
	/// </summary>
	public override string placesString (int place) { return new [] {"1-е место", "2-е место", "3-е место"}[place]; }
	/// <summary>
	/// Uses the same zero-based indexing for positions within a race, valid from 0 to 4.
	/// </summary>
	public override string placesInRaceString (int place) { return new [] {"1-й", "2-й", "3-й", "4-й", "5-й"}[place]; }
	
	public override string info_requirements_car () { return "Машина"; }
	public override string info_requirements_car_class () { return "Класс машины"; }
	
	public override string info_tier_capital() { return "ГОРОД"; }
	public override string info_tier() { return "Город"; }
	public override string info_tier_completed() { return "Прогресс"; }
	public override string info_tier_stars_to_unlock() { return "Звёзд до разблокировки"; }
	
	public override string pause_continue() { return "Продолжить"; }
	public override string pause_restart() { return "Рестарт"; }
	public override string pause_options() { return "Настройки"; }
	public override string pause_mainmenu() { return "Главное меню"; }
	public override string pause_string() { return "Пауза"; }	
	
	public override string game_drift_total () { return "Очки дрифта:"; }
	public override string game_position () { return "Позиция"; }
	public override string game_time_limit () { return "Дрифттайм"; }
	public override string game_time_total () { return "Ваше время"; }
		
	public override string finish_title () {return "ГОНКА ЗАВЕРШЕНА"; }	
	public override string finish_place () {return "Ваше место:"; }
	public override string finish_time () {return "Время:"; }
	public override string finish_record () {return "Рекорд:"; }
	public override string finish_drift () {return "Дрифт:"; }
	public override string finish_objective () {return "Доп. задача:"; }
	public override string finish_objective_complete () {return "Выполнена"; }
	public override string finish_objective_failed () {return "Провалена"; }
	public override string finish_cash () {return "Приз:"; }
	public override string finish_new_personal_record () { return "Новый Личный Рекорд"; }
		
	public override string objective_reward () { return "Награда"; }
	public override string objective_no_collision () { return "Не поцарапай!"; }
	public override string objective_drift_points () { return "Очки дрифта"; }
	public override string objective_time_attack () { return "Уложиться за время"; }
	public override string objective_single_drift () { return "Максимальный дрифт"; }
	public override string objective_max_speed () { return "Разогнаться до"; }
	public override string objective_fly_time () { return "Полет"; }
	public override string objective_complete () { return "Выполнено: "; }
	public override string objective_failed () { return "Провалено: "; }
		
	public override string notification_unlocked () { return "Разблокировано"; }
	public override string notification_unlocked_new_car () { return "Разблокирована машина"; }
	/// <summary>
	/// {0} precedes the dollar sign and the amount {1}, which [-] closes, the same layout the
	/// purchase prompts use.
	/// </summary>
	public override string notification_receive_money () { return "Вы получили бонус {0}${1}[-]!!"; }
	/// <summary>
	/// Takes three arguments: {0} sits in the running text, then {1}${2}[-] carries the reward.
	/// </summary>
	public override string notification_all_races_won () { return "Вы прошли все гонки {0} и заработали {1}${2}[-]! Теперь пройдите их на максимум звезд!"; }
	public override string notification_all_races_won_excellent () { return "Вы Чемпион режима {0}! Вы показали великолепный результат и получаете {1}${2}[-]! "; }
	public override string notification_offer_to_buy () { return "Хотите её купить?"; }
	/// <summary>
	/// Each call builds a new list of four entries. note_button_yes also returns four.
	/// </summary>
	public override List<string> note_button_no () { return new List<string>() {"Нет", "Нет", "Нет, спасибо", "Не сейчас"}; }
	public override List<string> note_button_yes () { return new List<string>() {"Да", "Купить", "Купить", "Конечно!"}; }
	
	/// <summary>
	/// A tip index n from 0 to 7 returns that tip directly. With the default of -1, Random.Range(0,
	/// 7) gives 0 to 6, and adding 1 shifts this to 1 to 7, so the first tip appears only when
	/// requested by index 0. For example, a random 6 selects tips[7], the last one.
	/// </summary>
	public override string loading_main_text (int n = -1) {
		var tips = new String[] {
			"Первая загрузка может занять некоторое время...",      			
			"Избегайте столкновений с оппонентами, чтобы не потерять скорость.",
			"Если выиграть гонку уже не получается, завершите её, чтобы получить бонус за дрифт.",
			"Прокачивайте машину для получения лучших результатов.",
			"Прокачка двигателя и выхлопной системы увеличивает максимальную скорость.",
			"Чтобы зарабатывать больше очков дрифта, прокачивайте управление и шины.",
			"Прокачивайте коробку передач и облегчайте корпус, чтобы добиться максимального ускорения.",
			"Если нужны дополнительные деньги, старайтесь выполнять больше дрифта."
		};
		if (n != -1) {
		return tips[n];
	}
		return tips[UnityEngine.Random.Range (0, tips.Length - 1) + 1];		
	}
		
	public override string loading_unpacking () { return "Распаковка..."; }
	public override string loading_loading () { return "Загрузка..."; }
	public override string loading_game_progress () { return "Прогресс: "; }
	
	public override string training_done_first () { return "Поздравляем, вы набрали достаточно очков дрифта! Приготовьтесь к следующему соревнованию!"; }
	/// <summary>
	/// {0} is the drift-point total named in the text. training_fail_second uses the same
	/// placeholder.
	/// </summary>
	public override string training_fail_first () { return "Для продолжения вам нужно набрать {0} очков дрифта и уложиться в отведенное время. Попытайтесь ещё раз!"; }
	
	/// <summary>
	/// The leading spaces and \n breaks are part of the displayed text, so paragraph indents come
	/// from the strings themselves.
	/// </summary>
	public override string training_done_second () { return "      Вы обошли соперников! Но дальше всё пошло не так гладко...\n      Этой ночью полиции удалось выследить всех участников заезда. Пытаясь уйти от погони, вы не справились с управлением, и попали в аварию. К счастью вы уцелели, но вот ваша машина... Но ещё не все потеряно. У вас остались деньги и вы решаете продолжить борьбу за титул чемпиона Need for Drift!"; }
	public override string training_fail_second () { return "Для продолжения вам нужно набрать {0} очков дрифта и занять первое место. Попытайтесь ещё раз!"; }
	
	public override string training_welcome () { 
		// {0} is again the required drift-point total, and \n\n leaves a blank line before it.
		return "     Добро пожаловать в мир уличных гонок Need For Drift! Пройдите все испытания и завоюйте титул чемпиона!\n\n      Это дрифт-заезд, в котором вам нужно набрать {0} очков."; }
	public override string training_use_brake () { 
		return "     Приготовьтесь, следующий поворот довольно сложный. Используйте ручной тормоз и одновременно поворачивайте машину в сторону."; }
	
	public override string training_drift_points () { 
		return "     Во время скольжения вам начисляются очки дрифта. При завершении гонки их обменяют на деньги, так что, даже если вы проигрываете, имеет смысл завершить гонку! Помните, что время для дрифта ограничено и по его истечении набранные очки не засчитываются!"; }
	
	public override string training_options () { 
		return "     В любой момент вы можете изменить управление и настройки игры. Подберите параметры себе по душе и завоюйте титул чемпиона!"; }
	
	public override string training_objectives () { 
		return "     На некоторых гонках есть специальные задания, за выполнение которых вы получите дополнительную звезду и денежное вознаграждение. Если условий несколько, их нужно выполнить за один заезд. Чтобы задание было засчитано, необходимо занять первое место в гонке!"; }
	
	/// <summary>
	/// Uses the same {0} drift-point placeholder as the failure texts.
	/// </summary>
	public override string training_opponents () { return "     Теперь вам предстоит гонка с соперниками! Займите первое место и наберите {0} очков дрифта для продолжения!"; }
	
	public override string training_mode1 () { return "     Здесь выбирается вид гонок. Когда вы сделаете выбор, откроется список трасс. Для начала поучавствуйте в дрифт-заезде. Ваша главная задача - набрать как можно больше очков дрифта."; }
	public override string training_mode2 () { return "     Теперь доступен спринт. Гонки этого режима открываются по мере их прохождения, в отличие от остальных режимов."; }
	public override string training_mode3 () { return "     Режим на время. Как и в режиме дрифт, все гонки доступны сразу, но для участия требуется специальная машина. Финишируйте как можно быстрее, чтобы занять лучшее место."; }
	public override string training_buy_car () { return "Выберите машину для участия в гонках."; }
	
	public override string drift_nice () { return "Хороший дрифт!"; }
	public override string drift_great () { return "Отличный дрифт!"; }
	public override string drift_excellent () { return "Превосходно!"; }
	public override string drift_amazing () { return "ПОТРЯСНО!!"; }
	public override string drift_godlike () { return "БОГ ДРИФТА!!"; }
	public override string drift_holyshit () { return "СВЯТОЕ ДЕРЬМО!!!"; }
	public override string drift_wtf () { return "ОБДРИФТИТЬСЯ!"; }
	public override string drift_enough () { return "ОБОСРАТЬСЯ!"; }

	/// <summary>
	/// {0} receives the upgrade name, and {1} the price after a dollar sign.
	/// </summary>
	public override string bonus_upgrade_confirm () { return "Для победы в гонках вы можете полностью улучшить характеристику {0} всего за ${1}!"; }
	
	/// <summary>
	/// {1:#,###,###} prints the amount with the current culture's group separator: 1500000 becomes
	/// 1,500,000 under an English culture. Because the format has only # digits, a zero amount
	/// prints as an empty string. {0} is followed by a literal percent sign.
	/// </summary>
	public override string bonus_action_confirm () { return "Вам доступна уникальная скидка {0}% на приобретение ${1:#,###,###}! Цена: ${2} (Старая цена: ${3})";	}
	
	public override string bonustypes_bonusupgrade () { return "Бонусное улучшение"; }
	public override string bonustypes_action () { return "Акция"; }
	
	/// <summary>
	/// {0} is the reward amount shown in the invitation.
	/// </summary>
	public override string rate_game_invite_text () { return "Оцените игру и получите награду {0} кредитов!"; }
	
	/// <summary>
	/// The lockScene members return separate short fragments rather than one sentence.
	/// </summary>
	public override string lockScene_continuePlaying_text () { return "Чтобы продолжить играть"; }
	public override string lockScene_getFullVersion_text () { return "купи полную версию"; }
	
	public override string lockScene_or_text () { return "ИЛИ"; }
	
	public override string lockScene_download_text () { return "скачай"; }
	public override string lockScene_onGooglePlay_text () { return "с Google Play"; }
	public override string lockScene_playForFree_text () { return "и играй БЕСПЛАТНО"; }
	
}
