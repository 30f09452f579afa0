/*
 * Drives one shared popup panel: bank offers, a repair countdown that video ads can shorten, name
 * entry, audio and notification settings, daily bonus, rank reward, shortage notices and error
 * notices. Init looks up every popup under the panel once and hides them all. Each Show method
 * then turns the panel on, activates one popup and fills its labels from DataManager or
 * LocalDataManager. Clicks return through HandleAction, which branches on the clicked object's
 * name to close popups, open pages, grant rewards or toggle settings. ShowRankTips and
 * ShowVideoReward store what a later click pays out, and ShowMaintainTip and ShowChangeName hook
 * per-update callbacks onto UIManager's k_onUiUpdate, which their hide methods unhook.
 */
using UnityEngine;
using System.Collections.Generic;

namespace belviren
{
	/// <summary>
	/// Every popup reference is null until Init has run with the prompt panel, so all other members
	/// assume Init came first.
	/// </summary>
	public class UIPrompt : UIBase<UIPrompt>
	{
		/// <summary>
		/// The four setting arrays share one index: 0 is music, 1 is sound, 2 is notification.
		/// openBk and openTxt are shown while the option is on, and closeTxt while it is off.
		/// </summary>
		GameObject[] openBk = new GameObject[3];

		GameObject[] openTxt = new GameObject[3];

		/// <summary>
		/// closeBk holds the objects named ..._bt1_b to ..._bt3_b, which are the names HandleAction
		/// matches as the toggle buttons. RefreshSetting leaves them untouched.
		/// </summary>
		GameObject[] closeBk = new GameObject[3];

		GameObject[] closeTxt = new GameObject[3];

		GameObject promptCash;

		GameObject promptCredits;

		GameObject promptDaily;

		GameObject promptConnectToNetError;

		GameObject promptGold;

		GameObject promptPay;

		GameObject promptSetting;

		GameObject promptWarning;

		GameObject promptWhentime;

		GameObject promptOneTimeOfferTip;

		GameObject promptUpgrade;

		GameObject promptRankReward;

		GameObject promptTopInfo;

		GameObject promptFail;

		GameObject promptChangeName;

		GameObject Maintain;

		UILabel maintainTime;

		GameObject promptBank;

		GameObject videoAds;

		GameObject videoReward;

		/// <summary>
		/// Set by ShowVideoReward and compared on "adsRewardBtn" to decide which page is told that
		/// the ad reward was granted.
		/// </summary>
		string adsRewardType;

		/// <summary>
		/// Keyboard opened by OnChangeName and polled by UpdateInput until it closes.
		/// </summary>
		TouchScreenKeyboard nameKey;

		/// <summary>
		/// Assigned only in ShowChangeName, so OnChangeName, UpdateInput and HideChangeName need
		/// that call first.
		/// </summary>
		UILabel nameText;

		/// <summary>
		/// rewardCash and rewardGold are the amounts ShowRankTips stored; RefreshReward pays them
		/// when the rank popup's button is clicked.
		/// </summary>
		int rewardCash;

		int rewardGold;

		static  Dictionary<string, int> co;

