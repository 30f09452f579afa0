/*
 * Drives the garage's top bar. Init binds the child widgets by fixed hierarchy paths. HandleAction
 * routes clicks on named buttons to the shop, settings, back navigation or the mechanic panel, and
 * the bar shows the chosen car's name, score, class and either its damage or a repair countdown.
 * While shown, updateUI is subscribed to UIManager's k_onUiUpdate, so each tick moves the cash and
 * gold labels toward the player's real totals and updates the repair timer; Hide removes it. Init
 * must run before any other method, since they all read the fields it fills.
 */
using UnityEngine;
using System.Collections.Generic;

namespace belviren
{
	public class UITop : UIBase<UITop>
	{
		/// <summary>
		/// 存放金钱和金币的区域
		/// </summary>
		private GameObject moneyPanel;
		/// <summary>
		/// 存放金钱的区域
		/// </summary>
		private GameObject cash;
		/// <summary>
		/// 存放金币的区域
		/// </summary>
		private GameObject gold;
		/// <summary>
		/// 存放车的名字显示区域
		/// </summary>
		private UILabel carName;
		/// <summary>
		/// 车辆的分数
		/// </summary>
		private UILabel carScore;
		/// <summary>
		/// 车辆的等级
		/// </summary>
		private UILabel carLevel;
		/// <summary>
		/// 返回按钮处的icon
		/// </summary>
		private GameObject back;
		/// <summary>
		/// 返回键icon跟backBtn的Trigger
		/// </summary>
		private GameObject backBtn;
		/// <summary>
		/// TopPanle上的设置按钮
		/// </summary>
		private GameObject setting;
		
		/// <summary>
		/// 车辆损伤信息
		/// </summary>
		private GameObject damageInfo;
		
		/// <summary>
		/// Panel shown in place of damageInfo while a repair is running; its Time child is
		/// maintainTime.
		/// </summary>
		private GameObject maintainState;
		
		/// <summary>
		/// 车辆维修时间
		/// </summary>
		private UILabel maintainTime;
		
		//开始颜色：蓝色
		private Color startColor = new Color(106 / 255.0f, 211 / 255.0f, 1f, 1f);
		//结束颜色：橙色
		private Color endColor = new Color(252 / 255.0f, 169 / 255.0f, 62 / 255.0f, 1f);
		//中间颜色：红色
		private Color midColor = new Color(1, 0, 0, 1);
		
		private float raiseTime = 2;
		
		/// <summary>
		/// 每帧数字的增量
		/// </summary>
		private int numOfPerFrame;
		/// <summary>
		/// 改装加成的车辆性能倍率
		/// </summary>
		private static Dictionary<string, int> cr;
			
		/// <summary>
		/// Each path must match the scene hierarchy exactly; if a node is missing, Find returns
		/// null and reading .gameObject or GetComponent on it throws.
		/// </summary>
		public override void Init(GameObject root)
		{
			uiPanel = root;

			maintainState = uiPanel.transform.Find("MaintainState").gameObject;
			maintainTime = uiPanel.transform.Find("MaintainState/Time").GetComponent<UILabel>();
			damageInfo = uiPanel.transform.Find("DamageInfo").gameObject;

			GameObject topPanel = uiPanel.transform.Find("TopPanle_TopPanle").gameObject;
			moneyPanel = topPanel.transform.Find("TopPanle_TopPanle_money").gameObject;
			cash = moneyPanel.transform.Find("TopPanle_TopPanle_money01").gameObject;
			gold = moneyPanel.transform.Find("TopPanle_TopPanle_money02").gameObject;
			carName = topPanel.transform.Find("TopPanle_Car_name/TopPanle_car_name").GetComponent<UILabel>();
			carScore = topPanel.transform.Find("TopPanle_Car_name/TopPanle_car_name_number").GetComponent<UILabel>();
			carLevel = topPanel.transform.Find("TopPanle_Car_name/TopPanle_car_name_number2").GetComponent<UILabel>();
			back = topPanel.transform.Find("TopPanle_TopPanle_back").Find("TopPanle_TopPanle_backicon").gameObject;
			backBtn = topPanel.transform.Find("TopPanle_TopPanle_back/TopPanle_TopPanle_backbtn").gameObject;
		}

