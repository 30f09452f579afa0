/*
 * Runs the garage main page. Init caches its red notice dots, the limited-time sale tip and the
 * video-ad group, and HandleAction routes button clicks to other pages. Show hooks updateUI into
 * UIManager's k_onUiUpdate and Hide unhooks it, so the checks for unclaimed achievements,
 * affordable part upgrades and the sale countdown run only while the page is open. Once
 * m_IsFinishCourse is set, Show also asks for the server time, and the reply advances or resets
 * the seven daily reward slots.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using DoodleServices;

namespace belviren
{
	public class UIMainPage : UIBase<UIMainPage>
	{
		private TweenAlphas tweenAlpha;

		private GameObject _FBO3DCameraObj;

		private GameObject moreGameNoticeObj;

		private GameObject ltoSaleTip;

		private GameObject achieveTip;

		private GameObject achieveArea;

		private UILabel ltoTime;

		private GameObject updateRedTip;

		private GameObject dayRewardTip;

		private GameObject videoAds;

		public UIMainPage()
		{
		}

		public override void Init(GameObject panel)
		{
			base.Init(panel);
			// Child paths are looked up once here; the panel is then deactivated, and the video-ad
			// methods below return early while it stays inactive.
			this.dayRewardTip = this.uiPanel.transform.Find("MainPage_MainPage/MainPage_achieve/RED2").gameObject;
			this.updateRedTip = this.uiPanel.transform.Find("MainPage_MainPage/MainPage_upgrade/Red").gameObject;
			this.achieveArea = this.uiPanel.transform.Find("MainPage_MainPage/MainPage_achieve").gameObject;
			this.achieveTip = this.uiPanel.transform.Find("MainPage_MainPage/MainPage_achieve/RED1").gameObject;
			this.ltoSaleTip = panel.transform.Find("MainPage_MainPage/MainPage_achieve/MainPage_TopPanle_sale").gameObject;
			this.ltoTime = this.ltoSaleTip.transform.Find("Time").GetComponent<UILabel>();
			this.moreGameNoticeObj = this.uiPanel.transform.Find("MainPage_MainPage/MainPage_moregame/Red").gameObject;
			this.videoAds = this.uiPanel.transform.Find("VideoAD").gameObject;
			this.uiPanel.SetActiveRecursively(false);
		}

		public void VideoAdsReady()
		{
			if (!this.uiPanel.active)
			{
				return;
			}
			// Both video-ad buttons follow UnityAdsHelper.isReady exactly, whereas VideoAdsUnReady
			// only ever turns them off.
			this.videoAds.transform.Find("VideoAdsMainPageF").gameObject.active = SingletonObject<UnityAdsHelper>.Instance.isReady;
			this.videoAds.transform.Find("VideoF").gameObject.active = SingletonObject<UnityAdsHelper>.Instance.isReady;
		}

		public void VideoAdsUnReady()
		{
			if (!this.uiPanel.active)
			{
				return;
			}
			if (!SingletonObject<UnityAdsHelper>.Instance.isReady)
			{
				this.videoAds.transform.Find("VideoAdsMainPageF").gameObject.active = false;
				this.videoAds.transform.Find("VideoF").gameObject.active = false;
			}
		}

		public void VideoAdsError()
		{
			if (!this.uiPanel.active)
			{
				return;
			}
			this.videoAds.transform.Find("VideoAdsMainPageF").gameObject.active = false;
			this.videoAds.transform.Find("VideoF").gameObject.active = false;
		}

		public void VideoAdsPlayFinish()
		{
			this.RefreshVideoAdsState();
		}

		private void InitVideoState()
		{
			// When IsHigherThan23 returns false, the whole VideoAD group is hidden; otherwise the
			// reward icon is refreshed and the buttons are turned off if no ad is ready yet.
			if (!AndroidManager.Instance.IsHigherThan23())
			{
				this.videoAds.SetActiveRecursively(false);
			}
			else
			{
				this.RefreshVideoAdsState();
				this.VideoAdsUnReady();
			}
		}

		public void RefreshVideoAdsState()
		{
			if (!this.uiPanel.active)
			{
				return;
			}
			// Below 3 FreeGold the video reward shows a gold icon with "+1", and from 3 on it
			// shows cash with "+200". OnGetServerTime sets FreeGold back to 0 after a gap of two
			// days or more.
			if (SingletonObject<LocalDataManager>.Instance.FreeGold < 3)
			{
				this.videoAds.transform.Find("Cash").GetComponent<UISprite>().spriteName = "icon_gold";
				this.videoAds.transform.Find("nob").GetComponent<UILabel>().text = "+1";
			}
			else
			{
				this.videoAds.transform.Find("Cash").GetComponent<UISprite>().spriteName = "icon_cash";
				this.videoAds.transform.Find("nob").GetComponent<UILabel>().text = "+200";
			}
		}

		public void HandleDrag(Vector2 delta)
		{
			SingletonObject<CameraControlGarage>.Instance.OnDrag(delta);
		}

		public override void HandleAction(NGUIClick uiEvent)
		{
			switch (uiEvent.gameObject.name)
			{
			case "VideoAdsMainPageF":
			{
				if (UnityAdsHelper.IsUnityAdsReady())
				{
					SingletonObject<UnityAdsHelper>.Instance.ShowUnityAds(UnityAdsHelper.Type_GoldOrCashMainPage);
				}
				break;
			}
			case "VideoAdsUnFMainPage":
			{
				if (!SingletonObject<UnityAdsHelper>.Instance.isReady)
				{
					UnityAdsHelper.ShowUnityAdsText();
				}
				break;
			}
			case "MainPage_moregame03":
			{
				this.OnMoreGame();
				break;
			}
			case "MainPage_garage03":
			{
				SingletonObject<UIManager>.Instance.OpenPage(UIPage.CarDealerPage);
				break;
			}
			case "MainPage_customize03":
			{
				SingletonObject<UIManager>.Instance.OpenPage(UIPage.CustomizePage);
				break;
			}
			case "MainPage_upgrade03":
			{
				SingletonObject<UIManager>.Instance.OpenPage(UIPage.UpGradePage);
				break;
			}
			case "MainPage_race02":
			{
				SingletonObject<UIManager>.Instance.OpenPage(UIPage.RacingModePage);
				break;
			}
			case "MainPage_TopPanle_achieve1":
			{
				// Achievements open only while the car info view is not shown.
				if (!Singleton<UICarInfo>.Instance.active)
				{
					SingletonObject<UIManager>.Instance.OpenPage(UIPage.AchievementPage);
				}
				break;
			}
			case "MainPage_TopPanle_sale":
			{
				Singleton<UIShop>.Instance.Show(2);
				break;
			}
			case "MainPage_TopPanle_achieve2":
			{
				// Switches the garage camera to the car info view and hides the page's buttons;
				// SetButtonState(true) reverses the hiding.
				SingletonObject<CameraControlGarage>.Instance.SetGarageCameraState(GarageCameraState.CarInfoCamera);
				Singleton<UICarInfo>.Instance.RefreshCarInfoData();
				Singleton<UICarInfo>.Instance.Show();
				this.SetButtonState(false);
				break;
			}
			case "MainPage_TopPanle_achieve3":
			{
				if (DataManager.Instance.dataPlayerInfo.m_IsFinishCourse)
				{
					Singleton<UIPrompt>.Instance.ShowDailyBonus();
				}
				break;
			}
			default:
				break;
			}
		}

		/// <summary>
		/// The five menu buttons are toggled only when the customize button's state differs from
		/// value. InitState runs afterwards because the more-games dot checks whether its parent
		/// button is active.
		/// </summary>
		public void SetButtonState(bool value)
		{
			this.achieveArea.SetActiveRecursively(value);
			if (this.uiPanel.transform.Find("MainPage_MainPage/MainPage_customize").gameObject.active != value)
			{
				this.uiPanel.transform.Find("MainPage_MainPage/MainPage_customize").gameObject.SetActiveRecursively(value);
				this.uiPanel.transform.Find("MainPage_MainPage/MainPage_garage").gameObject.SetActiveRecursively(value);
				this.uiPanel.transform.Find("MainPage_MainPage/MainPage_moregame").gameObject.SetActiveRecursively(value);
				this.uiPanel.transform.Find("MainPage_MainPage/MainPage_race").gameObject.SetActiveRecursively(value);
				this.uiPanel.transform.Find("MainPage_MainPage/MainPage_upgrade").gameObject.SetActiveRecursively(value);
			}
			this.InitState();
		}

		private void OnMoreGame()
		{
			// Clearing the dot and setting ClickMoreGame to 1 keeps InitMoreGameState from showing
			// the dot again.
			this.moreGameNoticeObj.active = false;
			if (SingletonObject<LocalDataManager>.Instance.ClickMoreGame != 1)
			{
				SingletonObject<LocalDataManager>.Instance.ClickMoreGame = 1;
			}
			DoodlePlatform.MoreGames();
		}

		/// <summary>
		/// Checks parts 1 to 5 of the current car and stops at the first that can be advanced. A
		/// part below its maximum level with no install pending qualifies if the next level's cash
		/// price is within the player's cash. A part still installing qualifies if the gold
		/// cooldown cost for its remaining time is affordable.
		/// </summary>
		private bool IsHavePartCanUpgrade()
		{
			bool canUpgrade = false;
			for (int i = 1; i <= 5; i++)
			{
				int maxLevel = DataManager.Instance.dataUpgrad.partCount[new KeyValuePair<string, string>(DataManager.Instance.dataVehicle.VehicleNow.m_Vehicle_level, GameDefine.partName[i])];
				if (DataManager.Instance.dataCarInfo.carInfoNow.m_PartNow[i] < maxLevel)
				{
					if (DataManager.Instance.dataCarInfo.carInfoNow.m_PartTime[i] == 0L)
					{
						int nextLevel = DataManager.Instance.dataCarInfo.carInfoNow.m_PartNow[i] + 1;
						car_part_level key = new car_part_level(DataManager.Instance.dataVehicle.getOneVehicle(DataManager.Instance.dataCarInfo.carInfoNow.m_Vehicle_ID).m_Vehicle_level, GameDefine.partName[i], nextLevel);
						DataUpgradOne dataUpgradOne = DataManager.Instance.dataUpgrad.upgradInfo[key];
						if (dataUpgradOne.m_Price_cash <= DataManager.Instance.dataPlayerInfo.m_Player_cash)
						{
							canUpgrade = true;
							break;
						}
					}
					else
					{
						long now = SingletonObject<LocalDataManager>.Instance.UTCTime;
						long partTime = DataManager.Instance.dataCarInfo.carInfoNow.m_PartTime[i];
						onePart nextPart = DataManager.Instance.partManager.getOnePart(DataManager.Instance.dataCarInfo.carInfoNow.m_Vehicle.m_Vehicle_level, GameDefine.partName[i], DataManager.Instance.dataCarInfo.carInfoNow.m_PartNow[i] + 1);
						// Times are in 100-nanosecond ticks, so install seconds are scaled by
						// 10,000,000. For example, an install time of 60 s with 20 s elapsed gives
						// remainSeconds 40, priced through GetCoolDownCost(40). Once the time is
						// up, this branch finds nothing.
						if (now - partTime < nextPart.m_Instal_time * 10000000L)
						{
							long remainSeconds = (partTime + nextPart.m_Instal_time * 10000000L - now) / 10000000L;
							int coolDownCost = DataManager.Instance.dataCoolDown.GetCoolDownCost((int)remainSeconds);
							if (DataManager.Instance.dataPlayerInfo.m_Player_gold >= coolDownCost)
							{
								canUpgrade = true;
								break;
							}
						}
					}
				}
			}
			return canUpgrade;
		}

		public override void Show()
		{
			base.Show();
			SingletonObject<UIManager>.Instance.HideTopBackBtn();
			SingletonObject<UIManager>.Instance.k_onUiUpdate += new UIManager.OnUiUpdate(this.updateUI);
			this.InitVideoState();
			this.InitState();
		}

		/// <summary>
		/// The day-reward dot is cleared before the server time request, and the request is made
		/// only once m_IsFinishCourse is set.
		/// </summary>
		private void InitState()
		{
			this.InitMoreGameState();
			this.InitAchieveState();
			this.dayRewardTip.active = false;
			if (DataManager.Instance.dataPlayerInfo.m_IsFinishCourse)
			{
				this.InitDailyReward();
			}
		}

		private void InitDailyReward()
		{
			// In the Windows editor, the local UTC ticks are turned into seconds and fed straight
			// in. On devices the reply arrives through onGetServerTime, and removing the handler
			// before adding it keeps repeated calls from subscribing it twice.
			if (Application.platform == RuntimePlatform.WindowsEditor)
			{
				this.OnGetServerTime(SingletonObject<LocalDataManager>.Instance.UTCTime / 10000000L);
			}
			else
			{
				DoodlePlatform.GetTime();
				SingletonObject<UnityHandler>.Instance.onGetServerTime -= new UnityHandler.OnGetServerTime(this.OnGetServerTime);
				SingletonObject<UnityHandler>.Instance.onGetServerTime += new UnityHandler.OnGetServerTime(this.OnGetServerTime);
			}
		}

		/// <summary>
		/// time is in seconds, and days is the whole number of days since DailyBonusLocalTime; for
		/// example, a gap of 90,000 s gives 1.04, truncated to 1. A negative gap moves the stamp to
		/// now, and a gap under one day changes nothing. A gap of one day sets the first slot still
		/// at 0 to 1, and restarts the cycle if slot 6 holds 2. Two days or more restart the cycle
		/// (slot 0 set to 1, the rest to 0) and zero the free-gold, upgrade-speed and fix-speed
		/// counters.
		/// </summary>
		private void OnGetServerTime(long time)
		{
			int days = (int)((time - SingletonObject<LocalDataManager>.Instance.DailyBonusLocalTime) / 86400f);
			if (days < 0)
			{
				SingletonObject<LocalDataManager>.Instance.DailyBonusLocalTime = time;
			}
			if (days < 2 && days >= 1)
			{
				for (int i = 0; i < 7; i++)
				{
					if (DataManager.Instance.dataPlayerInfo.m_PerDay_Reward_States[i] == 0)
					{
						DataManager.Instance.dataPlayerInfo.m_PerDay_Reward_States[i] = 1;
						SingletonObject<LocalDataManager>.Instance.DailyBonusLocalTime = time;
						DataManager.Instance.dataPlayerInfo.UpdatePerDay_Reward_State();
						break;
					}
				}
				if (DataManager.Instance.dataPlayerInfo.m_PerDay_Reward_States[6] == 2)
				{
					DataManager.Instance.dataPlayerInfo.m_PerDay_Reward_States[0] = 1;
					for (int j = 1; j < 7; j++)
					{
						DataManager.Instance.dataPlayerInfo.m_PerDay_Reward_States[j] = 0;
					}
					SingletonObject<LocalDataManager>.Instance.DailyBonusLocalTime = time;
					DataManager.Instance.dataPlayerInfo.UpdatePerDay_Reward_State();
				}
			}
			if (days >= 2)
			{
				for (int k = 0; k < 7; k++)
				{
					DataManager.Instance.dataPlayerInfo.m_PerDay_Reward_States[k] = 0;
				}
				DataManager.Instance.dataPlayerInfo.m_PerDay_Reward_States[0] = 1;
				SingletonObject<LocalDataManager>.Instance.DailyBonusLocalTime = time;
				DataManager.Instance.dataPlayerInfo.UpdatePerDay_Reward_State();
				SingletonObject<LocalDataManager>.Instance.FreeGold = 0;
				SingletonObject<LocalDataManager>.Instance.UpgradeSpeedCount = 0;
				SingletonObject<LocalDataManager>.Instance.FixSpeedCount = 0;
			}
			this.InitDailyRewardState();
		}

		private void InitAchieveState()
		{
			DataManager.Instance.dataAchievement.GetAchievementGroupData();
			this.ltoSaleTip.SetActiveRecursively(false);
		}

		public void InitDailyRewardState()
		{
		}

		/// <summary>
		/// The more-games dot shows only after the course is finished, while ClickMoreGame is still
		/// 0 and its parent button is active. The main-page ad is shown once, and isShowMainPageAds
		/// is then set so later calls skip it.
		/// </summary>
		private void InitMoreGameState()
		{
			this.moreGameNoticeObj.active = false;
			if (DataManager.Instance.dataPlayerInfo.m_IsFinishCourse && SingletonObject<LocalDataManager>.Instance.ClickMoreGame == 0 && this.moreGameNoticeObj.transform.parent.gameObject.active)
			{
				this.moreGameNoticeObj.active = true;
			}
			if (!SingletonObject<GameManager>.Instance.isShowMainPageAds && DataManager.Instance.dataPlayerInfo.m_IsFinishCourse)
			{
				DoodlePlatform.ShowAds();
				SingletonObject<GameManager>.Instance.isShowMainPageAds = true;
			}
		}

		public override void Hide()
		{
			base.Hide();
			SingletonObject<UIManager>.Instance.k_onUiUpdate -= new UIManager.OnUiUpdate(this.updateUI);
		}

		public void updateUI()
		{
			// Both tips stay off while the achievement area is hidden, as during the car info
			// view; the upgrade tip also needs at least one collected vehicle.
			this.achieveTip.active = (DataManager.Instance.dataAchievement.IsHaveFinishNoReward && this.achieveArea.active);
			this.updateRedTip.active = (this.IsHavePartCanUpgrade() && this.achieveArea.active && DataManager.Instance.dataPlayerInfo.m_Vehicle_Collection > 0);
			this.RefreshLimitTime();
		}

		/// <summary>
		/// m_LimitTime is an end time in ticks. Once it passes, it is reset to 0, saved through
		/// UpdateLimitTime, and the sale tip is hidden. For example, 3,725 s remaining shows 1 h 2
		/// min 5 s. The tip is shown only while the achievement area is active.
		/// </summary>
		private void RefreshLimitTime()
		{
			long m_LimitTime = DataManager.Instance.dataPlayerInfo.m_LimitTime;
			if (m_LimitTime > 0L)
			{
				long uTCTime = SingletonObject<LocalDataManager>.Instance.UTCTime;
				if (m_LimitTime - uTCTime <= 0L)
				{
					DataManager.Instance.dataPlayerInfo.m_LimitTime = 0L;
					DataManager.Instance.dataPlayerInfo.UpdateLimitTime();
					if (this.ltoSaleTip.active)
					{
						this.ltoSaleTip.SetActiveRecursively(false);
					}
				}
				else
				{
					long remainSeconds = (m_LimitTime - uTCTime) / 10000000L;
					int hours = (int)remainSeconds / 3600;
					int minutes = (int)(remainSeconds / 60L) % 60;
					int seconds = (int)remainSeconds % 60;
					this.ltoTime.text = GameDefine.getTimeHMS(hours, minutes, seconds);
					if (!this.ltoSaleTip.active && this.achieveArea.active)
					{
						this.ltoSaleTip.SetActiveRecursively(true);
					}
				}
			}
			else if (this.ltoSaleTip.active)
			{
				this.ltoSaleTip.SetActiveRecursively(false);
			}
		}
	}
}