		public override void Init( GameObject panel  )
		{
			base.Init( panel  );
			this.promptBank = panel.transform.Find( "Promp_bank" ).gameObject;
			this.Maintain = panel.transform.Find( "Maintain" ).gameObject;
			this.maintainTime = this.Maintain.transform.Find( "Maintain_time" ).GetComponent<UILabel>();
			this.promptChangeName = panel.transform.Find( "Promp_name" ).gameObject;
			this.promptFail = panel.transform.Find( "Promp_1_prompt_fail" ).gameObject;
			this.promptTopInfo = panel.transform.Find( "Promp_1_prompt_top" ).gameObject;
			this.promptRankReward = panel.transform.Find( "Promp_1_prompt_rankp" ).gameObject;
			this.promptUpgrade = panel.transform.Find( "Promp_1_prompt_upgrade" ).gameObject;
			this.promptOneTimeOfferTip = panel.transform.Find( "PromptOneTimeOfferTip" ).gameObject;
			this.promptCash = panel.transform.Find( "Promp_1_prompt_cash" ).gameObject;
			this.promptCredits = panel.transform.Find( "Promp_1_prompt_credits" ).gameObject;
			this.promptDaily = panel.transform.Find( "Promp_1_prompt_daily" ).gameObject;
			this.promptConnectToNetError = panel.transform.Find( "Promp_1_prompt_error" ).gameObject;
			this.promptGold = panel.transform.Find( "Promp_1_prompt_gold" ).gameObject;
			this.promptPay = panel.transform.Find( "Promp_1_prompt_pay" ).gameObject;
			this.promptSetting = panel.transform.Find( "Promp_1_prompt_setting" ).gameObject;
			this.promptWarning = panel.transform.Find( "Promp_1_prompt_warning" ).gameObject;
			this.promptWhentime = panel.transform.Find( "Promp_1_prompt_whentime" ).gameObject;
			// Setting toggle parts, looked up by full path below the setting popup, for the index
			// layout described on the array fields.
			this.openBk[0] = panel.transform.Find( "Promp_1_prompt_setting/Promp_1_prompt_setting_bt1/Promp_1_prompt_setting_pitch1" ).gameObject;
			this.openBk[1] = panel.transform.Find( "Promp_1_prompt_setting/Promp_1_prompt_setting_bt2/Promp_1_prompt_setting_pitch2" ).gameObject;
			this.openBk[2] = panel.transform.Find( "Promp_1_prompt_setting/Promp_1_prompt_setting_bt3/Promp_1_prompt_setting_pitch3" ).gameObject;
			this.openTxt[0] = panel.transform.Find( "Promp_1_prompt_setting/Promp_1_prompt_setting_bt1/Promp_1_prompt_setting_bt1_on" ).gameObject;
			this.openTxt[1] = panel.transform.Find( "Promp_1_prompt_setting/Promp_1_prompt_setting_bt2/Promp_1_prompt_setting_bt2_on" ).gameObject;
			this.openTxt[2] = panel.transform.Find( "Promp_1_prompt_setting/Promp_1_prompt_setting_bt3/Promp_1_prompt_setting_bt3_on" ).gameObject;
			this.closeBk[0] = panel.transform.Find( "Promp_1_prompt_setting/Promp_1_prompt_setting_bt1/Promp_1_prompt_setting_bt1_b" ).gameObject;
			this.closeBk[1] = panel.transform.Find( "Promp_1_prompt_setting/Promp_1_prompt_setting_bt2/Promp_1_prompt_setting_bt2_b" ).gameObject;
			this.closeBk[2] = panel.transform.Find( "Promp_1_prompt_setting/Promp_1_prompt_setting_bt3/Promp_1_prompt_setting_bt3_b" ).gameObject;
			this.closeTxt[0] = panel.transform.Find( "Promp_1_prompt_setting/Promp_1_prompt_setting_bt1/Promp_1_prompt_setting_bt1_off" ).gameObject;
			this.closeTxt[1] = panel.transform.Find( "Promp_1_prompt_setting/Promp_1_prompt_setting_bt2/Promp_1_prompt_setting_bt2_off" ).gameObject;
			this.closeTxt[2] = panel.transform.Find( "Promp_1_prompt_setting/Promp_1_prompt_setting_bt3/Promp_1_prompt_setting_bt3_off" ).gameObject;
			// The ad button group is a child of the maintenance popup, not of the panel, so its
			// visibility also depends on Maintain.
			this.videoAds = this.Maintain.transform.Find( "VideoAD" ).gameObject;
			this.videoReward = this.uiPanel.transform.Find( "Promp_1_VideoAD" ).gameObject;
			// The panel is switched on while every direct child is switched off, so no popup is
			// visible until a Show method activates one.
			this.uiPanel.active = true;
			for ( int i = 0; i < this.uiPanel.transform.GetChildCount(); i++ ) {
				this.uiPanel.transform.GetChild( i ).gameObject.SetActiveRecursively( false );
			}
		}

		/// <summary>
		/// Shows the ad-reward popup. The icon and amount come from FreeGold, which is the same
		/// test HandleAction applies when paying.
		/// </summary>
		public void ShowVideoReward( string type  )
		{
			if ( !this.uiPanel.active ) {
				this.uiPanel.active = true;
			}
			this.videoReward.SetActiveRecursively( true );
			// FreeGold 0, 1 or 2 shows one gold, and the click then grants it and raises FreeGold.
			// From 3 upward it shows 200 cash. So the first three claims pay gold and later ones
			// pay cash.
			if ( SingletonObject<LocalDataManager>.Instance.FreeGold < 3 ) {
				this.videoReward.transform.Find( "crash" ).gameObject.active = false;
				this.videoReward.transform.Find( "gold" ).gameObject.active = true;
				this.videoReward.transform.Find( "num" ).GetComponent<UILabel>().text = "X1";
			}
			else {
				this.videoReward.transform.Find( "crash" ).gameObject.active = true;
				this.videoReward.transform.Find( "gold" ).gameObject.active = false;
				this.videoReward.transform.Find( "num" ).GetComponent<UILabel>().text = "X200";
			}
			this.adsRewardType = type;
		}

		/// <summary>
		/// Ad-availability callback. It changes nothing unless the maintenance popup is open and
		/// fewer than three ad speed-ups have been used, then shows or hides both ad buttons to
		/// match isReady.
		/// </summary>
		public void VideoAdsReady()
		{
			if ( !this.Maintain.active ) {
				return;
			}
			if ( SingletonObject<LocalDataManager>.Instance.FixSpeedCount >= 3 ) {
				return;
			}
			this.videoAds.transform.Find( "VideoAdsPromptAssitF" ).gameObject.active = SingletonObject<UnityAdsHelper>.Instance.isReady;
			this.videoAds.transform.Find( "VideoF" ).gameObject.active = SingletonObject<UnityAdsHelper>.Instance.isReady;
		}

		/// <summary>
		/// Ad-failure callback. Under the same two conditions it hides both ad buttons.
		/// </summary>
		public void VideoAdsError()
		{
			if ( !this.Maintain.active ) {
				return;
			}
			if ( SingletonObject<LocalDataManager>.Instance.FixSpeedCount >= 3 ) {
				return;
			}
			this.videoAds.transform.Find( "VideoAdsPromptAssitF" ).gameObject.active = false;
			this.videoAds.transform.Find( "VideoF" ).gameObject.active = false;
		}

