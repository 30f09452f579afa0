/*
 * Shows the stats of the player's current car on the car info panel. Init caches the power,
 * weight, grip and gear labels and hides the panel. RefreshCarInfoData reads carInfoNow and writes
 * each value to its label and to a fill bar scaled by a fixed maximum.
 */
using UnityEngine;

namespace belviren
{
	public class UICarInfo : UIBase<UICarInfo> 
	{
		UILabel carLevel, score, power, weight, grip, gear;
		
		#region const val
		
		/// <summary>
		/// Each bar's fill is the value divided by its max, so a value above the max gives a fill
		/// above 1.
		/// </summary>
		private float maxWeight = 1390f, minWeight = 822f;
		private float maxPower = 801400f, minPower = 151000f;
		private float maxGrip = 40675f, minGrip = 4000;
		private float maxShiftTime = 914, minShiftTime = 311;
		
		#endregion
		
		public override void Init(GameObject panel) {
			base.Init(panel);
			power = uiPanel.transform.Find("Car_Properties2_info_power/Car_Properties2_info_power_n").GetComponent<UILabel>();
            weight = uiPanel.transform.Find("Car_Properties2_info_weight/Car_Properties2_info_weight_n").GetComponent<UILabel>();
            grip = uiPanel.transform.Find("Car_Properties2_info_grip/Car_Properties2_info_grip_n").GetComponent<UILabel>();
            gear = uiPanel.transform.Find("Car_Properties2_info_gear/Car_Properties2_info_gear_n").GetComponent<UILabel>();
			panel.SetActiveRecursively(false);
		}
	
		public void RefreshCarInfoData()
		{
			DataCarInfoOne dco = DataManager.Instance.dataCarInfo.carInfoNow;
			DataVehicleOne dvo = DataManager.Instance.dataVehicle.VehicleNow;
					  
            // Power is shown divided by 100 and rounded to no decimals, while its bar uses the raw
            // value. For example, 151000 shows as "1510" with a fill of 151000 / 801400 ≈ 0.188.
            power.text = ((dco.m_P / 100f) ).ToString("f0");
			weight.text = dco.m_M.ToString();
			grip.text = dco.m_S.ToString();
			gear.text = dco.m_C.ToString();
			uiPanel.transform.Find("Car_Properties2_info_power/Car_Properties2_info_power_w").GetComponent<UISprite>().fillAmount = (dco.m_P) / maxPower;
			uiPanel.transform.Find("Car_Properties2_info_weight/Car_Properties2_info_weight_w").GetComponent<UISprite>().fillAmount = (dco.m_M) / maxWeight;
			uiPanel.transform.Find("Car_Properties2_info_grip/Car_Properties2_info_grip_w").GetComponent<UISprite>().fillAmount = (dco.m_S) / maxGrip;
			uiPanel.transform.Find("Car_Properties2_info_gear/Car_Properties2_info_gear_w").GetComponent<UISprite>().fillAmount = (dco.m_C) / maxShiftTime;
		}
	}
}
