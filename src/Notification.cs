/*
 * NotificationInfo holds one queued message, and Notification keeps a static FIFO list of them
 * that any code can fill through AddNote. Each frame, once the tutorial status is at least 5, no
 * panel transition is running and the main menu is current, Update takes the first note. It fills
 * the labels and image by note type, applies that type's unlock or money reward at once, removes
 * the note and switches from the current panel to the INFO panel. Because the current panel then
 * becomes INFO, at most one note is shown per return to the main menu. The static opened flag is
 * set on show and cleared in Close.
 */
using UnityEngine;
using System.Collections.Generic;
		
	public class NotificationInfo{
			public string title, text;
			public InfoType type;
			/// <summary>
			/// Extra per-type value, -1 by default: the city index for UNLOCKED_CITY, the RaceMode
			/// position for the finished-mode types, and the bonus type index for BONUS.
			/// </summary>
			public int dop;
		
			public enum InfoType{
				UNLOCKED_CAR, 
				UNLOCKED_CITY, 
				GIFT_CAR, 
				FINISHED_MODE,
				FINISHED_MODE_PERFECT,
				BONUS,
				RATEGAME
			}
		
			public NotificationInfo(InfoType type, string title, string text, int dop = -1){
				this.type = type;
				this.title = title;
				this.text = text;
				this.dop = dop;
			}
		}
		
		
		public class Notification : GUIPanel
		{
			/// <summary>
			/// Static, so notes queued before any Notification panel exists are kept and shown
			/// later.
			/// </summary>
			static List<NotificationInfo> notes = new List<NotificationInfo>();
			public static bool opened = false;
			public GameObject buttonBuy;
			public UISlicedSprite image;
			public UILabel titleLabel;
			public UILabel textLabel, add1Label, add2Label, noLabel, yesLabel;
						
			protected override void Start()
			{
				base.Start();
				PanelType = global::PanelType.INFO;
			}
			
			public static int GetNotesCount(){
			 return notes.Count;	
			}
			
			public static void AddNote(NotificationInfo.InfoType type, string title, string text, int dop = -1){
				Debug.Log (string.Format("NOTIFICATION: {0} {1} {2} {3}", type, title, text, dop));
				notes.Add(new NotificationInfo(type, title, text, dop));
			}
			
			protected override void Update()
			{
				base.Update();
				if(GameManager.tutorialStatus < 5)
					return;
				if(notes.Count > 0 && PanelChanger.activeTransitions == 0 && PanelChanger.currentPanelType == PanelType.MAIN){ 					
					Debug.Log("SHOWNOTE ");
					// The first entry labels the no button and the second labels the yes button;
					// some cases below relabel them.
					List<string> confirmationText = LocalizationNFD.GetNoteButtonsText();
					noLabel.text = confirmationText[0];
					yesLabel.text = confirmationText[1];
					titleLabel.text = notes[0].title;
					// These are the defaults; every case below except BONUS and RATEGAME replaces
					// the title and text.
					textLabel.text = Utils.TextFormat(notes[0].text, textLabel);
					add1Label.text = string.Empty;
					add2Label.text = string.Empty;
					switch(notes[0].type){
					// The car name in the note's text serves as the lookup key for the car index
					// and also as the image sprite name.
					case NotificationInfo.InfoType.UNLOCKED_CAR://notes[0].text = car name
						titleLabel.text = LocalizationNFD.instance.notification_unlocked_new_car();
						textLabel.text = notes[0].text + "\n"+ LocalizationNFD.instance.notification_offer_to_buy();
						image.transform.localPosition = new Vector3(-100f, 0f, -5f);
						image.transform.localScale = new Vector3(180f, 130f, 1f);
						textLabel.gameObject.transform.localPosition = new Vector3(85f, 50f, 0f);
						textLabel.gameObject.transform.localScale = new Vector3(20f, 20f, 0f);
						int carIndex = CC.getCarIndex(notes[0].text);
						add1Label.text = CC.CARS[carIndex].speed.ToString() + " C.R.";
						add2Label.text = "$" + CC.CARS[carIndex].price.ToString();
						image.spriteName = notes[0].text;
						// Makes this car the current car and shop entry, then marks it unlocked
						// and saves, so MainMenu.Open does not queue it again.
						UserData.currentCarIndex = carIndex;
						UserData.currentCarShopIndex = UserData.getShopIndex(CC.getCarIndex(notes[0].text));
						int index = CC.getCarIndex(notes[0].text);
						UserData.unlockedCars[index] = true;
						UserData.SaveUnlockedCarsData();
						buttonBuy.SetActive(true);
						break;
					case NotificationInfo.InfoType.UNLOCKED_CITY:
						noLabel.text = LocalizationNFD.instance.misc_ok();
						titleLabel.text = LocalizationNFD.instance.notification_unlocked();
						textLabel.text = LocalizationNFD.instance.info_tier() +" " + notes[0].text;
						image.transform.localPosition = new Vector3(-100f, 0f, -5f);
						image.transform.localScale = new Vector3(120f, 120f, 1f);
						textLabel.gameObject.transform.localPosition = new Vector3(85f, 40f, 0f);
						textLabel.gameObject.transform.localScale = new Vector3(30f, 30f, 0f);
						// The city is unlocked and its bonus money is paid as soon as the note is
						// shown, before any button is pressed.
						UserData.unlockedCities[notes[0].dop] = true;
						add1Label.text = string.Format(LocalizationNFD.instance.notification_receive_money(), 
							Utils.Color32ToString(Utils.colorCashEnough), CC.UNLOCK_TIER_BONUS_MONEY[notes[0].dop]);
						// The sprite uses the 1-based tier: dop 2 gives "Tier 3".
						image.spriteName = "Tier " + (notes[0].dop+1);
						UserData.AddPlayerMoney(CC.UNLOCK_TIER_BONUS_MONEY[notes[0].dop]);
						UserData.SaveUnlockedCitiesData();
						buttonBuy.SetActive(false);
						break;
					case NotificationInfo.InfoType.FINISHED_MODE:
						noLabel.text = LocalizationNFD.instance.drift_amazing();
						// dop is the mode's position in Enum.GetValues, matching the Array.IndexOf
						// value that MainMenu stores.
						RaceMode mode = (RaceMode)System.Enum.GetValues(typeof(RaceMode)).GetValue(notes[0].dop);
						titleLabel.text = LocalizationNFD.instance.misc_congratulations();
						textLabel.text = string.Format(LocalizationNFD.instance.notification_all_races_won(), LocalizationNFD.instance.mode_name(mode) , 
						Utils.Color32ToString(Utils.colorCashEnough), CC.FINISHED_ALL_BONUS);
						image.transform.localPosition = new Vector3(-120f, 0f, -5f);
						image.transform.localScale = new Vector3(120f, 120f, 1f);
						textLabel.gameObject.transform.localPosition = new Vector3(85f, 40f, 0f);
						textLabel.gameObject.transform.localScale = new Vector3(20f, 20f, 0f);
						image.spriteName = "map_" + mode.ToString().ToLower() + "_button";
						// The bonus is paid on display. Repeats are prevented only by MainMenu's
						// saved mask, not by anything stored here.
						UserData.AddPlayerMoney(CC.FINISHED_ALL_BONUS);
						buttonBuy.SetActive(false);
						break;
					case NotificationInfo.InfoType.FINISHED_MODE_PERFECT:
						noLabel.text = LocalizationNFD.instance.drift_amazing();
						mode = (RaceMode)System.Enum.GetValues(typeof(RaceMode)).GetValue(notes[0].dop);
						titleLabel.text = LocalizationNFD.instance.misc_congratulations();
						textLabel.text = string.Format(LocalizationNFD.instance.notification_all_races_won_excellent(), 
						LocalizationNFD.instance.mode_name(mode), 
							Utils.Color32ToString(Utils.colorCashEnough), CC.FINISHED_ALL_PERFECT_BONUS);
						image.transform.localPosition = new Vector3(-120f, 0f, -5f);
						image.transform.localScale = new Vector3(120f, 120f, 1f);
						textLabel.gameObject.transform.localPosition = new Vector3(85f, 40f, 0f);
						textLabel.gameObject.transform.localScale = new Vector3(20f, 20f, 0f);
						image.spriteName = "map_" + mode.ToString().ToLower() + "_button";
						UserData.AddPlayerMoney(CC.FINISHED_ALL_PERFECT_BONUS);
						buttonBuy.SetActive(false);
						break;
						
					case NotificationInfo.InfoType.BONUS://notes[0].dop = index of bonus type
					
						yesLabel.text = LocalizationNFD.instance.misc_buy();
						noLabel.text = LocalizationNFD.instance.misc_cancel();
						// Sets the static confirm type so the confirm button handles a bonus
						// purchase for this note.
						ToConfirmButton.useStaticType = true;
						ToConfirmButton.type = ToConfirmButton.confirmType.BONUS;
						image.transform.localPosition = new Vector3(-130f, 0f, -5f);
						image.transform.localScale = new Vector3(80f, 80f, 1f);
						textLabel.gameObject.transform.localPosition = new Vector3(55f, 50f, 0f);
						textLabel.lineWidth = 250;
						textLabel.gameObject.transform.localScale = new Vector3(20f, 20f, 0f);
						// A dop outside Bonus.TypesArr falls back to the dollar sprite. A valid
						// type other than Action or BonusUpgrade leaves the sprite name from the
						// previous note.
						if(notes[0].dop < 0 || notes[0].dop > Bonus.TypesArr.Length - 1)
							image.spriteName = "discount_dollar";
						else{
							BonusTypes bonusType = Bonus.TypesArr[notes[0].dop];
							switch(bonusType){
							case BonusTypes.Action:
								image.spriteName = "discount_dollar";
								break;
							case BonusTypes.BonusUpgrade:
								image.spriteName = "discount_upgrade";
								break;
							}
						}
						buttonBuy.SetActive(true);
						break;
					case NotificationInfo.InfoType.RATEGAME:
						yesLabel.text = LocalizationNFD.instance.misc_rate();
						noLabel.text = LocalizationNFD.instance.misc_cancel();
						ToConfirmButton.useStaticType = true;
						ToConfirmButton.type = ToConfirmButton.confirmType.RATEGAME;
						image.transform.localPosition = new Vector3(-130f, 0f, -5f);
						image.transform.localScale = new Vector3(120f, 120f, 1f);
						textLabel.gameObject.transform.localPosition = new Vector3(55f, 50f, 0f);
						textLabel.lineWidth = 250;
						textLabel.gameObject.transform.localScale = new Vector3(20f, 20f, 0f);
						image.spriteName = "discount_dollar";
						buttonBuy.SetActive(true);
						break;
					}
					// The note leaves the queue before the panel switch, so a note is shown only
					// once.
					notes.Remove(notes[0]);
					// The current panel is closed over 0.2 and INFO opens over 0.5. Setting the
					// current type to INFO in between keeps Update from showing the next note
					// until the main menu is current again.
					PanelChanger.Close(PanelChanger.currentPanelType, string.Empty, true, 0, 0.2f);
					PanelChanger.currentPanelType = PanelType.INFO;
					PanelChanger.Open(PanelType.INFO, string.Empty, true, 0, 0.5f);
					
					opened = true;
				}
			}
			/// <summary>
			/// Clears opened before the base close runs.
			/// </summary>
			protected override void Close(){
				opened = false;
				base.Close();
			}
			
			
		}
