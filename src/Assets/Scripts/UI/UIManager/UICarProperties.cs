/*
 * Drives a car-stats panel that shows power, weight, grip, shift time, damage and score as number
 * labels with layered fill bars. Init looks up the child objects once and hides the panel, so it
 * must run before any other method. ShowSelectCarInfo fills the bars from a car's base data,
 * clamped to fixed ranges, and shows only the base yellow bar. Show subscribes to the UI manager's
 * update event and calls RefreshAll_update, which reads the next level of the part picked in
 * UIUpdate and passes each stat change to a per-stat setter that draws the current value next to
 * the changed one. Hide removes the subscription, and the two background methods switch between
 * the dealer and upgrade backdrops.
 */
using UnityEngine;


namespace belviren
{
    /// <summary>
    /// 车辆属性界面
    /// </summary>
    public class UICarProperties : UIBase<UICarProperties>
    {
        /// <summary>
        /// Shared instance created when the class loads. Its panel references stay null until Init
        /// is called on it.
        /// </summary>
        public static UICarProperties Instance = new UICarProperties();
        /// <summary>
        /// Per-stat sub-panels and the two backdrops, all assigned in Init. Every later method
        /// reaches its labels and sprites through these references.
        /// </summary>
        GameObject panelPower = null;
        GameObject panelWeight = null;
        GameObject panelGrip = null;
        GameObject panelGear = null;
        GameObject panelDamage = null;
        GameObject updateBG = null;
        GameObject carDealerBG = null;

        /// <summary>
        /// Bounds for the base-stat view: ShowSelectCarInfo clamps each value into [min, max], and
        /// every bar divides by the max. Power is stored at 100 times its displayed number, so
        /// 801400 shows as 8014.
        /// </summary>
        private float maxWeight = 1390f;
        private float minWeight = 822f;
        private float maxPower = 801400f;
        private float minPower = 151000f;
        private float maxGrip = 40675f;
        private float minGrip = 4000f;
        private float maxShiftTime = 914f;
        private float minShiftTime = 311f;
        /// <summary>
        /// Damage has no lower bound and is used only as the bar denominator, so a damage value of
        /// 8 fills half the bar.
        /// </summary>
        private float maxDamage = 16f;

        //初始化控件
        public void Init(GameObject panel)
        {
            //初始控件
            uiPanel = panel;
            // Transform.Find returns null for a missing child, so a renamed child makes the
            // .gameObject access throw here rather than later.
            panelPower = uiPanel.transform.Find("Car_Properties_Car_power").gameObject;
            panelWeight = uiPanel.transform.Find("Car_Properties_Car_weight").gameObject;
            panelGrip = uiPanel.transform.Find("Car_Properties_Car_grip").gameObject;
            panelGear = uiPanel.transform.Find("Car_Properties_Car_gear").gameObject;
            panelDamage = uiPanel.transform.Find("Car_Properties_Car_damage").gameObject;
            updateBG = uiPanel.transform.Find("UpdateBG").gameObject;
            carDealerBG=uiPanel.transform.Find("CarDealerBG").gameObject;
            // The panel starts hidden. Show or the tween replay make it visible later.
            uiPanel.SetActiveRecursively(false);
        }