		/// <summary>
		/// Ad-finished callback for the repair speed-up. Each watched ad counts one of three
		/// allowed uses and moves the selected car's repair end time 6,000,000,000 ticks earlier.
		/// At the 10,000,000-ticks-per-second scale UpdateMaintainTime uses, that is 600 seconds.
		/// </summary>
		public void VideoAdsPlayFinish()
		{
			if ( !this.Maintain.active ) {
				return;
			}
			if ( SingletonObject<LocalDataManager>.Instance.FixSpeedCount < 3 ) {
				SingletonObject<LocalDataManager>.Instance.FixSpeedCount++;
				DataCarInfoOne oneCar = DataManager.Instance.dataCarInfo.getOneCar( DataManager.Instance.dataPlayerInfo.m_Car_ID_Select );
				if ( oneCar.m_Damage_time > 0L ) {
					// The remaining time is measured after the cut. With 20 minutes left
					// (12,000,000,000 ticks) the result is 6,000,000,000 > 0, so only the end time
					// moves. With 5 minutes left it goes negative, so the repair is cleared and
					// the popup is closed.
					long remainTicks = oneCar.m_Damage_time - SingletonObject<LocalDataManager>.Instance.UTCTime - 6000000000L;
					if ( remainTicks <= 0L ) {
						oneCar.m_Damage_time = 0L;
						DataManager.Instance.dataCarInfo.UpdateCarDamageInfo( 0f, oneCar.m_Vehicle_ID );
						DataManager.Instance.dataCarInfo.DataEngineDamageFixTimeUpdate( 0L, oneCar.m_Vehicle_ID );
						Singleton<UITop>.Instance.InitDamageInfo();
						this.HideMaintainTip();
					}
					else {
						oneCar.m_Damage_time = oneCar.m_Damage_time - 6000000000L;
						DataManager.Instance.dataCarInfo.DataEngineDamageFixTimeUpdate( oneCar.m_Damage_time, oneCar.m_Vehicle_ID );
					}
				}
				// The third use removes the ad buttons so no further speed-up can be requested.
				if ( SingletonObject<LocalDataManager>.Instance.FixSpeedCount >= 3 ) {
					this.videoAds.SetActiveRecursively( false );
				}
			}
		}

		/// <summary>
		/// Hides the ad buttons when no ad is ready. When one is ready it leaves them as
		/// ShowMaintainTip's recursive activation left them, which is visible.
		/// </summary>
		void InitVideoState()
		{
			if ( !SingletonObject<UnityAdsHelper>.Instance.isReady ) {
				this.videoAds.transform.Find( "VideoAdsPromptAssitF" ).gameObject.active = false;
				this.videoAds.transform.Find( "VideoF" ).gameObject.active = false;
			}
		}

