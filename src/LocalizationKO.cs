/*
 * Supplies the Korean text for every LocalizationBase member; LocalizationNFD.SetLocalization
 * creates an instance when Lang.Korean is chosen and then reads all strings through it. Most
 * overrides return a fixed literal, and several return composite-format templates whose numbered
 * slots the caller fills, with [-] as NGUI's end-of-colour marker. A few compute their result:
 * misc_not_button and loading_main_text pick a line through UnityEngine.Random, info_race_title
 * reads UserData's current mode and race, and the place methods index a small array by their
 * argument.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class LocalizationKO : LocalizationBase
{
	public override string main_menu_dealer ()
	{
		return "딜러십";
	}
	
	public override string main_menu_garage ()
	{
		return "차고";
	}
	
	public override string main_menu_upgrade ()
	{
		return "업그레이드";
	}
	
	public override string main_menu_next ()
	{
		return "레이스";
	}
	
	public override string facebook_activate ()
	{
		return "Login and get";
	}

	public override string facebook_login ()
	{
		return "Login";
	}
		
	public override string upgrade_engine ()
	{
		return "엔진";
	}
	
	public override string upgrade_intake ()
	{
		return "배기";
	}
	
	public override string upgrade_handling ()
	{
		return "핸들링";
	}
	
	public override string upgrade_tires ()
	{
		return "타이어";
	}
	
	public override string upgrade_weight ()
	{
		return "무게";
	}
	
	public override string upgrade_gearbox ()
	{
		return "변속기";
	}
	
	public override string top_panel_back ()
	{
		return "뒤로";
	}

	public override string donate_get_money_for_free ()
	{
		return "가져오기\n현금";
	}

	public override string donate_free ()
	{
		return "무료";
	}

	public override string donate_bonus ()
	{
		return "보너스";
	}
	
	public override string misc_menu ()
	{
		return "메뉴";
	}
	
	public override string misc_ok ()
	{
		return "확인";
	}
	
	public override string misc_speed ()
	{
		return "km/시간";
	}
	
	public override string misc_rate ()
	{
		return "평가";
	}
	
	public override string misc_buy ()
	{
		return "구입";
	}
	
	public override string misc_yes ()
	{
		return "예";
	}
	
	public override string misc_cancel ()
	{
		return "취소";
	}
	
	public override string misc_car_rating ()
	{
		return "C.R.";
	}

	public override string misc_congratulations ()
	{
		return "축하합니다!";
	}

	public override string misc_attention ()
	{
		return "주의!";
	}

	public override string misc_drift_points ()
	{
		return "드리프트 포인트";
	}

	public override string misc_welcome ()
	{
		return "환영합니다!";
	}
	
	public override string misc_fly ()
	{
		// Ends in a colon and space, so a value appended straight after it stays separated from
		// the label.
		return "에어타임: ";
	}
	
	public override string misc_stars( int num)
	{
		return "별";
	}
	
	public override string misc_not_button ()
	{
		List<string> lines = new List<string>();
		lines.Add("버튼이 아닙니다!"); 
		lines.Add("버튼이 아닙니다! 팁 창을 닫으려면 해당 버튼을 클릭하세요.");
		// A new two-item list is built on every call. The int overload of Random.Range excludes
		// its upper bound, so Range(0, 2) yields 0 or 1 and each tip appears about half the time.
		return lines[UnityEngine.Random.Range(0,lines.Count)];
	}

	public override string lauhcn_cache_not_found ()
	{
		return "게임 캐시를 찾지 못했습니다! 게임을 삭제하고 다시 설치하세요.";
	}

	public override string lauhcn_error ()
	{
		// Like misc_fly, this ends in ': ' so appended text stays separated.
		return "오류: ";
	}

	//OPTIONS
	public override string options_title ()
	{
		return "설정";
	}
	
	public override string options_sound ()
	{
		return "사운드";
	}
	
	public override string options_music ()
	{
		return "음악";
	}
	
	public override string options_quality ()
	{
		return "품질";
	}
	
	public override string options_language ()
	{
		return "언어";
	}
	
	public override string options_vibration ()
	{
		return "진동";
	}
	
	public override string options_close ()
	{
		return "닫기";
	}
	
		
	public override string options_auto_acceleration ()
	{
		return "오토 가스";
	}
	
	public override string options_cam_control ()
	{
		return "Camera Rotate";
	}
	
	public override string options_controls ()
	{
		return "핸들링";
	}
	
	public override string options_sensitivity ()
	{
		return "감도";
	}
	
	/// <summary>
	/// Three entries, low, medium and high, in a new array on each call.
	/// </summary>
	public override string[] options_qualities ()
	{
		return new string[] {"낮음",
			"중간",
			"높음"};
	}
	
	public override string[] options_controlTypes()
	{
		return new string[] {"가속도계",
			"조이스틱",
			"화면의 가장자리"};
	}
	
	//DEALER	
	public override string dealer_buy ()
	{
		return "구입";
	}
	
	//top panel
	public override string text_drift ()
	{
		return "드리프트";
	}
	
	public override string text_time ()
	{
		return "시간";
	}

	public override string text_quit ()
	{
		return "게임을 나가시겠습니까?";
	}

	/// <summary>
	/// Same template as text_buy_car and text_buy_upgrade. It has four slots, {0} to {3}, with {3}
	/// printed right after a literal $. Passed to string.Format with fewer than four arguments, it
	/// throws FormatException.
	/// </summary>
	public override string text_donate ()
	{
		return "{0}{1}[-]\n({2}${3}[-]용)\n을(를) 구입하시겠습니까?";
	}

	public override string text_buy_car ()
	{
		return "{0}{1}[-]\n({2}${3}[-]용)\n을(를) 구입하시겠습니까?";
	}

	public override string text_buy_upgrade ()
	{
		return "{0}{1}[-]\n({2}${3}[-]용)\n을(를) 구입하시겠습니까?";
	}

	/// <summary>
	/// Three slots, {0} to {2}, with a single [-] after {2} closing one colour span.
	/// </summary>
	public override string text_set_current_car ()
	{
		return "{0}{1}{2}[-]을(를) 현재 자동차로 선택하시겠습니까?";
	}

	public override string text_have_enough_money_to_buy_car ()
	{
		return "{0}{1}{2}[-](${3}용) 구입";
	}

	public override string text_dont_have_enough_money_to_buy_car ()
	{
		return "{0}{1}{2}[-](${3}용)을(를) 구입할 현금이 부족합니다.";
	}

	/// <summary>
	/// Five slots, {0} to {4}, with {4} shown in quotes and two [-] markers closing two nested
	/// colour spans. The two _from_class siblings below add a price slot, {5}.
	/// </summary>
	public override string text_set_current_car_from_class ()
	{
		return "{0}{1}{2} {3}'{4}' [-][-]을(를) 현재 자동차로 선택하시겠습니까?";
	}
	
	public override string text_have_enough_money_to_buy_car_from_class ()
	{
		return "{0}{1}{2} {3}'{4}' [-][-](${5}용) 구입";
	}
	
	public override string text_dont_have_enough_money_to_buy_car_from_class ()
	{
		return "{0}{1}{2} {3}'{4}' [-][-](${5}용)을(를) 구입할 현금이 부족합니다.";
	}

	public override string mode_name (RaceMode mode)
	{
		switch (mode)
		{
			case RaceMode.Drift:
				return "드리프트";
			case RaceMode.Sprint:
				return "스프린트";
			case RaceMode.Time:
				return "시간 도전 과제";
			// Any RaceMode value other than these three falls through to an empty string rather
			// than throwing.
			default:
				return String.Empty;
		}
	}
	
	public override string info_race_title (int i = -1)
	{
		string[] modes = new string[] 
		{"스프린트", 
		"드리프트",
		"시간 도전 과제"};
		// Enum.GetValues returns RaceMode values sorted by their underlying numbers, and IndexOf
		// finds UserData.currentMode's position among them. So the modes array (Sprint, Drift,
		// Time here) must follow that same order, unlike mode_name, which switches by value. With
		// i = -1 the number is UserData.currentRace + 1, so race 0 shows as 1; any other i is
		// printed as given.
		return modes[Array.IndexOf(Enum.GetValues(typeof(RaceMode)), UserData.currentMode)]
			+ " "+(i == -1? (UserData.currentRace + 1).ToString() : i.ToString());
	}
	
	public override string info_opponents_title ()
	{
		return "라이벌";
	}
	
	public override string info_objectives_title ()
	{
		return "보너스 목표";
	}
	
	public override string info_requirements_title ()
	{
		return "상태";
	}
	
	/// <summary>
	/// place is zero-based: 0 to 2 return first to third place, and any other value throws
	/// IndexOutOfRangeException.
	/// </summary>
	public override string placesString( int place)
	{
		return new String[] {"1차 자리",
			"2차 자리",
			"3차 자리"}[place];
	} 

	/// <summary>
	/// Uses the same zero-based scheme for positions during a race, covering 0 to 4; 5 or more
	/// throws.
	/// </summary>
	public override string placesInRaceString (int place)
	{
		return new String[] {"1차", 
			"2차",
			"3차",
			"4차",
			"5차"}[place];
	}
	
	public override string info_requirements_car ()
	{
		return "자동차";
	}
	
	public override string info_requirements_car_class ()
	{
		return "자동차 클래스";
	}
	
	public override string info_tier_capital ()
	{
		return "도시";
	}
	
	public override string info_tier ()
	{
		return "도시";
	}
	
	public override string info_tier_completed ()
	{
		return "완료됨";
	}
	
	public override string info_tier_stars_to_unlock ()
	{
		return "잠금 해제할 별";
	}

	//PAUSE
	public override string pause_continue ()
	{
		return "계속";
	}
	
	public override string pause_restart ()
	{
		return "다시 시작";
	}
	
	public override string pause_options ()
	{
		return "설정";
	}
	
	public override string pause_mainmenu ()
	{
		return "주 메뉴";
	}
	
	public override string pause_string ()
	{
		return "일시 정지";
	}

	//GAME
	public override string game_drift_total ()
	{
		return "드리프트 포인트:";
	}
	
	public override string game_position ()
	{
		return "위치";
	}
	
	public override string game_time_limit ()
	{
		return "드리프트 시간:";
	}
	
	public override string game_time_total ()
	{
		return "플레이어 시간:";
	}


	public override string finish_title ()
	{
		return "레이스 종료";
	}
	
	public override string finish_place ()
	{
		return "플레이어 자리:";
	}
	
	public override string finish_time ()
	{
		return "시간:";
	}
	
	public override string finish_record ()
	{
		return "레코드:";
	}

	public override string finish_drift ()
	{
		return "드리프트:";
	}

	public override string finish_objective ()
	{
		return "특별 임무:";
	}
	public override string finish_objective_complete ()
	{
		return "완료됨";
	}
	public override string finish_objective_failed ()
	{
		return "실패함";
	}
	
	public override string finish_cash ()
	{
		return "상금:";
	}
	
	public override string finish_new_personal_record ()
	{
		return "새로운 개인 최고 기록";
	}

	public override string objective_reward ()
	{
		return "어워드";
	}

	public override string objective_no_collision ()
	{
		return "하나의 스크래치도 없음!";
	}
	
	public override string objective_drift_points ()
	{
		return "드리프트 포인트";
	}
	
	public override string objective_time_attack ()
	{
		return "시간 내 유지";
	}

	public override string objective_single_drift ()
	{
		return "최대 드리프트";
	}
	
	public override string objective_max_speed ()
	{
		return "도달";
	}

	public override string objective_fly_time ()
	{
		return "에어타임";
	}

	public override string objective_complete ()
	{
		return "완료됨: ";
	}
	
	public override string objective_failed ()
	{
		return "실패함: ";
	}

	public override string notification_unlocked ()
	{
		return "잠금 해제됨";
	}

	public override string notification_unlocked_new_car ()
	{
		return "자동차 잠금 해제됨";
	}

	/// <summary>
	/// Two slots sit around a literal $: {0} before it and {1} after it. The [-] after {1} ends a
	/// colour span, so {0} is expected to open one.
	/// </summary>
	public override string notification_receive_money ()
	{
		return "{0}${1}[-] 보너스를 얻었습니다.";
	}

	public override string notification_all_races_won ()
	{
		// Three slots: {0} comes before the word for races, and {1} and {2} wrap a $ amount as in
		// notification_receive_money.
		return "{0}개 레이스를 모두 완료했으며 {1}${2}[-]을(를) 얻었습니다! 이제 최대한 많은 별을 얻도록 다시 시도해보세요!";
	}

	public override string notification_all_races_won_excellent ()
	{
		// {0} sits before the word for mode, and {1} and {2} form the $ amount.
		return "{0} 모드의 챔피언입니다. 탁월한 성과를 보여주었으며 {1}${2}[-]을(를) 얻었습니다!";
	}

	public override string notification_offer_to_buy ()
	{
		return "구입하시겠습니까?";
	}

	/// <summary>
	/// Four entries, built fresh on each call; entry k pairs with entry k of note_button_yes, so
	/// repeated words still fill separate positions. Through GetNoteButtonsText, index 0 comes up 7
	/// times in 10 and indices 1 to 3 once in 10 each.
	/// </summary>
	public override List<string> note_button_no ()
	{
		List<string> list = new List<string> ();
		list.Add ("아니요");
		list.Add ("아니요");
		list.Add ("아니요, 괜찮습니다.");
		list.Add ("지금은 아닙니다.");
		return list;
	}

	/// <summary>
	/// Must hold at least as many entries as note_button_no, since GetNoteButtonsText indexes both
	/// lists with the same value.
	/// </summary>
	public override List<string> note_button_yes ()
	{
		List<string> list = new List<string> ();
		list.Add ("예");
		list.Add ("구입");
		list.Add ("구입");
		list.Add ("물론이죠!");
		return list;
	}

	public override string loading_main_text (int n = -1)
	{
		string[] lines = new String[] {"처음 로드에는 시간이 걸릴 수 있습니다...", 
									  "속도를 잃지 않도록 상대방에게 부딪히지 않도록 하세요.",
		"레이스에 이기지 못하더라도 드리프트 보너스를 얻으려면 레이스를 완료해야 합니다.",
		"자동차를 업그레이드하여 결과를 향상시키세요.",
		"엔진 및 배기 시스템을 업그레이드하면 최대 속도를 높일 수 있습니다.",
		"추가 드리프트 포인트를 얻으려면 핸들링 및 타이어를 업그레이드하세요.",
		"변속기를 업그레이드하고 프레임을 가볍게 하여 최대 가속력에 도달하세요.",
		"추가 현금이 필요한 경우, 드리프트로 추가 현금을 얻어 보세요."};
		
		// Any n other than -1 indexes the eight lines directly, so 0 to 7 are valid and anything
		// else throws IndexOutOfRangeException.
		if (n != -1)
		{
			return lines[n];
		}
		
		return lines[UnityEngine.Random.Range (0, lines.Length-1) + 1];
	}
	
	public override string loading_unpacking ()
	{
		return "압축을 푸는 중...";
	}
	
	public override string loading_loading ()
	{
		return  "로드 중...";
	}
	
	public override string loading_game_progress ()
	{
		return "진행률: ";
	}

	public override string training_done_first ()
	{
		return "축하합니다! 충분한 드리프트 포인트를 얻었습니다! 다음 레이스를 위한 준비를 하세요!";
	}

	//TRAINING
	public override string training_fail_first ()
	{
		// {0} receives the required number of drift points; training_fail_second and
		// training_opponents use the same single slot.
		return "계속하려면 {0} 드리프트 포인트를 얻고 필요한 시간 내에 유지해야 합니다. 다시 시도하세요!";
	}

	public override string training_done_second ()
	{
		// Leading spaces indent each paragraph and \n starts the second one; the string has no
		// format slots.
		return "      상대방을 추월했습니다! 그렇지만 더 쉬어지는 건 아닙니다...\n      그날 밤, 경찰이 레이스에 참가한 모든 사람들을 추적할 수 있었습니다. 도망가려고 시도하는 중에 자동차를 통제하지 못하고 사고를 냈습니다. 다행히 여러분은 살아남았습니다. 하지만 자동차는… 모든 걸 잃지는 않았습니다. 아직 약간의 현금이 있고 Need for Drift 챔피언의 타이틀을 얻기 위해 계속 싸우기로 결정했습니다!";
	}

	public override string training_fail_second ()
	{
		return "계속하려면 {0} 드리프트 포인트를 얻고 첫 번째 자리를 차지해야 합니다. 다시 시도하세요!";
	}

	public override string training_welcome ()
	{
		return "     Need For Drift의 스트리트 레이싱 세계에 오신 것을 환영합니다! 모든 시합을 통과하고 챔피언 타이틀을 얻으세요!\n\n      {0} 포인트를 얻어야 하는 드리프트 레이스입니다.";
	}

	public override string training_use_brake ()
	{
		return "     준비: 다음번은 매우 어렵습니다. 자동차를 돌리면서 동시에 핸드 브레이크를 사용하세요.";
	}

	public override string training_drift_points ()
	{
		return "     드리프트 포인트는 드리프트하는 중에 누적됩니다. 레이스 후 이 포인트가 현금으로 교환됩니다. 따라서 지더라도 레이스를 마치는 것이 좋습니다! 드리프트 시간은 제한되어 있으며 끝나면 포인트 카운트가 중지됩니다.";
	}

	public override string training_options ()
	{
		return "     언제든지 게임 작동 및 설정을 변경할 수 있습니다. 매개 변수를 사용자 지정하고 챔피언 타이틀을 얻으세요!";
	}

	public override string training_objectives ()
	{
		return "     몇몇 레이스에는 특별 임무가 있습니다. 이러한 임무를 마치면 추가적으로 별과 현금을 얻을 수 있습니다. 여러 조건이 있는 경우 단일 레이스에서 이러한 조건을 모두 완료해야 합니다. 카운트되는 작업의 경우 레이스에서 첫 번째 자리를 차지해야 합니다!";
	}

	public override string training_opponents ()
	{
		return "     이제 상대방과의 레이스 준비가 되었습니다! 계속하려면 첫 번째 자리를 차지하고 {0} 드리프트 포인트를 모으세요!";
	}

	public override string training_mode1 ()
	{
		return "     여기에서 레이스 보기를 선택할 수 있습니다. 선택하면 코스 목록이 열립니다. 먼저, 드리프트 레이스로 들어오세요. 주 목표는 할 수 있는 만큼 드리프트 포인트를 얻는 것입니다.";
	}

	public override string training_mode2 ()
	{
		return "     이제 스프린트 레이스를 액세스할 수 있습니다. 다른 유형의 레이스와 달리, 완료되면 이 유형의 레이스가 잠금 해제됩니다.";
	}

	public override string training_mode3 ()
	{
		return "     시간 레이스. 드리프트 레이스에서와 같이, 모든 세 가지 레이스를 즉시 액세스할 수 있지만 들어가려면 특별한 자동차가 필요합니다.";
	}

	public override string training_buy_car ()
	{
		return "     이러한 레이스에 들어가기 위한 자동차를 선택하세요.";
	}

	//DRIFT MESSAGES
	public override string drift_nice ()
	{
		return "우수한 드리프트!";
	}

	public override string drift_great ()
	{
		return "탁월한 드리프트!";
	}

	public override string drift_excellent ()
	{
		return "판타스틱!";
	}

	public override string drift_amazing ()
	{
		return "놀랍군요!!";
	}

	public override string drift_godlike ()
	{
		return "드리프트의 신!!";
	}
	
	public override string drift_holyshit ()
	{
		return "대단하군요!!!";
	}
	public override string drift_wtf ()
	{
		return "이걸 드세요!";
	}
	
	public override string drift_enough ()
	{
		return "DRIFTUOSO!";
	}
	
	//bonus action
	public override string bonus_upgrade_confirm ()
	{
		// {1} appears before {0} because of Korean word order. string.Format matches slots by
		// number, so callers pass arguments in the same order for every language.
		return "레이스를 이기기 위해 ${1}만으로 {0}의 성과를 완벽하게 향상시킬 수 있습니다!";
	}

	public override string bonus_action_confirm ()
	{
		// {1:#,###,###} groups digits with the current culture's separator, so 1500000 prints as
		// 1,500,000 under an English culture. 0 prints as nothing because every digit placeholder
		// is #. {0} goes before %, and {2} and {3} follow literal $ signs.
		return "${1:#,###,###}! 가격 ${2}(으)로 구입하여 {0}%의 특별한 할인을 받았습니다. (이전 가격: ${3})";
	}

	public override string bonustypes_bonusupgrade ()
	{
		return "보너스 업그레이드";
	}
	
	public override string bonustypes_action ()
	{
		return "세일";
	}

	public override string rate_game_invite_text()
	{
		return "게임을 평가하고 {0} 크레딧을 보상으로 받으세요!";
	}

	public override string lockScene_continuePlaying_text ()
	{
		return "To continue playing";
	}
	
	public override string lockScene_getFullVersion_text ()
	{
		return "get the full version of";
	}
	
	public override string lockScene_or_text ()
	{
		return "OR";
	}
	
	public override string lockScene_download_text ()
	{
		return "download";
	}
	
	public override string lockScene_onGooglePlay_text ()
	{
		return "on Google Play";
	}
	
	public override string lockScene_playForFree_text ()
	{
		return "and play for FREE";
	}
}