        /// <summary>
        /// Shows the static stats of the given car, not the upgrade preview, so it hides the damage
        /// panel and the score change label. For each stat it clamps the value, writes the number,
        /// sets the yellow fill and hides the green and red bars and the change label. The _ef
        /// effect objects are not touched here.
        /// </summary>
        public void ShowSelectCarInfo(string selectCarID)
        {
			GameDefine.RePlayTweenAnim(uiPanel);
            if (panelDamage.active)
            {
                panelDamage.SetActiveRecursively(false);
            }
            ;
            // Base data for the chosen car id, as opposed to carInfoNow, which the update setters
            // read.
            DataCarInfoOne CarPropertyInfo = DataManager.Instance.dataCarInfo.getOneCar(selectCarID);
            //车辆加速
            float Power = CarPropertyInfo.m_P;

            // Clamp example: a power of 900000 becomes 801400, so the label shows 8014 and the bar
            // fills completely. A power of 100000 becomes 151000, so the label shows 1510 and the
            // fill is 151000/801400 ≈ 0.188.
            if (Power > maxPower)
            {
                Power = maxPower;
            }
            if (Power < minPower)
            {
                Power = minPower;
            }

            panelPower.transform.Find("Car_Properties_power_number").GetComponent<UILabel>().text = (Power / 100f).ToString();
            panelPower.transform.Find("Car_Properties_power_yellow").GetComponent<UISprite>().fillAmount = Power / maxPower;
            panelPower.transform.Find("Car_Properties_power_green").gameObject.active = false;
            panelPower.transform.Find("Car_Properties_power_red").gameObject.active = false;
            panelPower.transform.Find("Car_Properties_power_a").gameObject.active = false;

            //车辆重量
            float Weight = CarPropertyInfo.m_M;


            if (Weight > maxWeight)
            {
                Weight = maxWeight;
            }

            if (Weight < minWeight)
            {
                Weight = minWeight;
            }


            // Weight is shown unscaled. For example, 822 fills 822/1390 ≈ 0.591 of the bar, so
            // even the lightest car fills more than half.
            panelWeight.transform.Find("Car_Properties_weight_number").GetComponent<UILabel>().text = Weight.ToString();
            panelWeight.transform.Find("Car_Properties_weight_yellow").GetComponent<UISprite>().fillAmount = Weight / maxWeight;
            panelWeight.transform.Find("Car_Properties_weight_green").gameObject.active = false;
            panelWeight.transform.Find("Car_Properties_weight_red").gameObject.active = false;
            panelWeight.transform.Find("Car_Properties_weight_a").gameObject.active = false;

            //车辆抓地
            float Grip = CarPropertyInfo.m_S;

            if (Grip > maxGrip)
            {
                Grip = maxGrip;
            }

            if (Grip < minGrip)
            {
                Grip = minGrip;
            }

            panelGrip.transform.Find("Car_Properties_grip_number").GetComponent<UILabel>().text = Grip.ToString();
            panelGrip.transform.Find("Car_Properties_grip_yellow").GetComponent<UISprite>().fillAmount = Grip / maxGrip;
            panelGrip.transform.Find("Car_Properties_grip_green").gameObject.active = false;
            panelGrip.transform.Find("Car_Properties_grip_red").gameObject.active = false;
            panelGrip.transform.Find("Car_Properties_grip_a").gameObject.active = false;

            //车辆档位
            float Gear = CarPropertyInfo.m_C;
            // The m_C value is clamped against the shift-time bounds and then shown in the gear
            // sub-panel.
            if (Gear > maxShiftTime)
            {
                Gear = maxShiftTime;
            }

            if (Gear < minShiftTime)
            {
                Gear = minShiftTime;
            }

            panelGear.transform.Find("Car_Properties_gear_number").GetComponent<UILabel>().text = Gear.ToString();
            panelGear.transform.Find("Car_Properties_gear_yellow").GetComponent<UISprite>().fillAmount = Gear / maxShiftTime;
            panelGear.transform.Find("Car_Properties_gear_green").gameObject.active = false;
            panelGear.transform.Find("Car_Properties_gear_red").gameObject.active = false;
            panelGear.transform.Find("Car_Properties_gear_a").gameObject.active = false;

            //评分
            int score = DataManager.Instance.dataVehicle.GetVehicleScoreByLevelUpdate(selectCarID);

			if(uiPanel.transform.Find("score_jia").gameObject.active)
			{
				uiPanel.transform.Find("score_jia").gameObject.active = false;
			}
			
			uiPanel.transform.Find("score_n").GetComponent<UILabel>().text = score.ToString();
        }
        /// <summary>
        /// Subscribes before refreshing, so the first draw happens with the handler already
        /// attached. Each Show should be matched by a Hide, or the handler is added more than once.
        /// </summary>
        public override void Show()
        {
            base.Show();
            SingletonObject<UIManager>.Instance.k_onUiUpdate += updateUI;

            RefreshAll_update();
        }
		
		/// <summary>
		/// The dealer and upgrade backdrops are mutually exclusive. Each of these two methods turns
		/// one on and the other off.
		/// </summary>
		public void InitCarDealerBackgroundData()
		{
			updateBG.active=false;
			carDealerBG.active=true;
		}
		
		public void InitUpgradeBackgroundData()
		{
			updateBG.active=true;
			carDealerBG.active=false;
		}

        public override void Hide()
        {
            base.Hide();
            SingletonObject<UIManager>.Instance.k_onUiUpdate -= updateUI;
        }