		/// <summary>
		/// Routes every click on this panel by the clicked object's name. Names that match no case
		/// are ignored.
		/// </summary>
		public override void HandleAction( NGUIClick uiEvent  )
		{
			string name = uiEvent.gameObject.name;
			switch ( name ) {
			case "adsRewardBtn":
				// Same FreeGold test as ShowVideoReward, so the reward matches the icon already
				// shown.
				if ( SingletonObject<LocalDataManager>.Instance.FreeGold < 3 ) {
					SingletonObject<LocalDataManager>.Instance.FreeGold++;
					DataManager.Instance.dataPlayerInfo.AddGold( 1 );
				}
				else {
					DataManager.Instance.dataPlayerInfo.AddCash( 200 );
				}
				// adsRewardType tells which page started the ad, and only that page's
				// VideoAdsPlayFinish is called. The shop case also refreshes the main page and
				// mode page ad states.
				if ( this.adsRewardType == UnityAdsHelper.Type_GoldOrCashShop ) {
					Singleton<UIShop>.Instance.VideoAdsPlayFinish();
					Singleton<UIMainPage>.Instance.RefreshVideoAdsState();
					Singleton<UIMode>.Instance.RefreshVideoAdsState();
				}
				if ( this.adsRewardType == UnityAdsHelper.Type_GoldOrCashMode ) {
					Singleton<UIMode>.Instance.VideoAdsPlayFinish();
				}
				if ( this.adsRewardType == UnityAdsHelper.Type_GoldOrCashMainPage ) {
					Singleton<UIMainPage>.Instance.VideoAdsPlayFinish();
				}
				this.videoReward.SetActiveRecursively( false );
				break;
			case "VideoAdsPromptAssitF":
				// The repair speed-up ad is shown only when an ad is ready. Its completion comes
				// back through VideoAdsPlayFinish.
				if ( UnityAdsHelper.IsUnityAdsReady() ) {
					SingletonObject<UnityAdsHelper>.Instance.ShowUnityAds( UnityAdsHelper.Type_Fix );
				}
				break;
			case "VideoAdsUnFPromp":
				if ( !SingletonObject<UnityAdsHelper>.Instance.isReady ) {
					UnityAdsHelper.ShowUnityAdsText();
				}
				break;
			case "ChangeNameOK":
				this.HideChangeName();
				break;
			case "ChangeName":
				this.OnChangeName();
				break;
			case "Promp_1_prompt_setting_close_bt":
				this.promptSetting.SetActiveRecursively( false );
				break;
			case "Promp_1_prompt_setting_bt1_b":
				this.SetAudio( 1 );
				break;
			case "Promp_1_prompt_setting_bt2_b":
				this.SetAudio( 2 );
				break;
			case "Promp_1_prompt_setting_bt3_b":
				this.OnNotification();
				break;
			case "Promp_1_prompt_cash_bt":
				this.promptCash.SetActiveRecursively( false );
				SingletonObject<UIManager>.Instance.OpenPage( UIPage.RacingModePage );
				break;
			case "Promp_1_prompt_cash_close_bt":
				this.promptCash.SetActiveRecursively( false );
				DataManager.Instance.ReSetCashPurchaseState();
				break;
			case "Promp_1_prompt_gold_close_bt":
				this.promptGold.SetActiveRecursively( false );
				DataManager.Instance.ReSetGoldPurchaseState();
				break;
			case "Promp_1_prompt_gold_01_07":
				SingletonObject<UIManager>.Instance.PurchaseCash( PurchaseType.Gold1_99 );
				break;
			case "Promp_1_prompt_gold_02_07":
				SingletonObject<UIManager>.Instance.PurchaseCash( PurchaseType.Gold4_99 );
				break;
			case "Promp_1_prompt_gold_03_07":
				SingletonObject<UIManager>.Instance.PurchaseCash( PurchaseType.Gold19_99 );
				break;
			case "Promp_1_prompt_daily_01_bt":
			case "Promp_1_prompt_daily_02_bt":
			case "Promp_1_prompt_daily_03_bt":
			case "Promp_1_prompt_daily_04_bt":
			case "Promp_1_prompt_daily_05_bt":
			case "Promp_1_prompt_daily_06_bt":
			case "Promp_1_prompt_daily_07_bt":
				// Character 22 is the day digit in these names. In "Promp_1_prompt_daily_03_bt",
				// "Promp_1_prompt_daily_0" fills indices 0 to 21, so name[22] is '3' and the day
				// is 3.
				this.RewardForDailyBonus( name[ 22 ] - '0' );
				break;
			case "Promp_1_prompt_daily_close_bt":
				this.promptDaily.SetActiveRecursively( false );
				Singleton<UIMainPage>.Instance.InitDailyRewardState();
				break;
			case "Enter":
				this.promptOneTimeOfferTip.SetActiveRecursively( false );
				SingletonObject<UIManager>.Instance.OpenPage( UIPage.OneTimeOfferPage );
				break;
			case "Leave":
				this.promptOneTimeOfferTip.SetActiveRecursively( false );
				break;
			case "Promp_1_prompt_whentime_bt2":
				this.promptWhentime.SetActiveRecursively( false );
				break;
			case "Promp_1_prompt_whentime_bt1":
				this.promptWhentime.SetActiveRecursively( false );
				SingletonObject<UIManager>.Instance.OpenPage( UIPage.MainPage );
				// Coming back from the one-time offer, the garage car is rebuilt from the current
				// car's shape data only when the offer's target vehicle is not the player's car.
				if ( Singleton<UIOnetimeOffer>.Instance.TargetVehicle.m_Vehicle_ID != DataManager.Instance.dataPlayerInfo.m_Car_ID ) {
					SingletonObject<CarManager>.Instance.garageCar.RebuildGarageCar( DataManager.Instance.dataCarInfo.carInfoNow.m_carShapeData );
				}
				DataManager.Instance.dataModeCareer.RefreshOneTimeOfferNowShowed();
				break;
			case "Promp_1_prompt_warning_bt1":
				this.promptWarning.SetActiveRecursively( false );
				Singleton<UIAssistant>.Instance.Show();
				Singleton<UIAssistant>.Instance.OnOpenMechanicPanel();
				break;
			case "Promp_1_prompt_warning_bt2":
				this.promptWarning.SetActiveRecursively( false );
				break;
			case "Promp_1_prompt_upgrade_bt":
				this.promptUpgrade.SetActiveRecursively( false );
				SingletonObject<UIManager>.Instance.OpenPage( UIPage.UpGradePage );
				break;
			case "Promp_1_prompt_upgrade_bt2":
				this.promptUpgrade.SetActiveRecursively( false );
				break;
			case "Promp_1_prompt_rankp_bt":
				this.promptRankReward.SetActiveRecursively( false );
				// Hides the popup, then pays out the amounts ShowRankTips stored.
				this.RefreshReward();
				break;
			case "Promp_1_prompt_error_bt":
				this.promptConnectToNetError.SetActiveRecursively( false );
				break;
			case "Promp_1_prompt_setting_bt":
				this.promptSetting.SetActiveRecursively( false );
				this.promptCredits.SetActiveRecursively( true );
				break;
			case "Promp_1_prompt_credits_close_bt":
				this.promptCredits.SetActiveRecursively( false );
				break;
			case "Promp_1_prompt_fail_bt":
				this.promptFail.SetActiveRecursively( false );
				break;
			case "Promp_1_prompt_top_b2":
				SingletonObject<UIManager>.Instance.OpenPage( UIPage.AchievementPage );
				break;
			case "MaintainChange_bt":
				SingletonObject<UIManager>.Instance.OpenPage( UIPage.CarDealerPage );
				this.HideMaintainTip();
				break;
			case "Wait_bt":
			case "Promp_1_prompt_Maintain_close_bt":
				this.HideMaintainTip();
				break;
			// OnBank runs on the underground page before this popup and the shared panel are
			// switched off.
			case "BankNow":
				Singleton<UIUnderground>.Instance.OnBank();
				this.HideBankTip();
				break;
			case "BankLater":
				this.HideBankTip();
				break;
			default:
				break;
			}
		}

		/// <summary>
		/// Shows the bank popup with the current and next cash amounts as plain integers.
		/// </summary>
		public void ShowBankTip( int cashNow, int cashNext )
		{
			this.uiPanel.active = true;
			this.promptBank.SetActiveRecursively( true );
			this.promptBank.transform.Find( "CashNext" ).GetComponent<UILabel>().text = cashNext.ToString();
			this.promptBank.transform.Find( "CashNow" ).GetComponent<UILabel>().text = cashNow.ToString();
		}