		/// <summary>
		/// Dispatch is by the clicked object's name, so renaming a button in the scene silently
		/// drops its action; unmatched names fall through to default and do nothing.
		/// </summary>
		public override void HandleAction(NGUIClick uiEvent)
		{
			switch (uiEvent.gameObject.name)
			{
			case "TopPanle_moneyCashBtn":
				SingletonObject<UIManager>.Instance.ShowShopPanel(Zone.CASH);
				break;
			case "TopPanle_moneyGoldBtn":
				SingletonObject<UIManager>.Instance.ShowShopPanel(Zone.GOLD);
				break;
			case "TopPanle_TopPanle_backbtn":
				OnBack();
				break;
			case "TopPanle_TopPanle_setbtn":
				SingletonObject<UIManager>.Instance.ShowSettingPanel();
				break;
			// Clicking the damage readout or the repair countdown opens the same assistant
			// mechanic panel.
			case "DamageInfo":
			case "MaintainState":
				Singleton<UIAssistant>.Instance.Show();
				Singleton<UIAssistant>.Instance.OnOpenMechanicPanel();
				break;
			default:
				break;
			}
			
		}
		
		/// <summary>
		/// Two modes: in the car info camera view it returns to the auto camera and restores the
		/// main page buttons; otherwise it leaves the current page.
		/// </summary>
		public void OnBack()
		{
			if (SingletonObject<CameraControlGarage>.Instance.cameraState == GarageCameraState.CarInfoCamera)
			{
				SingletonObject<CameraControlGarage>.Instance.SetGarageCameraState(GarageCameraState.AutoCamera);
				Singleton<UICarInfo>.Instance.Hide();
				HideBackBtnIcon();
				Singleton<UIMainPage>.Instance.SetButtonState (true);
			}
			else
			{
				// With no vehicles owned, back does nothing outside the car info view.
				if (DataManager.Instance.dataPlayerInfo.m_Vehicle_Collection < 1) 
				{
					return;
				}

				// The one-time offer page asks for confirmation instead of leaving, the
				// underground page returns to racing mode, and any other page goes to the main
				// page and hides the back icon.
				if(SingletonObject<UIManager>.Instance.CurrentPage == UIPage.OneTimeOfferPage)
				{
					Singleton<UIPrompt>.Instance.ShowLeaveOneTimeOfferTip();
				}
				else if (SingletonObject<UIManager>.Instance.CurrentPage == UIPage.UnderGroundPage)
				{
					SingletonObject<UIManager>.Instance.OpenPage(UIPage.RacingModePage);
				}
				else
				{
					SingletonObject<UIManager>.Instance.OpenPage(UIPage.MainPage);
					HideBackBtnIcon();
				}
				// Runs after all three branches above, including the confirmation prompt, and
				// shows m_Car_ID rather than the selected car.
				SingletonObject<UIManager>.Instance.ShowCarInfoOnTopPanel (DataManager.Instance.dataPlayerInfo.m_Car_ID);
			}
		}
		
		/// <summary>
		/// Decides between the damage readout and the repair countdown for the car in
		/// m_Car_ID_Select; with zero vehicles it hides both and the car name group, then returns.
		/// </summary>
		public void InitDamageInfo()
		{
			if (DataManager.Instance.dataPlayerInfo.m_Vehicle_Collection == 0) 
			{
				damageInfo.SetActiveRecursively(false);
				maintainState.SetActiveRecursively(false);
				carName.transform.parent.gameObject.SetActiveRecursively(false);
				return;
			}
			else
			{
				// The active checks avoid calling SetActiveRecursively on objects already in the
				// wanted state.
				if (!carName.transform.parent.gameObject.active)
				{
					carName.transform.parent.gameObject.SetActiveRecursively(true);
				}
			}
			DataCarInfoOne oneCar = DataManager.Instance.dataCarInfo.getOneCar (DataManager.Instance.dataPlayerInfo.m_Car_ID_Select);
			// A zero m_Damage_time means no repair is running; otherwise the countdown panel is
			// shown and RefreshEngineFixTime fills its text.
			if (oneCar.m_Damage_time == 0)
			{
				if( !damageInfo.active )
				{
					damageInfo.SetActiveRecursively(true);
				}
				if( maintainState.active)
				{
					maintainState.SetActiveRecursively(false);
				}
				
				float damageValue = oneCar.m_Damage;
				damageInfo.transform.Find("Car_Properties_damage_number").GetComponent<UILabel>().text = "Damage:" + damageValue.ToString("F1") + "%";
				
				// Colour runs blue→red over 0–50 and red→orange over 50–90. For example, 25 gives
				// t = 0.5 between blue and red, and 70 gives (70−50)/40 = 0.5 between red and
				// orange. Values above 90, or below 0, get the orange endColor.
				Color color = startColor;
				if (damageValue >= 0 && damageValue <= 50)
				{
					color = Color.Lerp(startColor, midColor, damageValue / 50);
				}
				else if (damageValue > 50 && damageValue <= 90)
				{
					color = Color.Lerp(midColor, endColor, (damageValue - 50) / 40);
				}
				else
				{
					color = endColor;
				}

				// The bar fill is damage divided by 100, so 25% damage fills a quarter of the
				// sprite.
				damageInfo.transform.Find("Car_Properties_damage_color").GetComponent<UISprite>().fillAmount = damageValue / 100;
				damageInfo.transform.Find("Car_Properties_damage_color").GetComponent<UISprite>().color = color;
			}
			else
			{
				if (damageInfo.active)
				{
					damageInfo.SetActiveRecursively(false);
				}
				
				if( !maintainState.active )
				{
					maintainState.SetActiveRecursively(true);
				}
			}
		}
		