        /// <summary>
        /// Previews the effect of upgrading the part currently selected in UIUpdate. When
        /// getSelectPart returns 0, nothing is redrawn and the bars keep what they last showed. At
        /// max level every setter gets 0, which clears all change labels and effect objects while
        /// still showing the current values.
        /// </summary>
        public void RefreshAll_update()
        {
            if (UIUpdate.Instance.getSelectPart() == 0)
            {
                return;
            }
            if (UIUpdate.Instance.IsSelectPartMaxLevel() == true)
            {
                setPower_update(0);
                setWeight_update(0);
                setGrip_update(0);
                setGear_update(0);
                SetDamageUpdate(0);
                SetScore(0);
            }
            else
            {
                // The lookup key pairs the current vehicle's level with the selected part's name
                // and that part's current level plus one. The table row is therefore the next
                // upgrade step, not the one already installed.
                car_part_level newpartinfo = new car_part_level(DataManager.Instance.dataVehicle.getOneVehicle(DataManager.Instance.dataCarInfo.carInfoNow.m_Vehicle_ID).m_Vehicle_level, GameDefine.partName[UIUpdate.Instance.getSelectPart()], DataManager.Instance.dataCarInfo.carInfoNow.m_PartNow[UIUpdate.Instance.getSelectPart()] + 1);
                DataUpgradOne selectPartprop = DataManager.Instance.dataUpgrad.upgradInfo[newpartinfo];

                // m_powerup is read by position: index 0 is weight, 1 is power, 2 is grip and 3 is
                // shift time.
                setPower_update(selectPartprop.m_powerup[1]);
                setWeight_update(selectPartprop.m_powerup[0]);
                setGrip_update(selectPartprop.m_powerup[2]);
                setGear_update(selectPartprop.m_powerup[3]);
                SetDamageUpdate(selectPartprop.m_Damage);
                SetScore(selectPartprop.m_Score);
            }
        }

        /// <summary>
        /// The total always comes from the player's current car id, and d is shown separately in
        /// score_jia as "+d". When d is 0, the label is switched on and then off again within the
        /// same call, so it ends hidden, although its text is still set to "+0".
        /// </summary>
        public void SetScore(int d)
        {
            int oldScore = DataManager.Instance.dataVehicle.GetVehicleScoreByLevelUpdate(DataManager.Instance.dataPlayerInfo.m_Car_ID);
			
			if(!uiPanel.transform.Find("score_jia").gameObject.active)
			{
				uiPanel.transform.Find("score_jia").gameObject.active = true;
			}
			
			if(d == 0)
			{
				uiPanel.transform.Find("score_jia").gameObject.active = false;
			}
			
			uiPanel.transform.Find("score_jia").GetComponent<UILabel>().text = "+" + d.ToString();
			uiPanel.transform.Find("score_n").GetComponent<UILabel>().text = oldScore.ToString();
        }

        /// <summary>
        /// Draws current power from carInfoNow without clamping: yellow is the current value and
        /// green is current plus d, both divided by maxPower, while red is cleared. For example,
        /// 400000 with d = 20000 shows 4000, yellow ≈ 0.499, green 420000/801400 ≈ 0.524 and a
        /// change label of "+200".
        /// </summary>
        public void setPower_update(float d)
        {
            float oldPower = DataManager.Instance.dataCarInfo.carInfoNow.m_P;
            panelPower.transform.Find("Car_Properties_power_number").GetComponent<UILabel>().text = (oldPower / 100f).ToString();

            panelPower.transform.Find("Car_Properties_power_yellow").GetComponent<UISprite>().fillAmount = oldPower / maxPower;
            panelPower.transform.Find("Car_Properties_power_green").GetComponent<UISprite>().fillAmount = (oldPower + d) / maxPower;
            panelPower.transform.Find("Car_Properties_power_red").GetComponent<UISprite>().fillAmount = 0;

            // Zero clears the change label. Negative values already carry their minus sign, so
            // only positive ones get a "+" prefix. The same rule is used in every setter.
            if (d == 0)
            {
                panelPower.transform.Find("Car_Properties_power_a").GetComponent<UILabel>().text = string.Empty;
            }
            else if (d < 0)
            {
                panelPower.transform.Find("Car_Properties_power_a").GetComponent<UILabel>().text = (d / 100f).ToString();
            }
            else
            {
                panelPower.transform.Find("Car_Properties_power_a").GetComponent<UILabel>().text = "+" + (d / 100f).ToString();
            }

            // The _ef effect object is visible only while a nonzero change is previewed.
            if (d == 0)
            {
                if (panelPower.transform.Find("Car_Properties_power_ef").gameObject.active)
                {
                    panelPower.transform.Find("Car_Properties_power_ef").gameObject.active = false;
                }
            }
            else
            {
                if (!panelPower.transform.Find("Car_Properties_power_ef").gameObject.active)
                {
                    panelPower.transform.Find("Car_Properties_power_ef").gameObject.active = true;
                }
            }
        }