		/// <summary>
		/// Switches off the shared panel as well as the bank popup.
		/// </summary>
		public void HideBankTip()
		{
			this.uiPanel.active = false;
			this.promptBank.SetActiveRecursively( false );
		}

		/// <summary>
		/// Shows the repair countdown and starts driving it from UIManager's update event. Each
		/// call adds one subscription and each HideMaintainTip removes one, so show and hide calls
		/// must stay paired.
		/// </summary>
		public void ShowMaintainTip()
		{
			this.uiPanel.active = true;
			this.Maintain.SetActiveRecursively( true );
			SingletonObject<UIManager>.Instance.k_onUiUpdate += new UIManager.OnUiUpdate( this.UpdateMaintainTime );
			// The ad speed-up area is offered only when IsHigherThan23 is true and uses remain. In
			// that case the Wait button is hidden and the ad buttons take its place. Otherwise the
			// ad area is removed.
			if ( AndroidManager.Instance.IsHigherThan23() ) {
				if ( SingletonObject<LocalDataManager>.Instance.FixSpeedCount >= 3 ) {
					this.videoAds.SetActiveRecursively( false );
				}
				else {
					this.Maintain.transform.Find( "Wait_bt" ).gameObject.SetActiveRecursively( false );
					this.videoAds.SetActiveRecursively( true );
					this.InitVideoState();
				}
			}
			else {
				this.videoAds.SetActiveRecursively( false );
			}
		}

		/// <summary>
		/// Removing with a new delegate works because delegates on the same target and method
		/// compare equal.
		/// </summary>
		public void HideMaintainTip()
		{
			this.uiPanel.active = false;
			this.Maintain.SetActiveRecursively( false );
			SingletonObject<UIManager>.Instance.k_onUiUpdate -= new UIManager.OnUiUpdate( this.UpdateMaintainTime );
		}

		/// <summary>
		/// Runs on every UI update while the popup is open and shows the selected car's remaining
		/// repair time in hours, minutes and seconds. An end time of 0 or less means no repair is
		/// running, and nothing changes.
		/// </summary>
		void UpdateMaintainTime()
		{
			DataCarInfoOne oneCar = DataManager.Instance.dataCarInfo.getOneCar( DataManager.Instance.dataPlayerInfo.m_Car_ID_Select );
			if ( oneCar.m_Damage_time > 0L ) {
				long remainTicks = oneCar.m_Damage_time - SingletonObject<LocalDataManager>.Instance.UTCTime;
				if ( remainTicks > 0L ) {
					// Ticks are divided by 10,000,000 to get seconds. For example, 37,230,000,000
					// ticks is 3723 s, which gives 3723/3600 = 1 h, (3723/60)%60 = 2 min and
					// 3723%60 = 3 s.
					long remainSeconds = remainTicks / 10000000L;
					int hourRemain = ( int )remainSeconds / 3600;
					int minRemain = ( int )( remainSeconds / 60L ) % 60;
					int secRemain = ( int )remainSeconds % 60;
					this.maintainTime.text = GameDefine.getTimeHMS( hourRemain, minRemain, secRemain );
				}
				else {
					// Once the time has passed, the damage and repair time are reset to 0 and the
					// top bar's damage display is refreshed. The popup itself stays open.
					DataManager.Instance.dataCarInfo.UpdateCarDamageInfo( 0f, oneCar.m_Vehicle_ID );
					DataManager.Instance.dataCarInfo.DataEngineDamageFixTimeUpdate( 0L, oneCar.m_Vehicle_ID );
					Singleton<UITop>.Instance.InitDamageInfo();
				}
			}
		}

		/// <summary>
		/// Shows the name popup with a random default name and starts polling the keyboard each UI
		/// update. The integer Random.Range excludes its upper bound, so the suffix is 0 to 999.
		/// </summary>
		public void ShowChangeName()
		{
			this.promptChangeName.SetActiveRecursively( true );
			this.nameText = this.promptChangeName.transform.Find( "PlayerName" ).GetComponent<UILabel>();
			this.nameText.text = "Racer_" + Random.Range( 0, 1000 );
			SingletonObject<UIManager>.Instance.k_onUiUpdate += new UIManager.OnUiUpdate( this.UpdateInput );
		}

		/// <summary>
		/// Saves whatever the label holds at this point, which is the random default when the
		/// keyboard was never used. The name is stored locally, then sent to the server only when a
		/// server request object exists, and the keyboard polling is unhooked.
		/// </summary>
		void HideChangeName()
		{
			this.promptChangeName.SetActiveRecursively( false );
			SingletonObject<LocalDataManager>.Instance.IsFinishFirstChangeName = true;
			DataManager.Instance.dataPlayerInfo.m_Player_name = this.nameText.text;
			DataManager.Instance.dataPlayerInfo.UpdatePlayerName();
			if ( SingletonObject<ServerManager>.Instance.request != null ) {
				SingletonObject<ServerManager>.Instance.UpdatePlayerNameToServer();
			}
			Singleton<UIMode>.Instance.OnMatchPlayersAndConnectStateTest();
			SingletonObject<UIManager>.Instance.k_onUiUpdate -= new UIManager.OnUiUpdate( this.UpdateInput );
		}

