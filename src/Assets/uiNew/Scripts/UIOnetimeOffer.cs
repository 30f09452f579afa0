/*
 * Builds a one-time car offer priced from the player's own gold. Show calls InitData, which picks
 * a vehicle of the current career level whose price range fits that gold plus a level bonus. It
 * then shows the price, discount and stat bars and rebuilds the garage car, and the purchase
 * button either spends that price or opens the gold shop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace belviren
{
	public class UIOnetimeOffer:UIBase<UIOnetimeOffer>
	{
		/// <summary>
		/// Offer price in gold, set by InitData and charged by the purchase button.
		/// </summary>
		private int goldCal;

		private DataVehicleOne targetVehicle;

		public UIOnetimeOffer()
		{
		}

		public override void Init(GameObject panel)
		{
			base.Init(panel);
			this.uiPanel.SetActiveRecursively(false);
		}

		public void HandleDrag(Vector2 delta)
		{
			SingletonObject<CameraControlGarage>.Instance.OnDrag(delta);
		}

		public override void HandleAction(NGUIClick uiEvent)
		{
			switch (uiEvent.gameObject.name)
			{
			case "OnetimeOfferPurchase":
			{
				// On success, the car is bought and made the current car before returning to the
				// main page, and the log call passes the current gold plus goldCal. On failure,
				// the gold shop opens and the purchase state is set to wait with the OTO reason.
				if (DataManager.Instance.dataPlayerInfo.costGold(this.goldCal))
				{
					DataManager.Instance.dataCarInfo.buyCar(this.targetVehicle.m_Vehicle_ID);
					DataManager.Instance.dataPlayerInfo.UpdateAddOneVehicle_Collection();
					DataManager.Instance.dataPlayerInfo.m_Car_ID = this.targetVehicle.m_Vehicle_ID;
					DataManager.Instance.dataPlayerInfo.refreshCarID();
					SingletonObject<UIManager>.Instance.OpenPage(UIPage.MainPage);
					DataManager.Instance.dataModeCareer.RefreshOneTimeOfferNowShowed();
					DataManager.Instance.ConsumeGold(UseGoldReason.OTO, this.goldCal);
					Singleton<FlurryLogger>.Instance.OneTimeOffer_Purchase(DataManager.Instance.dataPlayerInfo.m_Player_gold + this.goldCal, DataManager.Instance.dataModeCareer.m_ModeCareerNow.m_Mode_ID);
					Singleton<UITop>.Instance.InitDamageInfo();
				}
				else
				{
					Singleton<UIShop>.Instance.Show((int)ShopUIType.Gold);
					DataManager.Instance.SetGoldPurchaseStateInWait(UseGoldReason.OTO);
				}
				break;
			}
			default:
				break;
			}
		}

		public override void Show()
		{
			base.Show();
			this.InitData();
		}

		/// <summary>
		/// Null until InitData runs, and null when no vehicle's range matches.
		/// </summary>
		public DataVehicleOne TargetVehicle
		{
			get
			{
				return this.targetVehicle;
			}
		}

		private void InitData()
		{
			Singleton<UITop>.Instance.ShowBackBtnIcon();
			Transform transform = this.uiPanel.transform.Find("OnetimeOffer_OnetimeOffer_02");
			// Candidates are the vehicles whose level equals the current career mode level, sorted
			// by m_Vehicle_ID.
			List<DataVehicleOne> list = (from value in DataManager.Instance.dataVehicle.m_VehicleAll.Values
			where value.m_Vehicle_level == DataManager.Instance.dataModeCareer.m_ModeCareerNow.m_Mode_level
			select value).ToList<DataVehicleOne>();
			list.Sort(new Comparison<DataVehicleOne>(this.SortByName));
			this.goldCal = DataManager.Instance.dataPlayerInfo.m_Player_gold;
			// Levels other than C, B, A and S add no bonus.
			switch (DataManager.Instance.dataModeCareer.m_ModeCareerNow.m_Mode_level)
			{
			case "C":
			{
				this.goldCal += 9;
				break;
			}
			case "B":
			{
				this.goldCal += 25;
				break;
			}
			case "A":
			{
				this.goldCal += 35;
				break;
			}
			case "S":
			{
				this.goldCal += 50;
				break;
			}
			}
			this.targetVehicle = null;
			int i;
			// The first two tests do not depend on i, so they settle on the first pass. Gold at or
			// below the first vehicle's minimum takes that minimum, and gold at or above the last
			// vehicle's maximum takes that maximum. Otherwise the first vehicle whose [min, max)
			// range holds goldCal wins at that price; for example, 100 gold at level B gives 125,
			// which picks a vehicle ranged 120 to 150 at 125. An empty list leaves targetVehicle
			// null.
			for (i = 0; i < list.Count; i++)
			{
				if (this.goldCal <= list[0].m_Price_Limit_Min)
				{
					this.targetVehicle = list[0];
					this.goldCal = this.targetVehicle.m_Price_Limit_Min;
					break;
				}
				if (this.goldCal >= list[list.Count - 1].m_Price_Limit_Max)
				{
					this.targetVehicle = list[list.Count - 1];
					this.goldCal = this.targetVehicle.m_Price_Limit_Max;
					break;
				}
				if (this.goldCal >= list[i].m_Price_Limit_Min && this.goldCal < list[i].m_Price_Limit_Max)
				{
					this.targetVehicle = list[i];
					break;
				}
			}
			if (this.targetVehicle != null)
			{
				transform.Find("OnetimeOffer_OnetimeOffer_gold/OnetimeOffer_OnetimeOffer_gold2").GetComponent<UILabel>().text = this.goldCal.ToString();
				transform.Find("OnetimeOffer_OnetimeOffer_gold_old/OldNum").GetComponent<UILabel>().text = this.targetVehicle.m_Price_gold.ToString();
				// For example, an offer of 125 against a list price of 500 gives ratio 0.25 and
				// "75%OFF"; the int cast truncates any fraction.
				float ratio = (float)this.goldCal / this.targetVehicle.m_Price_gold;
				UILabel discountLabel = this.uiPanel.transform.Find("OnetimeOffer_n1").GetComponent<UILabel>();
				int percent = (int)((1f - ratio) * 100f);
				discountLabel.text = percent.ToString() + "%OFF";
				DataCarInfoOne oneCar = DataManager.Instance.dataCarInfo.getOneCar(this.targetVehicle.m_Vehicle_ID);
				SingletonObject<CarManager>.Instance.garageCar.RebuildGarageCar(oneCar.m_carShapeData);
				transform.Find("Car_Properties_Car_gear/Car_Properties_gear_number").GetComponent<UILabel>().text = oneCar.m_C.ToString();
				// Each bar is scaled by a fixed divisor; the weight bar maps 750 to 0 and 1350 to
				// 1, so 1050 fills half.
				transform.Find("Car_Properties_Car_gear/Car_Properties_gear_yellow").GetComponent<UISprite>().fillAmount = oneCar.m_C / 3000f;
				transform.Find("Car_Properties_Car_grip/Car_Properties_grip_number").GetComponent<UILabel>().text = oneCar.m_S.ToString();
				transform.Find("Car_Properties_Car_grip/Car_Properties_grip_yellow").GetComponent<UISprite>().fillAmount = oneCar.m_S / 22000f;
				transform.Find("Car_Properties_Car_power/Car_Properties_power_number").GetComponent<UILabel>().text = oneCar.m_P.ToString();
				transform.Find("Car_Properties_Car_power/Car_Properties_power_yellow").GetComponent<UISprite>().fillAmount = oneCar.m_P / 900000f;
				transform.Find("Car_Properties_Car_weight/Car_Properties_weight_number").GetComponent<UILabel>().text = oneCar.m_M.ToString();
				transform.Find("Car_Properties_Car_weight/Car_Properties_weight_yellow").GetComponent<UISprite>().fillAmount = (oneCar.m_M - 750f) / 600f;
				SingletonObject<UIManager>.Instance.ShowCarInfoOnTopPanel(this.targetVehicle.m_Vehicle_ID);
			}
		}

		private int SortByName(DataVehicleOne a, DataVehicleOne b)
		{
			return string.Compare(a.m_Vehicle_ID, b.m_Vehicle_ID);
		}

		public override void Hide()
		{
			base.Hide();
		}
	}
}