        /// <summary>
        /// Unlike power, weight uses a different bar layout depending on the sign of d. When d is 0
        /// or negative, yellow shows the new weight and green shows the old one. For example, 1000
        /// with d = -50 gives yellow 950/1390 ≈ 0.683 and green 1000/1390 ≈ 0.719, so green sticks
        /// out by the reduction. When d is positive, yellow keeps the old weight, green is cleared
        /// and red shows the heavier result.
        /// </summary>
        public void setWeight_update(float d)
        {
            float oldWeight = DataManager.Instance.dataCarInfo.carInfoNow.m_M;
            panelWeight.transform.Find("Car_Properties_weight_number").GetComponent<UILabel>().text = oldWeight.ToString();

            if (d == 0)
            {
                panelWeight.transform.Find("Car_Properties_weight_a").GetComponent<UILabel>().text = string.Empty;
                panelWeight.transform.Find("Car_Properties_weight_yellow").GetComponent<UISprite>().fillAmount = (oldWeight + d) / maxWeight;
                panelWeight.transform.Find("Car_Properties_weight_green").GetComponent<UISprite>().fillAmount = oldWeight / maxWeight;
                panelWeight.transform.Find("Car_Properties_weight_red").GetComponent<UISprite>().fillAmount = 0;
            }
            else if (d < 0)
            {
                panelWeight.transform.Find("Car_Properties_weight_a").GetComponent<UILabel>().text = d.ToString();
                panelWeight.transform.Find("Car_Properties_weight_yellow").GetComponent<UISprite>().fillAmount = (oldWeight + d) / maxWeight;
                panelWeight.transform.Find("Car_Properties_weight_green").GetComponent<UISprite>().fillAmount = oldWeight / maxWeight;
                panelWeight.transform.Find("Car_Properties_weight_red").GetComponent<UISprite>().fillAmount = 0;
            }
            else
            {
                panelWeight.transform.Find("Car_Properties_weight_a").GetComponent<UILabel>().text = "+" + d.ToString();
                panelWeight.transform.Find("Car_Properties_weight_yellow").GetComponent<UISprite>().fillAmount = oldWeight / maxWeight;
                panelWeight.transform.Find("Car_Properties_weight_green").GetComponent<UISprite>().fillAmount = 0;
                panelWeight.transform.Find("Car_Properties_weight_red").GetComponent<UISprite>().fillAmount = (oldWeight + d) / maxWeight;
            }

            if (d == 0)
            {
                if (panelWeight.transform.Find("Car_Properties_weight_ef").gameObject.active)
                {
                    panelWeight.transform.Find("Car_Properties_weight_ef").gameObject.active = false;
                }
            }
            else
            {
                if (!panelWeight.transform.Find("Car_Properties_weight_ef").gameObject.active)
                {
                    panelWeight.transform.Find("Car_Properties_weight_ef").gameObject.active = true;
                }
            }
        }

        /// <summary>
        /// Uses the same layout as power: yellow is the current grip and green is grip plus d over
        /// maxGrip. For example, 20000 with d = 1000 gives yellow ≈ 0.492 and green ≈ 0.516.
        /// </summary>
        public void setGrip_update(float d)
        {
            float oldGrip = DataManager.Instance.dataCarInfo.carInfoNow.m_S;
            panelGrip.transform.Find("Car_Properties_grip_number").GetComponent<UILabel>().text = oldGrip.ToString();

            panelGrip.transform.Find("Car_Properties_grip_yellow").GetComponent<UISprite>().fillAmount = oldGrip / maxGrip;
            panelGrip.transform.Find("Car_Properties_grip_green").GetComponent<UISprite>().fillAmount = (oldGrip + d) / maxGrip;
            panelGrip.transform.Find("Car_Properties_grip_red").GetComponent<UISprite>().fillAmount = 0;

            if (d == 0)
            {
                panelGrip.transform.Find("Car_Properties_grip_a").GetComponent<UILabel>().text = string.Empty;
            }
            else if (d < 0)
            {
                panelGrip.transform.Find("Car_Properties_grip_a").GetComponent<UILabel>().text = d.ToString();
            }
            else
            {
                panelGrip.transform.Find("Car_Properties_grip_a").GetComponent<UILabel>().text = "+" + d.ToString();
            }

            if (d == 0)
            {
                if (panelGrip.transform.Find("Car_Properties_grip_ef").gameObject.active)
                {
                    panelGrip.transform.Find("Car_Properties_grip_ef").gameObject.active = false;
                }
            }
            else
            {
                if (!panelGrip.transform.Find("Car_Properties_grip_ef").gameObject.active)
                {
                    panelGrip.transform.Find("Car_Properties_grip_ef").gameObject.active = true;
                }
            }
        }