		/// <summary>
		/// In the Windows editor no keyboard opens, so the label keeps its current text.
		/// </summary>
		public void OnChangeName()
		{
			if ( Application.platform != RuntimePlatform.WindowsEditor ) {
				this.nameKey = TouchScreenKeyboard.Open( this.nameText.text, TouchScreenKeyboardType.NamePhonePad );
			}
		}

		/// <summary>
		/// Copies the keyboard text only after the keyboard has closed with done set and non-empty
		/// text. A cancelled or empty entry keeps the previous name.
		/// </summary>
		public void UpdateInput()
		{
			if ( this.nameKey != null && !this.nameKey.active && this.nameKey.done && !string.IsNullOrEmpty( this.nameKey.text ) ) {
				this.nameText.text = this.nameKey.text;
			}
		}

		/// <summary>
		/// Toggles Setting_notify between 0 and 1; any value other than 0 becomes 0.
		/// </summary>
		void OnNotification()
		{
			if ( SingletonObject<LocalDataManager>.Instance.Setting_notify == 0 ) {
				SingletonObject<LocalDataManager>.Instance.Setting_notify = 1;
			}
			else {
				SingletonObject<LocalDataManager>.Instance.Setting_notify = 0;
			}
			this.RefreshSetting();
		}

		public void ShowFail()
		{
			this.uiPanel.active = true;
			this.promptFail.SetActiveRecursively( true );
		}

		/// <summary>
		/// Repeated calls while the popup is already up only replace the text and restart its
		/// tween, without re-activating its children.
		/// </summary>
		public void ShowTopInfo( string content )
		{
			this.uiPanel.active = true;
			if ( !this.promptTopInfo.active ) {
				this.promptTopInfo.SetActiveRecursively( true );
			}
			this.promptTopInfo.transform.Find( "Promp_1_prompt_top_t01" ).GetComponent<UILabel>().text = content;
			GameDefine.RePlayTweenAnim( this.promptTopInfo );
		}

		/// <summary>
		/// UIMode is told about the connection error before the error popup appears.
		/// </summary>
		public void ShowConnectNetError()
		{
			this.uiPanel.active = true;
			Singleton<UIMode>.Instance.ConnectNetError();
			this.promptConnectToNetError.SetActiveRecursively( true );
		}

		/// <summary>
		/// Pays the rank reward stored by ShowRankTips. Both amounts are added even when 0, but
		/// only positive ones are logged. The server-side rewards are then cleared, and the
		/// underground and rank pages are refreshed only if they are active.
		/// </summary>
		void RefreshReward()
		{
			DataManager.Instance.dataPlayerInfo.AddCash( this.rewardCash );
			DataManager.Instance.dataPlayerInfo.AddGold( this.rewardGold );
			if ( this.rewardGold > 0 ) {
				Singleton<FlurryLogger>.Instance.Golds_Out( "RankReward", this.rewardGold );
			}
			if ( this.rewardCash > 0 ) {
				Singleton<FlurryLogger>.Instance.Cash_Out( "RankReward", this.rewardCash );
			}
			SingletonObject<UIManager>.Instance.RefreshTips();
			SingletonObject<ServerManager>.Instance.ClearRewards();
			if ( Singleton<UIUnderground>.Instance.active ) {
				Singleton<UIUnderground>.Instance.RefreshRankInfo();
			}
			if ( Singleton<UIRank>.Instance.active ) {
				Singleton<UIRank>.Instance.RefreshRanks();
			}
		}

		/// <summary>
		/// Shows the season rank reward and stores its amounts for RefreshReward.
		/// </summary>
		public void ShowRankTips( int cash, int gold, int rank, int season, int rp )
		{
			// Every popup under the panel is switched off first, so the rank reward replaces
			// whatever prompt was showing.
			this.uiPanel.SetActiveRecursively( false );
			this.uiPanel.active = true;
			this.promptRankReward.SetActiveRecursively( true );
			if ( cash > 0 ) {
				this.promptRankReward.transform.Find( "Promp_1_prompt_rankp_b3" ).GetComponent<UISprite>().spriteName = "icon_cash";
				this.promptRankReward.transform.Find( "Promp_1_prompt_rankp_t4" ).GetComponent<UILabel>().text = cash.ToString();
			}
			// The gold check runs after the cash check, so if both are positive the icon and
			// amount show gold. If both are 0 they keep their previous contents.
			if ( gold > 0 ) {
				this.promptRankReward.transform.Find( "Promp_1_prompt_rankp_b3" ).GetComponent<UISprite>().spriteName = "icon_gold";
				this.promptRankReward.transform.Find( "Promp_1_prompt_rankp_t4" ).GetComponent<UILabel>().text = gold.ToString();
			}
			this.promptRankReward.transform.Find( "Promp_1_prompt_rankp_t6" ).GetComponent<UILabel>().text = rp.ToString();
			this.promptRankReward.transform.Find( "Promp_1_prompt_rankp_t1" ).GetComponent<UILabel>().text = "You got Rank " + rank + " in Season " + season + ".";
			this.rewardCash = cash;
			this.rewardGold = gold;
		}

		/// <summary>
		/// True while the rank reward popup is active.
		/// </summary>
		public bool IsRankRewardTipShow()
		{
			return this.promptRankReward.active;
		}

