/*
 * Drives the car dealer screen, which has three panels: a row of level tabs (panel1), up to four
 * car cards for the chosen level (panel2), and a buy/start/started action area (panel3). Init
 * looks up child objects by fixed names and caches them in dictionaries. Clicks reach HandleAction
 * by object name and lead to level selection, card selection, purchase or start. CarLevelSelect
 * refills the cards and selects slot 1. CarSelect records the browsed car, sets the action area
 * from the car's ownership state and rebuilds the garage preview. State shared between these calls
 * is m_carLevel, m_carIndex and carIDList, and Init must run before any other method.
 */
using UnityEngine;
using System.Collections.Generic;

namespace belviren
{
	public class UICarDealer : UIBase<UICarDealer> 
	{
		private GameObject panel1;
		private GameObject panel2;
		private GameObject panel3;

		/// <summary>
		/// The order of this array sets the tab order used by the next/previous wrap-around, and
		/// each entry is part of a tab object's name.
		/// </summary>
		private string[] carLevels = new string[6]{
			"D",
			"C",
			"B",
			"A",
			"S",
			"L"
		};
		
		/// <summary>
		/// The indexes match the state codes from getCarState: 2 buy, 3 start, 4 started. Init
		/// caches only indexes 2 to 4, so "lock" and the empty entry are never looked up.
		/// </summary>
		private string[] buttonStr = new string[]{
			string.Empty,
			"lock",
			"buy",
			"start",
			"started"
		};

		/// <summary>
		/// Maps each level letter to its tab object in panel1.
		/// </summary>
		private Dictionary<string, GameObject> carLevelSelectBtnDic = new Dictionary<string, GameObject>();
		private string m_carLevel;
		
		/// <summary>
		/// Maps card slot number 1 to 4 to its card object in panel2; carIDList uses the same slot
		/// keys.
		/// </summary>
		private Dictionary<int, GameObject> carSelectBtnDic = new Dictionary<int, GameObject>();
		/// <summary>
		/// Maps card slot to vehicle ID for the level on screen; CarSelectFrameInfoInit rebuilds it
		/// on every level change.
		/// </summary>
		private Dictionary<int, string> carIDList = new Dictionary<int, string>();
		/// <summary>
		/// The 1-based slot currently highlighted; CarSelect clears this slot's highlight before
		/// moving it.
		/// </summary>
		private int m_carIndex;
		
		/// <summary>
		/// Keyed by "buy", "start" and "started"; setButton shows at most one of these at a time.
		/// </summary>
		private Dictionary<string, GameObject> carStateDic = new Dictionary<string, GameObject>(); 

		private UILabel unlock;

		/// <summary>
		/// Each Find uses an exact child name, and a missing child makes the following .gameObject
		/// or GetComponent call throw. The panel ends hidden until Show is called.
		/// </summary>
		public void Init(GameObject root)
		{
			uiPanel = root;
			
			unlock = uiPanel.transform.Find("Unlock").GetComponent<UILabel>();

			panel1 = uiPanel.transform.Find("CarDealer_CarDealer_01").gameObject;
			panel2 = uiPanel.transform.Find("CarDealer_CarDealer_02").gameObject;
			panel3 = uiPanel.transform.Find("CarDealer_CarDealer_03").gameObject;

			// panel1
			carLevelSelectBtnDic.Clear();
			for (int i = 0; i < carLevels.Length; i++)
			{
				carLevelSelectBtnDic.Add(carLevels[i], panel1.transform.Find("CarDealer_CarDealer_" + carLevels[i]).gameObject);
			}

			// panel2
			carSelectBtnDic.Clear();
			for (int i = 1; i <= 4; i++)
			{
				carSelectBtnDic.Add(i, panel2.transform.Find("CarDealer_CarDealer_02_" + i).gameObject);
			}

			// panel3
			carStateDic.Clear();
			// Starts at 2 so that only the buy, start and started objects are cached.
			for (int i = 2; i <= 4; i++) 
			{
				carStateDic.Add(buttonStr[i], panel3.transform.Find("CarDealer_CarDealer_" + buttonStr[i]).gameObject);
			}

			
			uiPanel.SetActiveRecursively(false);
			
		}
		