        /// <summary>
        /// Yellow is the shift time after the change and green is the current one, for every sign
        /// of d. For example, 500 with d = -30 gives yellow 470/914 ≈ 0.514, green 500/914 ≈ 0.547
        /// and a label of "-30".
        /// </summary>
        public void setGear_update(float d)
        {
            float oldGear = DataManager.Instance.dataCarInfo.carInfoNow.m_C;
            panelGear.transform.Find("Car_Properties_gear_number").GetComponent<UILabel>().text = oldGear.ToString();

            panelGear.transform.Find("Car_Properties_gear_yellow").GetComponent<UISprite>().fillAmount = (oldGear + d) / maxShiftTime;
            panelGear.transform.Find("Car_Properties_gear_green").GetComponent<UISprite>().fillAmount = oldGear / maxShiftTime;
            panelGear.transform.Find("Car_Properties_gear_red").GetComponent<UISprite>().fillAmount = 0;

            if (d == 0)
            {
                panelGear.transform.Find("Car_Properties_gear_a").GetComponent<UILabel>().text = string.Empty;
            }
            else if (d < 0)
            {
                panelGear.transform.Find("Car_Properties_gear_a").GetComponent<UILabel>().text = d.ToString();
            }
            else
            {
                panelGear.transform.Find("Car_Properties_gear_a").GetComponent<UILabel>().text = "+" + d.ToString();
            }

            if (d == 0)
            {
                if (panelGear.transform.Find("Car_Properties_gear_ef").gameObject.active)
                {
                    panelGear.transform.Find("Car_Properties_gear_ef").gameObject.active = false;
                }
            }
            else
            {
                if (!panelGear.transform.Find("Car_Properties_gear_ef").gameObject.active)
                {
                    panelGear.transform.Find("Car_Properties_gear_ef").gameObject.active = true;
                }
            }

        }

        /// <summary>
        /// Damage is shown with one decimal. Yellow is the current value and red is current plus d,
        /// both over maxDamage, while green stays empty. For example, 8 with d = 1.5 shows "8.0",
        /// yellow 0.5, red 9.5/16 ≈ 0.594 and a change label of "+1.5".
        /// </summary>
        public void SetDamageUpdate(float d)
        {
            float oldDamage = DataManager.Instance.dataCarInfo.carInfoNow.DamageNeed;
            panelDamage.transform.Find("Car_Properties_damage_number").GetComponent<UILabel>().text = oldDamage.ToString("f1");

            panelDamage.transform.Find("Car_Properties_damage_yellow").GetComponent<UISprite>().fillAmount = oldDamage / maxDamage;
            panelDamage.transform.Find("Car_Properties_damage_green").GetComponent<UISprite>().fillAmount = 0;
            panelDamage.transform.Find("Car_Properties_damage_red").GetComponent<UISprite>().fillAmount = (oldDamage + d) / maxDamage;

            if (d == 0)
            {
                panelDamage.transform.Find("Car_Properties_damage_a").GetComponent<UILabel>().text = string.Empty;
            }
            else if (d < 0)
            {
                panelDamage.transform.Find("Car_Properties_damage_a").GetComponent<UILabel>().text = d.ToString("f1");
            }
            else
            {
                panelDamage.transform.Find("Car_Properties_damage_a").GetComponent<UILabel>().text = "+" + d.ToString("f1");
            }

            if (d == 0)
            {
                if (panelDamage.transform.Find("Car_Properties_damage_ef").gameObject.active)
                {
                    panelDamage.transform.Find("Car_Properties_damage_ef").gameObject.active = false;
                }
            }
            else
            {
                if (!panelDamage.transform.Find("Car_Properties_damage_ef").gameObject.active)
                {
                    panelDamage.transform.Find("Car_Properties_damage_ef").gameObject.active = true;
                }
            }
        }



        /// <summary>
        /// Handler added to k_onUiUpdate in Show and removed in Hide.
        /// </summary>
        public void updateUI()
        {

        }
    }
}