		public void ShowUpgradeTip( string part )
		{
			this.uiPanel.active = true;
			this.promptUpgrade.SetActiveRecursively( true );
			this.promptUpgrade.transform.Find( "Promp_1_prompt_upgrade_t2" ).GetComponent<UILabel>().text = "Your cash is enough to Upgrade " + part;
		}

		/// <summary>
		/// damage is a percentage: 42.5 fills the bar to 0.425 and the "f1" format shows "42.5%".
		/// </summary>
		public void ShowDamageWarning( float damage, string vehicleName )
		{
			this.uiPanel.active = true;
			this.promptWarning.SetActiveRecursively( true );
			this.promptWarning.transform.Find( "Promp_1_prompt_warning_pr" ).GetComponent<UISprite>().fillAmount = damage / 100f;
			this.promptWarning.transform.Find( "Promp_1_prompt_warning_n1" ).GetComponent<UILabel>().text = damage.ToString( "f1" ) + "%";
			this.promptWarning.transform.Find( "Promp_1_prompt_warning_t3" ).GetComponent<UILabel>().text = vehicleName + " must be maintained";
		}

		public void ShowLeaveOneTimeOfferTip()
		{
			this.uiPanel.active = true;
			this.promptWhentime.SetActiveRecursively( true );
		}

		public void ShowPromptOneTimeOfferTip()
		{
			this.uiPanel.active = true;
			this.promptOneTimeOfferTip.SetActiveRecursively( true );
		}

		/// <summary>
		/// index is the day from 1 to 7. The state array is read at index-1, while the reward table
		/// is read at index, so that table is indexed from 1. A day pays only while its state is 1
		/// (claimable); it is then set to 2 and saved. Reward types other than "Cash" pay gold.
		/// </summary>
		public void RewardForDailyBonus( int index )
		{
			if ( DataManager.Instance.dataPlayerInfo.m_PerDay_Reward_States[index - 1] == 1 ) {
				Singleton<FlurryLogger>.Instance.DailyBonus_Open( index );
				DataManager.Instance.dataPlayerInfo.m_PerDay_Reward_States[index - 1] = 2;
				DataManager.Instance.dataPlayerInfo.UpdatePerDay_Reward_State();
				if ( DataManager.Instance.dataModeDailyReward.m_ModeDailyRewardAll[index].m_Reward_type == "Cash" ) {
					DataManager.Instance.dataPlayerInfo.AddCash( DataManager.Instance.dataModeDailyReward.m_ModeDailyRewardAll[index].m_Count );
					Singleton<FlurryLogger>.Instance.Cash_Out( "DailyReward", DataManager.Instance.dataModeDailyReward.m_ModeDailyRewardAll[index].m_Count );
				}
				else {
					DataManager.Instance.dataPlayerInfo.AddGold( DataManager.Instance.dataModeDailyReward.m_ModeDailyRewardAll[index].m_Count );
					Singleton<FlurryLogger>.Instance.Golds_Out( "DailyReward", DataManager.Instance.dataModeDailyReward.m_ModeDailyRewardAll[index].m_Count );
				}
				// Redraws the popup. That pass also claims any other day still in state 1.
				this.RefreshDailyBonusData();
			}
		}

		/// <summary>
		/// Redraws all seven day slots and also claims every day whose state is 1. Because of this,
		/// opening the popup through ShowDailyBonus pays all claimable days, and a later day-button
		/// click finds state 2 and does nothing unless a state became 1 after that.
		/// </summary>
		void RefreshDailyBonusData()
		{
			for ( int i = 0; i < 7; i++ ) {
				int day = i + 1;
				Transform dayItem = this.promptDaily.transform.Find( "Promp_1_prompt_daily_0" + day );
				dayItem.Find( "Promp_1_prompt_daily_0" + day + "_t2" ).GetComponent<UILabel>().text = "+" + DataManager.Instance.dataModeDailyReward.m_ModeDailyRewardAll[day].m_Count.ToString();
				if ( DataManager.Instance.dataModeDailyReward.m_ModeDailyRewardAll[day].m_Reward_type == "Cash" ) {
					dayItem.Find( "Promp_1_prompt_daily_0" + day + "_b2" ).GetComponent<UISprite>().spriteName = "cash_101";
				}
				else {
					dayItem.Find( "Promp_1_prompt_daily_0" + day + "_b2" ).GetComponent<UISprite>().spriteName = "gold_106";
				}
				if ( DataManager.Instance.dataPlayerInfo.m_PerDay_Reward_States[day - 1] == 1 ) {
					// MaxDailyRewardDay only grows, and GameContext's ac_daily follows it.
					if ( SingletonObject<LocalDataManager>.Instance.MaxDailyRewardDay < day ) {
						SingletonObject<LocalDataManager>.Instance.MaxDailyRewardDay = day;
						Singleton<GameContext>.Instance.ac_daily = day;
					}
					Singleton<FlurryLogger>.Instance.DailyBonus_Open( day );
					DataManager.Instance.dataPlayerInfo.m_PerDay_Reward_States[day - 1] = 2;
					DataManager.Instance.dataPlayerInfo.UpdatePerDay_Reward_State();
					if ( DataManager.Instance.dataModeDailyReward.m_ModeDailyRewardAll[day].m_Reward_type == "Cash" ) {
						DataManager.Instance.dataPlayerInfo.AddCash( DataManager.Instance.dataModeDailyReward.m_ModeDailyRewardAll[day].m_Count );
						Singleton<FlurryLogger>.Instance.Cash_Out( "DailyReward", DataManager.Instance.dataModeDailyReward.m_ModeDailyRewardAll[day].m_Count );
					}
					else {
						DataManager.Instance.dataPlayerInfo.AddGold( DataManager.Instance.dataModeDailyReward.m_ModeDailyRewardAll[day].m_Count );
						Singleton<FlurryLogger>.Instance.Golds_Out( "DailyReward", DataManager.Instance.dataModeDailyReward.m_ModeDailyRewardAll[day].m_Count );
					}
				}
				// After any claim, states 0 and 1 hide the day's _b1 marker and state 2 shows it.
				dayItem.Find( "State" ).gameObject.active = false;
				if ( DataManager.Instance.dataPlayerInfo.m_PerDay_Reward_States[i] == 0 ) {
					dayItem.Find( "Promp_1_prompt_daily_0" + day + "_b1" ).gameObject.active = false;
				}
				if ( DataManager.Instance.dataPlayerInfo.m_PerDay_Reward_States[i] == 1 ) {
					dayItem.Find( "Promp_1_prompt_daily_0" + day + "_b1" ).gameObject.active = false;
				}
				if ( DataManager.Instance.dataPlayerInfo.m_PerDay_Reward_States[i] == 2 ) {
					dayItem.Find( "Promp_1_prompt_daily_0" + day + "_b1" ).gameObject.active = true;
				}
			}
		}