		public void HandleDrag(Vector2 delta)
		{
			// Forwards drag deltas to the garage camera so the preview car can be rotated while
			// the dealer is open.
			SingletonObject<CameraControlGarage>.Instance.OnDrag(delta);
		}

		/// <summary>
		/// Routes a click by the clicked object's name; names not listed are ignored. buyCar takes
		/// 1 for cash and 2 for gold.
		/// </summary>
		public override void HandleAction(NGUIClick uiEvent) {
			switch (uiEvent.gameObject.name) {
				case "CarDealer_CarDealer_A_B":
					CarLevelSelect("A");
					break;
				case "CarDealer_CarDealer_B_B":
					CarLevelSelect("B");
					break;
				case "CarDealer_CarDealer_C_B":
					CarLevelSelect("C");
					break;
				case "CarDealer_CarDealer_D_B":
					CarLevelSelect("D");
					break;
				case "CarDealer_CarDealer_S_B":
					CarLevelSelect("S");
					break;
				case "CarDealer_CarDealer_L_B":
					CarLevelSelect("L");
					break;
				// car panel 
				case "CarDealer_CarDealer_02_103":
					CarSelect(1);
					break;
				case "CarDealer_CarDealer_02_203":
					CarSelect(2);
					break;
				case "CarDealer_CarDealer_02_303":
					CarSelect(3);
					break;
				case "CarDealer_CarDealer_02_403":
					CarSelect(4);
					break;
				//buy bt
				case "CarDealer_CarDealer_cash_01":
					buyCar(1);
					break;
				case "CarDealer_CarDealer_gold_01":
					buyCar(2);
					break;
				case "CarDealer_CarDealer_start_bt":
					startCar();
					break;
				//sign
				case "CarDealer_card_sign_R":
					CarLevelSelectNext ();
					break;
				case "CarDealer_card_sign_L":
					CarLevelSelectPrevious ();
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Finds the current level's position. If m_carLevel matches nothing, such as before the
		/// first selection, index stays 0 and the next level is "C". From "L" (5) the index becomes
		/// 6 and wraps to 0, "D".
		/// </summary>
		private void CarLevelSelectNext()
		{
			int index = 0;
			for (int i = 0; i < carLevels.Length; i++)
			{
				if (carLevels[i] == m_carLevel)
				{
					index = i;	
				}
			}

			index++;


                

			if (index >= carLevels.Length)
			{
				index = 0;
			}

            CarLevelSelect(carLevels[index]);

		}

		/// <summary>
		/// From "D" (0) the index becomes -1 and wraps to 5, "L". An unmatched current level also
		/// starts at 0, so it lands on "L".
		/// </summary>
		private void CarLevelSelectPrevious()
		{
			int index = 0;
			for (int i = 0; i < carLevels.Length; i++)
			{
				if (carLevels[i] == m_carLevel)
				{
					index = i;	
				}
			}
			
			index--;


            if (index < 0) {
                index = carLevels.Length - 1;
            }
            
            CarLevelSelect(carLevels[index]);
			
		}
		
		public override void Hide()
		{
			// CarSelect rebuilds the garage preview from whichever car was browsed. Hide rebuilds
			// it from the player's active car (carInfoNow) and refreshes the top panel for
			// m_Car_ID.
			base.Hide();
			UICarProperties.Instance.Hide ();
			
			SingletonObject<CarManager>.Instance.garageCar.RebuildGarageCar(DataManager.Instance.dataCarInfo.carInfoNow.m_carShapeData);
			SingletonObject<UIManager>.Instance.ShowCarInfoOnTopPanel(DataManager.Instance.dataPlayerInfo.m_Car_ID);
		}

		public override void Show () {
			base.Show();
			UICarProperties.Instance.Show ();
			UICarProperties.Instance.InitCarDealerBackgroundData();
			
			// Reset before CarLevelSelect, because CarSelect first clears the highlight on the old
			// m_carIndex slot and needs it to be a valid key.
			m_carIndex = 1;
			
			// The vehicle level's ToString must equal one of the carLevels letters, or the
			// dictionary lookup throws.
			CarLevelSelect(DataManager.Instance.dataVehicle.VehicleNow.m_Vehicle_level.ToString());
			
			// Moves the selection to the slot holding the current vehicle. If no slot matches,
			// slot 1 chosen by CarLevelSelect stays selected.
			foreach (KeyValuePair<int, string> kvp in carIDList) 
			{
				if (kvp.Value == DataManager.Instance.dataVehicle.VehicleNow.m_Vehicle_ID) 
				{
					CarSelect(kvp.Key);
				}
			}
			
			SingletonObject<UIManager>.Instance.ShowTopBackBtn();
			
		}

		//set car show state
		private void setButton(int t)
		{
			// Only the state object for t (2 to 4) is shown and its tween replayed, and the others
			// are hidden. A t outside 2 to 4 hides all three.
			for (int i = 1; i <= 4; i++) {
				if (i > 1) {
					carStateDic[buttonStr[i]].SetActiveRecursively(i == t);
				}

				if (i == t && i >= 2) {
					GameDefine.RePlayTweenAnim(carStateDic[buttonStr[i]]);
				}
			}

			// For the buy state, fills the prices of the selected car. A cash price of 0 or less
			// hides the cash option and the "or" separator, leaving gold only.
			if (t == 2)
			{
				DataVehicleOne dvo = DataManager.Instance.dataVehicle.getOneVehicle(carIDList[m_carIndex]);
				if (dvo.m_Price_cash > 0)
				{
					carStateDic[buttonStr[2]].transform.Find("CarDealer_CarDealer_cash").Find("CarDealer_CarDealer_cash_02").GetComponent<UILabel>().text = dvo.m_Price_cash.ToString();
				}
				else
				{
					carStateDic[buttonStr[2]].transform.Find("CarDealer_CarDealer_cash").gameObject.SetActiveRecursively(false);
					carStateDic[buttonStr[2]].transform.Find("CarDealer_C_or").gameObject.SetActiveRecursively(false);
				}
				carStateDic[buttonStr[2]].transform.Find("CarDealer_CarDealer_gold").Find("CarDealer_CarDealer_gold_02").GetComponent<UILabel>().text = dvo.m_Price_gold.ToString();
			}
		}

		// right panel show
		private void setPanel2(int id, int state)
		{
			// State 3 (owned) shows the equipped marker and "OWN", and state 4 (active) shows both
			// STARTED objects. In both, child "04" is hidden. States 1 and 2 show "04", and state
			// 1 also shows child "02". In this file only getCarState supplies the state, so only 2
			// to 4 occur.
			switch (state)
			{
			case 1:
				carSelectBtnDic[id].transform.Find("CarDealer_CarDealer_02_" + id + "02").gameObject.SetActiveRecursively(true);
				carSelectBtnDic[id].transform.Find("CarDealer_car_equipped_0" + id).gameObject.SetActiveRecursively(false);
				carSelectBtnDic[id].transform.Find("CarDealer_STARTED_b_0" + id).gameObject.SetActiveRecursively(false);
				carSelectBtnDic[id].transform.Find("CarDealer_STARTED_t_0" + id).gameObject.SetActiveRecursively(false);
				carSelectBtnDic[id].transform.Find("CarDealer_CarDealer_02_" + id + "04").gameObject.SetActiveRecursively(true);
				
				break;
			
			case 2:
				carSelectBtnDic[id].transform.Find("CarDealer_CarDealer_02_" + id + "02").gameObject.SetActiveRecursively(false);
				carSelectBtnDic[id].transform.Find("CarDealer_car_equipped_0" + id).gameObject.SetActiveRecursively(false);
				carSelectBtnDic[id].transform.Find("CarDealer_STARTED_b_0" + id).gameObject.SetActiveRecursively(false);
				carSelectBtnDic[id].transform.Find("CarDealer_STARTED_t_0" + id).gameObject.SetActiveRecursively(false);
				carSelectBtnDic[id].transform.Find("CarDealer_CarDealer_02_" + id + "04").gameObject.SetActiveRecursively(true);
				break;
				
			case 3:
				carSelectBtnDic[id].transform.Find("CarDealer_CarDealer_02_" + id + "02").gameObject.SetActiveRecursively(false);
				carSelectBtnDic[id].transform.Find("CarDealer_car_equipped_0" + id).gameObject.SetActiveRecursively(true);
				carSelectBtnDic[id].transform.Find("CarDealer_STARTED_b_0" + id).gameObject.SetActiveRecursively(false);
				carSelectBtnDic[id].transform.Find("CarDealer_STARTED_t_0" + id).gameObject.SetActiveRecursively(true);
				carSelectBtnDic[id].transform.Find("CarDealer_STARTED_t_0" + id).gameObject.GetComponent<UILabel>().text = "OWN";
				carSelectBtnDic[id].transform.Find("CarDealer_CarDealer_02_" + id + "04").gameObject.SetActiveRecursively(false);
				break;
                
			case 4:
				carSelectBtnDic[id].transform.Find("CarDealer_CarDealer_02_" + id + "02").gameObject.SetActiveRecursively(false);
				carSelectBtnDic[id].transform.Find("CarDealer_car_equipped_0" + id).gameObject.SetActiveRecursively(false);
				carSelectBtnDic[id].transform.Find("CarDealer_STARTED_b_0" + id).gameObject.SetActiveRecursively(true);
				carSelectBtnDic[id].transform.Find("CarDealer_STARTED_t_0" + id).gameObject.SetActiveRecursively(true);
				carSelectBtnDic[id].transform.Find("CarDealer_STARTED_t_0" + id).gameObject.GetComponent<UILabel>().text = "STARTED";
				carSelectBtnDic[id].transform.Find("CarDealer_CarDealer_02_" + id + "04").gameObject.SetActiveRecursively(false);
				break;
			}
		}

		// level label select state
		public void InitCarLevelBtnState()
		{
			// Puts every tab in its unselected look: the "_B02" highlight and the "New" badge are
			// hidden. Tabs other than L have their label tween reset. The L tab instead swaps
			// LevelLabel2 on and LevelLabel off, which CarLevelSelect reverses for the selected
			// tab.
			for (int i = 0; i < carLevels.Length; i++)
			{
				carLevelSelectBtnDic[carLevels[i]].transform.Find("CarDealer_CarDealer_" + carLevels[i] + "_B02").gameObject.active = false;
				
				carLevelSelectBtnDic[carLevels[i]].transform.Find("CarDealer_CarDealer_" + carLevels[i] + "New").gameObject.SetActiveRecursively(false);
				
				if (carLevels[i] != "L")
				{
					carLevelSelectBtnDic[carLevels[i]].transform.Find("LevelLabel").GetComponent<UITweener>().ResetToBeginning();
				}
				else
				{
					carLevelSelectBtnDic[carLevels[i]].transform.Find("LevelLabel2").gameObject.active = true;
					carLevelSelectBtnDic[carLevels[i]].transform.Find("LevelLabel").gameObject.active = false;
				}
			}
			
		}
		
		public void CarLevelSelect(string carLevel)
		{
			// Order matters: the level is stored first so that CarSelect's tutorial check sees it.
			// All tabs are reset before one is highlighted. The cards are filled before
			// CarSelect(1), which reads carIDList[1], so the level must have at least one car.
			m_carLevel = carLevel;
			
			InitCarLevelBtnState();
			
			carLevelSelectBtnDic[carLevel].transform.Find("CarDealer_CarDealer_" + carLevel + "_B02").gameObject.active = true;
			GameDefine.RePlayTweenAnim(carLevelSelectBtnDic[carLevel].transform.Find("CarDealer_CarDealer_" + carLevel + "_B02").gameObject);
			if (carLevel != "L")
			{
				GameDefine.RePlayTweenAnim(carLevelSelectBtnDic[carLevel].transform.Find("LevelLabel").gameObject);
			}
			else
			{
				carLevelSelectBtnDic[carLevel].transform.Find("LevelLabel2").gameObject.active = false;
				carLevelSelectBtnDic[carLevel].transform.Find("LevelLabel").gameObject.active = true;
			}
			
			CarSelectFrameInfoInit(carLevel);
			CarSelect(1);
			
			unlock.gameObject.active = false;
		}
		
		/// <summary>
		/// Returns 2 when the car is not owned (m_have is 0), 4 when it is owned and is the
		/// player's active car (m_Car_ID), and 3 when it is owned but not active.
		/// </summary>
		private int getCarState(string carID)
		{
			DataCarInfoOne dc = DataManager.Instance.dataCarInfo.getOneCar(carID);
			if (dc.m_have == 0)
			{
				return 2;
			}
			else
			{
				if (carID == DataManager.Instance.dataPlayerInfo.m_Car_ID)
				{
					return 4;
				}
				else
				{
					return 3;
				}
			}
		}
		
		// car level change, list init
		public void CarSelectFrameInfoInit(string carLevel)
		{
			// Cars fill slots in the order the returned dictionary enumerates them, starting at
			// slot 1. A fifth car would ask for carSelectBtnDic[5] and throw.
			Dictionary<string, DataVehicleOne> cars = DataManager.Instance.dataVehicle.getVehicles(carLevel);
			
			int i = 1;
			
			carIDList.Clear();
			foreach (KeyValuePair<string, DataVehicleOne> kvp in cars)
			{
				DataCarInfoOne carInfo = DataManager.Instance.dataCarInfo.getOneCar(kvp.Value.m_Vehicle_ID);
				
				GameObject go = carSelectBtnDic[i];
				go.SetActiveRecursively(true);
				
				go.transform.Find("CarDealer_CarDealer_02_" + i + "04").GetComponent<UILabel>().text = kvp.Value.m_Score.ToString();
				go.transform.Find("CarDealer_CarDealer_02_" + i + "05").GetComponent<UILabel>().text = kvp.Value.m_Vehicle_name;//name
				go.transform.Find("CarDealer_CarDealer_02_" + i + "06").GetComponent<UISprite>().spriteName = kvp.Value.m_Vehicle_ID;//pic
				// Child "08" is the selection highlight that CarSelect turns on for one slot, so
				// every refilled card starts unselected.
				go.transform.Find("CarDealer_CarDealer_02_" + i + "01").gameObject.SetActiveRecursively(false);
				go.transform.Find("CarDealer_CarDealer_02_" + i + "08").gameObject.SetActiveRecursively(false);
				
				carIDList.Add(i, kvp.Value.m_Vehicle_ID);
				
				setPanel2(i, getCarState(kvp.Value.m_Vehicle_ID));
				
				i++;
			}
			
			// Hides the slots left over; with 3 cars, i is 4 here and only slot 4 is hidden.
			for (; i <= 4; i++)
			{
				carSelectBtnDic[i].SetActiveRecursively(false);
			}
		}
		
		//car select
		public void CarSelect(int index)
		{
			// Moves the highlight from the old slot to the new one. m_Car_ID_Select holds the
			// browsed car; the active car m_Car_ID changes only in startCar.
			carSelectBtnDic[m_carIndex].transform.Find("CarDealer_CarDealer_02_" + m_carIndex + "08").gameObject.active = false;
			
			m_carIndex = index;
			
			carSelectBtnDic[index].transform.Find("CarDealer_CarDealer_02_" + index + "08").gameObject.active = true;
			
			DataManager.Instance.dataPlayerInfo.m_Car_ID_Select = carIDList[index];
			
			setButton(getCarState(carIDList[index]));
			
			// During the unfinished tutorial, a course step above 12 calls ShowCarInCourse. At
			// step 12 the buy tip shows only for the first D-level card and is hidden for any
			// other card.
			if (!DataManager.Instance.dataPlayerInfo.m_IsFinishCourse)
			{
				if (DataManager.Instance.dataPlayerInfo.m_CourseIndex > 12)
				{
					SingletonObject<CarManager>.Instance.ShowCarInCourse();
				}
				if (DataManager.Instance.dataPlayerInfo.m_CourseIndex == 12)
				{
					if (m_carLevel == "D" && index == 1)
					{
						Singleton<UICourse>.Instance.ShowBuyCarTip(true);
					}
					else
					{
						Singleton<UICourse>.Instance.ShowBuyCarTip(false);
					}
				}
			}
			
			SingletonObject<CarManager>.Instance.garageCar.RebuildGarageCar(DataManager.Instance.dataCarInfo.getOneCar (carIDList[index]).m_carShapeData);
			SingletonObject<UIManager>.Instance.ShowSelectCarInfo(DataManager.Instance.dataPlayerInfo.m_Car_ID_Select);

			SingletonObject<UIManager>.Instance.ShowCarInfoOnTopPanel(DataManager.Instance.dataPlayerInfo.m_Car_ID_Select);
		}
		
		//buy car
		public void buyCar(int payType)
		{
			// Each payment path buys only if costCash or costGold returns true. The buy is then
			// recorded, step 12 of an unfinished tutorial is advanced, the car is started and car
			// info is sent to the server. Otherwise the cash or gold shop opens and the purchase
			// reason is stored as waiting.
			DataVehicleOne dvo = DataManager.Instance.dataVehicle.getOneVehicle(carIDList[m_carIndex]);
			if (payType == 1)
			{

                    if (DataManager.Instance.dataPlayerInfo.costCash(dvo.m_Price_cash))
                    {
                        DataManager.Instance.dataCarInfo.buyCar(carIDList[m_carIndex]);
                        DataManager.Instance.dataPlayerInfo.UpdateAddOneVehicle_Collection();

                        if (!DataManager.Instance.dataPlayerInfo.m_IsFinishCourse
                            && DataManager.Instance.dataPlayerInfo.m_CourseIndex == 12)
                        {
                            Singleton<UICourse>.Instance.ShowBuyCarTip(false);
                            DataManager.Instance.dataPlayerInfo.CourseIndexAddOne();
                            DataManager.Instance.dataPlayerInfo.UpdateCourseIndex();
                            Singleton<UICourse>.Instance.ShowCourse();
                        }

						Singleton<FlurryLogger>.Instance.Cash_Consume( "BuyCar", dvo.m_Price_cash );
						Singleton<FlurryLogger>.Instance.Vehicle_Consume( dvo.m_Vehicle_ID , DataManager.Instance.dataModeCareer.m_ModeCareerNow.m_Mode_ID, "Cash"  );

                        startCar();
                        SingletonObject<ServerManager>.Instance.UpdateCarInfoToServer();
                    }
                    else
                    {
                        Singleton<UIShop>.Instance.Show((int)ShopUIType.Cash);
                        DataManager.Instance.SetCashPurchaseStateInWait(PurchaseCashReason.BuyCar);
                    }

			}
			else
			{
                    if (DataManager.Instance.dataPlayerInfo.costGold(dvo.m_Price_gold))
                    {
                        DataManager.Instance.dataCarInfo.buyCar(carIDList[m_carIndex]);
                        DataManager.Instance.dataPlayerInfo.UpdateAddOneVehicle_Collection();
            			// The gold path also calls ConsumeGold with the buy reason, while the cash
            			// path logs Cash_Consume instead.
            			DataManager.Instance.ConsumeGold(UseGoldReason.BuyCar, dvo.m_Price_gold);

						Singleton<FlurryLogger>.Instance.Vehicle_Consume( dvo.m_Vehicle_ID , DataManager.Instance.dataModeCareer.m_ModeCareerNow.m_Mode_ID, "Gold"  );

                        if (!DataManager.Instance.dataPlayerInfo.m_IsFinishCourse
                            && DataManager.Instance.dataPlayerInfo.m_CourseIndex == 12)
                        {
                            Singleton<UICourse>.Instance.ShowBuyCarTip(false);
                            DataManager.Instance.dataPlayerInfo.CourseIndexAddOne();
                            DataManager.Instance.dataPlayerInfo.UpdateCourseIndex();
                            Singleton<UICourse>.Instance.ShowCourse();
                        }
                        startCar();
                        SingletonObject<ServerManager>.Instance.UpdateCarInfoToServer();
                    }
                    else
                    {
                        Singleton<UIShop>.Instance.Show((int)ShopUIType.Gold);
                        DataManager.Instance.SetGoldPurchaseStateInWait(UseGoldReason.BuyCar);
                    }
			}
		}
		
		//car start
		private void startCar()
		{
			// Makes the selected car active, so its state becomes 4 and the action area shows
			// "started". Every card is then refreshed, so the car that was active before changes
			// from STARTED to OWN. The loop relies on carIDList keys running 1 to Count, as
			// CarSelectFrameInfoInit builds them.
			DataManager.Instance.dataPlayerInfo.m_Car_ID = carIDList[m_carIndex];
			setButton(getCarState(carIDList[m_carIndex]));
			for (int i = 1; i <= carIDList.Count; i++)
			{
				setPanel2(i, getCarState(carIDList[i]));
			}
			SingletonObject<AudioManager>.Instance.PlayFX_UI_CarUsed();
			DataManager.Instance.dataPlayerInfo.refreshCarID();
			SingletonObject<UIManager>.Instance.OpenPage(UIPage.MainPage);
		}
		
	}
}