		/// <summary>
		/// InitDamageInfo runs here and again inside ShowSelectCarInfo, after that method has
		/// stored carInfoNow's id as the selection. The labels then show the Origin values, the
		/// amounts currently displayed, so a running count continues from where it was.
		/// </summary>
		public override void Show()
		{
			base.Show();
			
			InitDamageInfo();
			
			// Each Show adds one subscription and Hide removes one. Keep them paired, or updateUI
			// runs more than once per tick.
			SingletonObject<UIManager>.Instance.k_onUiUpdate += updateUI;
			
			ShowSelectCarInfo (DataManager.Instance.dataCarInfo.carInfoNow.m_Vehicle_ID);
			
			cash.GetComponent<UILabel>().text = DataManager.Instance.dataPlayerInfo.m_Player_cashOrigin.ToString();
			gold.GetComponent<UILabel>().text = DataManager.Instance.dataPlayerInfo.m_Player_goldOrigin.ToString();
		}

		#region 刷新车辆维修时间
		/// <summary>
		/// Skipped while the assistant panel is open. m_Damage_time is treated as a finish time in
		/// ticks and compared against LocalDataManager's UTCTime.
		/// </summary>
		private void RefreshEngineFixTime()
		{
			if (Singleton<UIAssistant>.Instance.active)
			{
				return;
			}
			
			DataCarInfoOne oneCar = DataManager.Instance.dataCarInfo.getOneCar (DataManager.Instance.dataPlayerInfo.m_Car_ID_Select);
			
			if (oneCar.m_Damage_time > 0)
			{
				long remainTicks = oneCar.m_Damage_time - SingletonObject<LocalDataManager>.Instance.UTCTime;
				if (remainTicks > 0)
				{
					// 10,000,000 ticks count as one second. For example, 37,230 s remaining gives
					// 10 h, 620 % 60 = 20 min and 30 s. Hours are not wrapped at 24.
					long remainSeconds = remainTicks / 10000000;
					int hour = (int)remainSeconds / 3600;
					int minute = (int)(remainSeconds / 60) % 60;
					int second = (int)remainSeconds % 60;
					maintainTime.text = GameDefine.getTimeHMS(hour, minute, second);
				}
				else
				{
					// When the time has run out, 0 is passed to both the damage update and the
					// fix-time update for this car. InitDamageInfo then redraws the panel from the
					// updated data.
					DataManager.Instance.dataCarInfo.UpdateCarDamageInfo(0, oneCar.m_Vehicle_ID);
					DataManager.Instance.dataCarInfo.DataEngineDamageFixTimeUpdate(0, oneCar.m_Vehicle_ID);
					InitDamageInfo();
				}
			}
		}
		#endregion
		
		public override void Hide()
		{
			SingletonObject<UIManager>.Instance.k_onUiUpdate -= updateUI;
			base.Hide();
		}
		