		/// <summary>
		/// Opening the daily popup pays out any claimable days through RefreshDailyBonusData.
		/// </summary>
		public void ShowDailyBonus()
		{
			this.uiPanel.active = true;
			this.promptDaily.SetActiveRecursively( true );
			this.RefreshDailyBonusData();
		}

		public void NotEnoughCashPrompt()
		{
			this.uiPanel.active = true;
			this.promptCash.SetActiveRecursively( true );
		}

		/// <summary>
		/// Hides only the cash and gold popups that are currently active and leaves the shared
		/// panel as it is.
		/// </summary>
		public void HideCashOrGoldPrompt()
		{
			if ( this.promptCash.active ) {
				this.promptCash.SetActiveRecursively( false );
			}
			if ( this.promptGold.active ) {
				this.promptGold.SetActiveRecursively( false );
			}
		}

		/// <summary>
		/// Fills the three gold offers from the shop entries "Golds_01", "Golds_02" and "Golds_04".
		/// HandleAction maps the matching buttons to the 1.99, 4.99 and 19.99 gold purchases.
		/// </summary>
		public void NotEnoughGoldPrompt()
		{
			this.uiPanel.active = true;
			this.promptGold.SetActiveRecursively( true );
			this.promptGold.transform.Find( "Promp_1_prompt_gold_01/Promp_1_prompt_gold_01_01" ).GetComponent<UILabel>().text = DataManager.Instance.dataShop.shopDic[ "Golds_01" ].m_Count.ToString();
			this.promptGold.transform.Find( "Promp_1_prompt_gold_02/Promp_1_prompt_gold_02_01" ).GetComponent<UILabel>().text = DataManager.Instance.dataShop.shopDic[ "Golds_02" ].m_Count.ToString();
			this.promptGold.transform.Find( "Promp_1_prompt_gold_03/Promp_1_prompt_gold_03_01" ).GetComponent<UILabel>().text = DataManager.Instance.dataShop.shopDic[ "Golds_04" ].m_Count.ToString();
		}

		/// <summary>
		/// type 1 toggles music and type 2 toggles sound. Any other value only redraws the
		/// settings.
		/// </summary>
		void SetAudio( int type )
		{
			if ( type == 1 ) {
				if ( !SingletonObject<AudioManager>.Instance.isOpenMusic ) {
					SingletonObject<AudioManager>.Instance.SetMusic( true );
				}
				else {
					SingletonObject<AudioManager>.Instance.SetMusic( false );
				}
			}
			if ( type == 2 ) {
				if ( !SingletonObject<AudioManager>.Instance.isOpenSound ) {
					SingletonObject<AudioManager>.Instance.SetPlaySound( true );
				}
				else {
					SingletonObject<AudioManager>.Instance.SetPlaySound( false );
				}
			}
			this.RefreshSetting();
		}

		public override void Show()
		{
			base.Show();
		}

		public override void Hide()
		{
			base.Hide();
		}

		public void ShowSettingPanel()
		{
			this.uiPanel.active = true;
			this.promptSetting.SetActiveRecursively( true );
			this.RefreshSetting();
		}

		/// <summary>
		/// Redraws the three setting toggles from AudioManager and Setting_notify. Only a
		/// Setting_notify of exactly 1 counts as on.
		/// </summary>
		void RefreshSetting()
		{
			bool isOpenMusic = SingletonObject<AudioManager>.Instance.isOpenMusic;
			bool isOpenSound = SingletonObject<AudioManager>.Instance.isOpenSound;
			bool isOpenNotify = SingletonObject<LocalDataManager>.Instance.Setting_notify == 1;
			this.openBk[0].active = isOpenMusic;
			this.openTxt[0].active = isOpenMusic;
			this.closeTxt[0].active = !isOpenMusic;
			this.openBk[1].active = isOpenSound;
			this.openTxt[1].active = isOpenSound;
			this.closeTxt[1].active = !isOpenSound;
			this.openBk[2].active = isOpenNotify;
			this.openTxt[2].active = isOpenNotify;
			this.closeTxt[2].active = !isOpenNotify;
		}
	}
}