		/// <summary>
		/// 金钱金币的数量改变刷新
		/// </summary>
		public void RefreshMoney()
		{
			
			//-------------金钱-------------------
			if (cash != null && 
				DataManager.Instance.dataPlayerInfo.m_Player_cash != DataManager.Instance.dataPlayerInfo.m_Player_cashOrigin)
			{
				// m_Player_cashOrigin is the displayed amount. Each tick it steps by
				// cashNumAddPerFrame toward m_Player_cash and is clamped so it never passes it,
				// and a zero step snaps it straight there. For example, from 100 toward 250 in
				// steps of 40 the label shows 140, 180, 220, then 260 clamped to 250.
				DataManager.Instance.dataPlayerInfo.m_Player_cashOrigin += DataManager.Instance.dataPlayerInfo.cashNumAddPerFrame;
				if(DataManager.Instance.dataPlayerInfo.cashNumAddPerFrame > 0)
				{
					if(DataManager.Instance.dataPlayerInfo.m_Player_cashOrigin > DataManager.Instance.dataPlayerInfo.m_Player_cash)
					{
						DataManager.Instance.dataPlayerInfo.m_Player_cashOrigin = DataManager.Instance.dataPlayerInfo.m_Player_cash;
					}
				}
				else if(DataManager.Instance.dataPlayerInfo.cashNumAddPerFrame < 0)
				{
					if(DataManager.Instance.dataPlayerInfo.m_Player_cashOrigin < DataManager.Instance.dataPlayerInfo.m_Player_cash)
					{
						DataManager.Instance.dataPlayerInfo.m_Player_cashOrigin = DataManager.Instance.dataPlayerInfo.m_Player_cash;
					}
				}
				else
				{
					DataManager.Instance.dataPlayerInfo.m_Player_cashOrigin = DataManager.Instance.dataPlayerInfo.m_Player_cash;
				}
				cash.GetComponent<UILabel>().text = DataManager.Instance.dataPlayerInfo.m_Player_cashOrigin.ToString();
				
			}
			
			
			//-------------金币-------------------
			if (gold != null && 
				DataManager.Instance.dataPlayerInfo.m_Player_gold != DataManager.Instance.dataPlayerInfo.m_Player_goldOrigin)
			{
				// Gold follows the same stepping and clamping rule as cash, using
				// goldNumAddPerFrame.
				DataManager.Instance.dataPlayerInfo.m_Player_goldOrigin += DataManager.Instance.dataPlayerInfo.goldNumAddPerFrame;
				
				if(DataManager.Instance.dataPlayerInfo.goldNumAddPerFrame > 0)
				{
					if(DataManager.Instance.dataPlayerInfo.m_Player_goldOrigin > DataManager.Instance.dataPlayerInfo.m_Player_gold)
					{
						DataManager.Instance.dataPlayerInfo.m_Player_goldOrigin = DataManager.Instance.dataPlayerInfo.m_Player_gold;
					}
				}
				else if(DataManager.Instance.dataPlayerInfo.goldNumAddPerFrame < 0)
				{
					if(DataManager.Instance.dataPlayerInfo.m_Player_goldOrigin < DataManager.Instance.dataPlayerInfo.m_Player_gold)
					{
						DataManager.Instance.dataPlayerInfo.m_Player_goldOrigin = DataManager.Instance.dataPlayerInfo.m_Player_gold;
					}
				}
				else
				{
					DataManager.Instance.dataPlayerInfo.m_Player_goldOrigin = DataManager.Instance.dataPlayerInfo.m_Player_gold;
				}
				gold.GetComponent<UILabel>().text = DataManager.Instance.dataPlayerInfo.m_Player_goldOrigin.ToString();
			}
		}
		
		/// <summary>
		/// 汽车信息刷新
		/// </summary>
		public void RefreshCarInfo()
		{
			// Uses m_Car_ID, not the selection, and leaves the damage panels untouched.
			DataVehicleOne vehicle = DataManager.Instance.dataVehicle.getOneVehicle (DataManager.Instance.dataPlayerInfo.m_Car_ID);
			
			if(carName != null)
			{
				carName.text = vehicle.m_Vehicle_name;
			}
			
			if (carScore != null)
			{
				carScore.text = DataManager.Instance.dataVehicle.GetVehicleScoreByLevelUpdate(vehicle.m_Vehicle_ID).ToString();
				// carLevel is only written when carScore exists.
				carLevel.text = "CLASS " + vehicle.m_Vehicle_level;
			}
		}
		
		/// <summary>
		/// The icon and its trigger are toggled together, guarded only on the icon's current state.
		/// </summary>
		public void ShowBackBtnIcon()
		{
			if( !back.active )
			{
				back.active = true;
				backBtn.active = true;
			}
		}
		
		public void HideBackBtnIcon()
		{
			if( back.active )
			{
				back.active = false;
				backBtn.active = false;
			}
		}
		
		/// <summary>
		/// Per-tick handler that is attached only while the panel is shown.
		/// </summary>
		void updateUI()
		{
			RefreshMoney();
			RefreshEngineFixTime();
		}
		/// <summary>
		/// Fills the name, score and class labels for the given id and records it as the selection.
		/// With no vehicles it only hides the name group and leaves m_Car_ID_Select unchanged.
		/// </summary>
		public void ShowSelectCarInfo(string selectCarID)
		{
			if (DataManager.Instance.dataPlayerInfo.m_Vehicle_Collection == 0){
				carName.transform.parent.gameObject.SetActiveRecursively(false);
				return;
			}
			
			DataVehicleOne vehicle = DataManager.Instance.dataVehicle.getOneVehicle (selectCarID);
			
			if(carName != null)
			{
				carName.text = vehicle.m_Vehicle_name;
			}
			
			if (carScore != null)
			{
				carScore.text = DataManager.Instance.dataVehicle.GetVehicleScoreByLevelUpdate(vehicle.m_Vehicle_ID).ToString();
				carLevel.text = "CLASS " + vehicle.m_Vehicle_level;
			}
			
			// Must come before InitDamageInfo, which reads m_Car_ID_Select to pick the car whose
			// damage it shows.
			DataManager.Instance.dataPlayerInfo.m_Car_ID_Select = selectCarID;
			InitDamageInfo();
		}
	}
}
