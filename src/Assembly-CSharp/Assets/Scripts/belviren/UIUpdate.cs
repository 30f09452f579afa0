/*
 * Drives the garage screen where the current car's five parts (tire, gearbox, nitro, engine,
 * turbo, indexed 1 to 5) are upgraded. Show reads each part's maximum level, paints the star rows
 * and selects a part. selectPart and InitButtonState then decide whether the single action button
 * offers a cash upgrade, a gold finish-now, or nothing at max level. A paid upgrade stores the
 * install start time, in UTC ticks, in m_PartTime. While the screen is shown, updateUI is
 * subscribed to UIManager's update event and calls refreshTimeAll, which counts down and raises
 * the part's level once the install time has passed. Watched video ads can shorten an install, and
 * the buttons read back the cost label's text to choose between free and paid actions.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace belviren
{
    /// <summary>
    /// Part index 1 to 5 is the common key for GameDefine.partName, m_PartNow, m_PartTime and
    /// partNumMax; only the panels array is offset by one.
    /// </summary>
    public class UIUpdate : UIBase<UIUpdate>
    {
        /// <summary>
        /// Part panels in order tire, gearbox, nitro, engine, turbo; part index i lives at panels[i
        /// - 1].
        /// </summary>
        private GameObject[] panels = new GameObject[5];
        private GameObject panel1;
        private GameObject panel2;
        private GameObject panel3;
        private GameObject panel4;
        private GameObject panel5;
        private GameObject panel6;

        private GameObject button;
        private GameObject button_f;
        private GameObject button_u;

        private GameObject m_isBuy;
        private bool[] m_isSelect = new bool[6];
        /// <summary>
        /// Selected part index 1 to 5; 0 means none. Show resets it to 0 so that the following
        /// selectPart(1) is not ignored as a repeat.
        /// </summary>
        private int m_iselectPart = 0;
        private int selectLevel;
        /// <summary>
        /// Highest level per part index, filled from upgrade data in Show; slot 0 stays 0.
        /// </summary>
        private int[] partNumMax = new int[6];
        private int needCash = 0;
        private int needGold = 0;
        private GameObject maxLabel;

        /// <summary>
        /// Container for the video ad buttons; refreshTimeAll activates it only while a part is
        /// installing.
        /// </summary>
        private GameObject videoAds;
        public static UIUpdate Instance = new UIUpdate();

        #region 初始化
        /// <summary>
        /// Every path must exist under root, since Transform.Find returns null for a missing child
        /// and the following .gameObject would then throw.
        /// </summary>
        public override void Init(GameObject root)
        {
            uiPanel = root;
            maxLabel = uiPanel.transform.Find("Update_update_max/Update_update_max_t").gameObject;
            panels[0] = uiPanel.transform.Find("Update_update_tire").gameObject;
            panels[1] = uiPanel.transform.Find("Update_update_gearbox").gameObject;
            panels[2] = uiPanel.transform.Find("Update_update_nitro").gameObject;
            panels[3] = uiPanel.transform.Find("Update_update_engine").gameObject;
            panels[4] = uiPanel.transform.Find("Update_update_turbo").gameObject;
            button = uiPanel.transform.Find("Update_UF").gameObject;
            button_f = button.transform.Find("Update_finishnow").gameObject;
            button_u = button.transform.Find("Update_upgrade").gameObject;
            videoAds = uiPanel.transform.Find("VideoAD").gameObject;

            // The whole hierarchy starts inactive until the screen is shown.
            uiPanel.SetActiveRecursively(false);
            needCash = 0;
            needGold = 0;
        }
        /// <summary>
        /// Both ad buttons follow the ad's readiness, but only while this screen and the ad
        /// container are active.
        /// </summary>
        public void VideoAdsReady()
        {
            if (!uiPanel.active) return;
            if (!videoAds.active) return;
            videoAds.transform.Find("VideoAdsUpdateF").gameObject.active = UnityAdsHelper.Instance.isReady;
            videoAds.transform.Find("VideoF").gameObject.active = UnityAdsHelper.Instance.isReady;
        }

        /// <summary>
        /// Hides both ad buttons after an ad error; unlike VideoAdsReady it does not check whether
        /// the ad container is active.
        /// </summary>
        public void VideoAdsError()
        {
            if (!uiPanel.active) return;
            videoAds.transform.Find("VideoAdsUpdateF").gameObject.active = false;
            videoAds.transform.Find("VideoF").gameObject.active = false;
        }

        /// <summary>
        /// Only hides the buttons when no ad is ready; when one is ready it leaves them as they
        /// are.
        /// </summary>
        private void InitVideoState()
        {
            if (!UnityAdsHelper.Instance.isReady)
            {
                videoAds.transform.Find("VideoAdsUpdateF").gameObject.active = false;
                videoAds.transform.Find("VideoF").gameObject.active = false;
            }
        }

        /// <summary>
        /// Reward for a finished ad. At most three uses are counted through UpgradeSpeedCount, and
        /// each one cuts 6000000000 ticks (600 seconds) from the installing part, or finishes that
        /// part when 600 seconds or less remain.
        /// </summary>
        public void VideoAdsPlayFinish()
        {
            if (!uiPanel.active) return;
            if (LocalDataManager.Instance.UpgradeSpeedCount < 3)
            {
                LocalDataManager.Instance.UpgradeSpeedCount++;
                // The third use hides the ad container so no further ads are offered.
                if (LocalDataManager.Instance.UpgradeSpeedCount >= 3)
                    videoAds.SetActiveRecursively(false);
                if (needFinishPart != 0)
                {
                    long _currentTimeStamp = LocalDataManager.Instance.UTCTime;
                    long _instalStime = DataManager.Instance.dataCarInfo.carInfoNow.m_PartTime[needFinishPart];
                    onePart _part = DataManager.Instance.partManager.getOnePart(DataManager.Instance.dataCarInfo.carInfoNow.m_Vehicle.m_Vehicle_level, GameDefine.partName[needFinishPart], DataManager.Instance.dataCarInfo.carInfoNow.m_PartNow[needFinishPart] + 1);
                    // Example: an install of 1800 s starts at T and the ad finishes at T+600 s.
                    // The limit is T+1800 s-600 s = T+1200 s, so the start moves back to T-600 s
                    // and 600 s remain. At T+1300 s the else branch completes the part instead.
                    if (_currentTimeStamp < _part.m_Instal_time * 10000000L + _instalStime - 6000000000L)
                    {
                        // Moving the start time earlier is how the remaining time shrinks, since
                        // refreshTimeAll derives the countdown from it.
                        DataManager.Instance.dataCarInfo.carInfoNow.m_PartTime[needFinishPart] -= 6000000000L;
                        DataManager.Instance.dataCarInfo.refreshPartTime(needFinishPart);
                    }
                    else
                    {
                        // Same completion steps as in refreshTimeAll: level up, clear the start
                        // time, mark the star as owned, refresh stats, log, reset the buttons and
                        // pass a zero time to the notification.
                        DataManager.Instance.dataCarInfo.carInfoNow.m_PartNow[needFinishPart] += 1;
                        DataManager.Instance.dataCarInfo.refreshPartNow(needFinishPart);
                        DataManager.Instance.dataCarInfo.carInfoNow.m_PartTime[needFinishPart] = 0;
                        DataManager.Instance.dataCarInfo.refreshPartTime(needFinishPart);
                        setLevelShow(needFinishPart, DataManager.Instance.dataCarInfo.carInfoNow.m_PartNow[needFinishPart], 2);
                        UICarProperties.Instance.RefreshAll_update();
                        Singleton<FlurryLogger>.Instance.Vehicle_Upgrade(DataManager.Instance.dataCarInfo.carInfoNow.m_Vehicle_ID, DataManager.Instance.dataModeCareer.m_ModeCareerNow.m_Mode_ID, GameDefine.partName[needFinishPart]);
                        InitButtonState();
                        CarFlash.Instance.PlayUpdateFlash();
                        // A DateTime of zero ticks is passed here instead of a finish time,
                        // because the install is already done.
                        if (DataManager.Instance.dataPlayerInfo.m_IsFinishCourse)
                            LocalDataManager.Instance.SetUpgradeCompleteNotificationTime(new System.DateTime((long)0));
                        videoAds.SetActiveRecursively(false);
                    }
                }
            }
            else
            {
                return;
            }
        }
        #endregion

        #region 视角控制
        public void HandleDrag(Vector2 delta)
        {
            // Drags on this screen rotate the garage camera.
            CameraControlGarage.Instance.OnDrag(delta);
        }
        #endregion

        public override void HandleAction(NGUIClick uiEvent)
        {
            // Dispatches by the clicked object's name; part buttons map to indices 1 to 5 and
            // unknown names are ignored.
            switch (uiEvent.gameObject.name)
            {
                case "VideoAdsUpdateF":
                    if (UnityAdsHelper.IsUnityAdsReady())
                    {
                        UnityAdsHelper.Instance.ShowUnityAds(UnityAdsHelper.Type_Upgrade);
                    }
                    break;
                case "VideoAdsUnFUpdate":
                    // When no ad is ready, tapping this button only shows the ad-not-ready text.
                    if (!UnityAdsHelper.Instance.isReady)
                    {
                        UnityAdsHelper.ShowUnityAdsText();
                    }
                    break;
                case "Update_update_tire_bt":
                    selectPart(1);
                    break;
                case "Update_update_gearbox_bt":
                    selectPart(2);
                    break;
                case "Update_update_nitro_bt":
                    selectPart(3);
                    break;
                case "Update_update_engine_bt":
                    selectPart(4);
                    break;
                case "Update_update_turbo_bt":
                    selectPart(5);
                    break;
                case "Update_b_upgrade":
                    buttonU();
                    break;
                case "Update_b_finishnow":
                    buttonF();
                    break;
                default:
                    break;
            }
        }
        public override void Show()
        {
            base.Show();
            UICarProperties.Instance.Show();
            UICarProperties.Instance.InitUpgradeBackgroundData();
            // Subscribes the per-update countdown. Hide removes it; without that removal the
            // handler keeps running, and after another Show it would fire twice.
            UIManager.Instance.k_onUiUpdate += updateUI;
            // partNumMax must be filled here, before refreshLevelAll and selectPart, because both
            // compare levels against it.
            for (int i = 1; i <= 5; i++)
            {
                selectShow(i, false);
                // The max level comes from partCount keyed by vehicle level and part name;
                // levelShow then shows that many stars.
                int _num = DataManager.Instance.dataUpgrad.partCount[new KeyValuePair<string, string>(DataManager.Instance.dataVehicle.getOneVehicle(DataManager.Instance.dataCarInfo.carInfoNow.m_Vehicle_ID).m_Vehicle_level, GameDefine.partName[i])];
                partNumMax[i] = _num;
                levelShow(i, _num);
            }
            // 刷新选中零部件的等级
            refreshLevelAll();
            // 设置默认选中轮胎
            m_iselectPart = 0;
            selectPart(1);
            // When IsFinishNtoGuid equals 2, nitro is selected and the upgrade button is forced on
            // with the label "Free". buttonU reads that label and grants the level without a timed
            // install.
            if (LocalDataManager.Instance.IsFinishNtoGuid == 2)
            {
                selectPart(3);
                button.SetActiveRecursively(true);
                button_f.SetActiveRecursively(false);
                button_u.SetActiveRecursively(true);
                button.transform.Find("Update_t_UF").GetComponent<UILabel>().text = "Free";
            }
            UIManager.Instance.ShowTopBackBtn();
            // The ad container starts hidden; refreshTimeAll shows it again on a later update if a
            // part is installing.
            videoAds.SetActiveRecursively(false);
            return;
        }
        public override void Hide()
        {
            base.Hide();
            UICarProperties.Instance.Hide();
            // Removes the handler added in Show so the countdown stops while the screen is hidden.
            UIManager.Instance.k_onUiUpdate -= updateUI;
            return;
        }
        #region 接口
        public int getSelectPart()
        {
            // Returns 0 before any part is selected.
            return m_iselectPart;
        }
        public bool IsSelectPartMaxLevel()
        {
            // True when the selected part's level has reached its maximum in partNumMax.
            return DataManager.Instance.dataCarInfo.carInfoNow.m_PartNow[m_iselectPart] >= partNumMax[m_iselectPart];
        }
        #endregion

        #region 数据方法
        /// <summary>
        /// At most one part is tracked. InitButtonState sets it to the first part with a nonzero
        /// start time, or to 0 when no such part exists.
        /// </summary>
        private int needFinishPart = 0;//当前安装中的零件
        /// <summary>
        /// Remaining install seconds from the latest refreshTimeAll call, or 0 before any;
        /// setButtonShow(1) prices finish-now with it.
        /// </summary>
        private long needSecond = 0;
        //计时器

        private void timeShow(int index, bool b)
        {
            // Shows or hides the part's countdown and starts or stops its background colour tween.
            // On stop, the sprite is set back to the tween's from colour rather than keeping
            // whatever colour the tween had reached. Every hide also refreshes the car info on the
            // top panel.
            panels[index - 1].transform.Find("Update_" + GameDefine.partName[index].ToLower() + "_time").gameObject.SetActiveRecursively(b);
            TweenColor _aniTemp = panels[index - 1].transform.Find("Update_bg" + GameDefine.partName[index].ToLower()).GetComponent<TweenColor>();
            if (_aniTemp != null)
            {
                _aniTemp.enabled = b;
                if (!b)
                {
                    panels[index - 1].transform.Find("Update_bg" + GameDefine.partName[index].ToLower()).GetComponent<UISprite>().color = _aniTemp.from;
                }
            }
            if (b == false)
            {
                UIManager.Instance.ShowCarInfoOnTopPanel(DataManager.Instance.dataPlayerInfo.m_Car_ID);
            }
        }
        private void setTimeShow(int index, string s_needTime)
        {
            // Writes the formatted remaining time into the part's time label.
            panels[index - 1].transform.Find("Update_" + GameDefine.partName[index].ToLower() + "_time").Find("Update_t_Instal" + GameDefine.partName[index] + "Time").GetComponent<UILabel>().text = s_needTime;
        }
        private void refreshTimeAll()
        {
            // Runs on each UI update and does nothing while no part is installing.
            if (needFinishPart != 0)
            {
                long now = LocalDataManager.Instance.UTCTime;
                long installStartTime = DataManager.Instance.dataCarInfo.carInfoNow.m_PartTime[needFinishPart];
                onePart _part = DataManager.Instance.partManager.getOnePart(DataManager.Instance.dataCarInfo.carInfoNow.m_Vehicle.m_Vehicle_level, GameDefine.partName[needFinishPart], DataManager.Instance.dataCarInfo.carInfoNow.m_PartNow[needFinishPart] + 1);
                // Times are in ticks, 10000000 per second, while m_Instal_time is in seconds.
                if (now - installStartTime < _part.m_Instal_time * 10000000L)
                {
                    // Example: install time 300 s, start T, now T+120 s gives
                    // (T+3000000000-now)/10000000 = 180 s remaining, split into 0 h, 3 m, 0 s.
                    long remainSeconds = (installStartTime + _part.m_Instal_time * 10000000L - now) / 10000000L;
                    needSecond = remainSeconds;
                    int tempH = (int)remainSeconds / 60 / 60;
                    int tempM = (int)(remainSeconds / 60L) % 60;
                    int tempS = (int)remainSeconds % 60;
                    setTimeShow(needFinishPart, GameDefine.getTimeHMS(tempH, tempM, tempS));

                    // The ad offer depends on the Android version check and stops after three
                    // uses.
                    if (AndroidManager.Instance.IsHigherThan23())
                    {
                        if (LocalDataManager.Instance.UpgradeSpeedCount >= 3)
                            videoAds.SetActiveRecursively(false);
                        else
                        {
                            videoAds.SetActiveRecursively(true);
                            InitVideoState();
                        }
                    }

                    // Re-prices finish-now on every update, because the gold cost depends on the
                    // seconds left; buttonF later parses this label.
                    RefreshFixNowGoldData((int)needSecond);
                }
                else
                {
                    // Install time has elapsed, so the level rises and the start time is cleared.
                    // The following InitButtonState then finds no installing part.
                    DataManager.Instance.dataCarInfo.carInfoNow.m_PartNow[needFinishPart] += 1;
                    DataManager.Instance.dataCarInfo.refreshPartNow(needFinishPart);
                    DataManager.Instance.dataCarInfo.carInfoNow.m_PartTime[needFinishPart] = 0;
                    DataManager.Instance.dataCarInfo.refreshPartTime(needFinishPart);
                    setLevelShow(needFinishPart, DataManager.Instance.dataCarInfo.carInfoNow.m_PartNow[needFinishPart], 2);
                    UICarProperties.Instance.RefreshAll_update();
                    Singleton<FlurryLogger>.Instance.Vehicle_Upgrade(DataManager.Instance.dataCarInfo.carInfoNow.m_Vehicle_ID, DataManager.Instance.dataModeCareer.m_ModeCareerNow.m_Mode_ID, GameDefine.partName[needFinishPart]);
                    InitButtonState();
                    CarFlash.Instance.PlayUpdateFlash();
                    if (DataManager.Instance.dataPlayerInfo.m_IsFinishCourse)
                        LocalDataManager.Instance.SetUpgradeCompleteNotificationTime(new System.DateTime((long)0));
                    videoAds.SetActiveRecursively(false);
                }
            }
        }

        private void InitButtonState()
        {
            // With no selection, the button branch is skipped and needFinishPart keeps its
            // previous value.
            if (m_iselectPart != 0)
            {
                maxLabel.active = false;
                if (DataManager.Instance.dataCarInfo.carInfoNow.m_PartNow[m_iselectPart] >= partNumMax[m_iselectPart])
                {
                    //状态1，当前部件已满级
                    setButtonShow(0);
                    needFinishPart = 0;
                    maxLabel.active = true;
                }
                else
                {
                    bool b = true;
                    //先设置所有流程都完成的情况，然后检查，如果有时间流程开启，则会覆盖之前的设置
                    for (int i = 1; i <= 5; i++)
                    {
                        // Any installing part, not only the selected one, switches the button to
                        // finish-now for that part, and the upgrade button stays hidden meanwhile.
                        if (DataManager.Instance.dataCarInfo.carInfoNow.m_PartTime[i] != 0)
                        {
                            needFinishPart = i;
                            //状态2，当部件升级中
                            setButtonShow(1);
                            b = false;
                            break;
                        }
                    }
                    if (b)
                    {
                        needFinishPart = 0;
                        //状态3，当部件可正常升级
                        setButtonShow(2);
                    }
                }
            }
            //关闭这个方法没能关闭的时间计数UI
            for (int i = 1; i <= 5; i++)
            {
                timeShow(i, false);
            }
            //开启安装的
            if (needFinishPart != 0)
            {
                timeShow(needFinishPart, true);
            }
        }
        private void setButtonShow(int i)
        {
            // Modes: 0 hides the button, 1 shows finish-now priced from needSecond, 2 shows
            // upgrade priced in cash for the next level.
            if (i == 0)
            {
                //按钮关闭
                button.SetActiveRecursively(false);
            }
            else
            {
                int tempLvUpgrade;
                if (needFinishPart == 0)
                {
                    // Prices the next level of the installing part when there is one, otherwise
                    // the next level of the selected part.
                    tempLvUpgrade = DataManager.Instance.dataCarInfo.carInfoNow.m_PartNow[m_iselectPart] + 1;
                }
                else
                {
                    tempLvUpgrade = DataManager.Instance.dataCarInfo.carInfoNow.m_PartNow[needFinishPart] + 1;
                }
                //暂时的车型共用等级
                car_part_level _level = new car_part_level(DataManager.Instance.dataVehicle.getOneVehicle(DataManager.Instance.dataCarInfo.carInfoNow.m_Vehicle_ID).m_Vehicle_level, GameDefine.partName[needFinishPart == 0 ? m_iselectPart : needFinishPart], tempLvUpgrade);
                // Mode 0 returns before this lookup, so a maxed part is never priced at a level
                // beyond its maximum.
                DataUpgradOne _upgradData = DataManager.Instance.dataUpgrad.upgradInfo[_level];
                switch (i)
                {
                    case 2:
                        //按钮开启
                        button.SetActiveRecursively(true);
                        button_f.SetActiveRecursively(false);
                        button_u.SetActiveRecursively(true);
                        setButtonCost(_upgradData.m_Price_cash);
                        break;
                    case 1:
                        //按钮开启
                        button.SetActiveRecursively(true);
                        button_f.SetActiveRecursively(true);
                        button_u.SetActiveRecursively(false);
                        RefreshFixNowGoldData((int)needSecond);
                        break;
                }
            }
        }

        private void RefreshFixNowGoldData(int second)
        {
            // The gold cost for skipping the given number of seconds comes from cooldown data.
            setButtonCost(DataManager.Instance.dataCoolDown.GetCoolDownCost(second));
        }

        private void setButtonCost(int cost)
        {
            // A cost of 0 is written as "Free". buttonU and buttonF compare the label with that
            // word, so the label text also carries the button's state.
            button.transform.Find("Update_t_UF").GetComponent<UILabel>().text = cost == 0 ? "Free" : cost.ToString();
        }
        #endregion

        //部件面板显示
        private void selectShow(int index, bool b)
        {
            // Toggles the part's highlight object.
            panels[index - 1].transform.Find("Update_" + GameDefine.partName[index].ToLower() + "_pitch_on").gameObject.SetActiveRecursively(b);
        }

        /// <summary>
        /// 刷新panel显示
        /// </summary>
        /// <param name="index">index 1:Tire,2:Gear,3:Nitro,4:Engine,5:Turbo</param>
        /// <param name="lv"></param>
        private void levelShow(int index, int lv)
        {
            // Shows stars 1 to 6 up to the part's maximum level and resets them all to grade_3;
            // refreshLevelAll recolours them afterwards.
            GameObject father = panels[index - 1].transform.Find("Update_" + GameDefine.partName[index].ToLower() + "_S").gameObject;
            for (int i = 1; i <= 6; i++)
            {
                father.transform.Find("Update_" + GameDefine.partName[index].ToLower() + "_S" + i).gameObject.SetActiveRecursively(i <= lv);
                father.transform.Find("Update_" + GameDefine.partName[index].ToLower() + "_S" + i).GetComponent<UISprite>().spriteName = "grade_3";
            }
        }
        private void setLevelShow(int index, int lv, int color)
        {
            GameObject father = panels[index - 1].transform.Find("Update_" + GameDefine.partName[index].ToLower() + "_S").gameObject;
            // Colour codes: 0 is grade_3 for levels not reached, 1 is grade_2 for the level being
            // installed, 2 is grade for owned levels.
            switch (color)
            {
                case 0:
                    father.transform.Find("Update_" + GameDefine.partName[index].ToLower() + "_S" + lv).GetComponent<UISprite>().spriteName = "grade_3";
                    break;
                case 1:
                    father.transform.Find("Update_" + GameDefine.partName[index].ToLower() + "_S" + lv).GetComponent<UISprite>().spriteName = "grade_2";
                    break;
                case 2:
                    father.transform.Find("Update_" + GameDefine.partName[index].ToLower() + "_S" + lv).GetComponent<UISprite>().spriteName = "grade";
                    break;
            }
        }
        /// <summary>
        /// 刷新所有部件的等级显示（星星颜色）
        /// </summary>
        private void refreshLevelAll()
        {
            // Example: a part at level 2 of max 5 with an install running gets stars 1-2 as owned
            // and 3-5 as not reached, and then star 3 is repainted as installing.
            for (int i = 1; i <= 5; i++)
            {
                int j = 1;
                for (j = 1; j <= DataManager.Instance.dataCarInfo.carInfoNow.m_PartNow[i]; j++)
                {
                    setLevelShow(i, j, 2);
                }
                // j carries over from the first loop, so this loop starts at the first level not
                // yet owned.
                for (; j <= partNumMax[i]; j++)
                {
                    setLevelShow(i, j, 0);
                }
                if (DataManager.Instance.dataCarInfo.carInfoNow.m_PartTime[i] != 0)
                    setLevelShow(i, DataManager.Instance.dataCarInfo.carInfoNow.m_PartNow[i] + 1, 1);
            }
        }

        #region 事件方法


        /// <summary>
        /// 选择换啥件
        /// </summary>
        /// <param name="index">index 1:Tire,2:Gear,3:Nitro,4:Engine,5:Turbo</param>
        public void selectPart(int index)
        {
            // Re-selecting the current part does nothing. Otherwise the old highlight goes off,
            // the buttons are re-evaluated and the stats panel is refreshed.
            if (index != m_iselectPart)
            {
                if (m_iselectPart > 0)
                    selectShow(m_iselectPart, false);
                m_iselectPart = index;
                selectShow(m_iselectPart, true);
                InitButtonState();
                UICarProperties.Instance.RefreshAll_update();
            }
        }
        /// <summary>
        /// 按钮-升级
        /// 改为判断是否 Free字样
        /// </summary>
        public void buttonU()
        {
            // Free path: the level is granted at once without a timed install, and IsFinishNtoGuid
            // is set to GUIDState.FINISH. The level rises whether or not costCash(0) succeeds;
            // only the sound, the cash log and the flash depend on it.
            if (button.transform.Find("Update_t_UF").GetComponent<UILabel>().text == "Free")
            {
                LocalDataManager.Instance.IsFinishNtoGuid = (int)GUIDState.FINISH;
                if (DataManager.Instance.dataPlayerInfo.costCash(0))
                {
                    SingletonObject<AudioManager>.Instance.StopFX_UI_buy();
                    SingletonObject<AudioManager>.Instance.PlayFX_UI_Upgrade();
                    Singleton<FlurryLogger>.Instance.Cash_Consume("Upgrade", 0);
                    CarFlash.Instance.PlayUpdateFlash();
                }
                DataManager.Instance.dataCarInfo.carInfoNow.m_PartNow[m_iselectPart] += 1;
                DataManager.Instance.dataCarInfo.refreshPartNow(m_iselectPart);
                DataManager.Instance.dataCarInfo.carInfoNow.m_PartTime[m_iselectPart] = 0;
                DataManager.Instance.dataCarInfo.refreshPartTime(m_iselectPart);
                setLevelShow(m_iselectPart, DataManager.Instance.dataCarInfo.carInfoNow.m_PartNow[m_iselectPart], 2);
                UICarProperties.Instance.RefreshAll_update();
                Singleton<FlurryLogger>.Instance.Vehicle_Upgrade(DataManager.Instance.dataCarInfo.carInfoNow.m_Vehicle_ID, DataManager.Instance.dataModeCareer.m_ModeCareerNow.m_Mode_ID, GameDefine.partName[m_iselectPart]);
                InitButtonState();
                CarFlash.Instance.PlayUpdateFlash();
                return;
            }
            // Paid path: the price of the next level is looked up by vehicle level, part name and
            // level.
            car_part_level _level = new car_part_level(DataManager.Instance.dataVehicle.getOneVehicle(DataManager.Instance.dataCarInfo.carInfoNow.m_Vehicle_ID).m_Vehicle_level, GameDefine.partName[m_iselectPart], DataManager.Instance.dataCarInfo.carInfoNow.m_PartNow[m_iselectPart] + 1);
            DataUpgradOne _upgradData = DataManager.Instance.dataUpgrad.upgradInfo[_level];
            int _iNeedcash = _upgradData.m_Price_cash;
            if (DataManager.Instance.dataPlayerInfo.costCash(_iNeedcash))
            {
                // Storing the current UTC ticks starts the install, and refreshTimeAll counts down
                // from that value.
                DataManager.Instance.dataCarInfo.carInfoNow.m_PartTime[m_iselectPart] = LocalDataManager.Instance.UTCTime;
                DataManager.Instance.dataCarInfo.refreshPartTime(m_iselectPart);
                refreshTimeAll();
                refreshLevelAll();
                SingletonObject<AudioManager>.Instance.StopFX_UI_buy();
                SingletonObject<AudioManager>.Instance.PlayFX_UI_Upgrade();
                Singleton<FlurryLogger>.Instance.Cash_Consume("Upgrade", _iNeedcash);
                InitButtonState();
                CarFlash.Instance.PlayUpdateFlash();
                if (DataManager.Instance.dataPlayerInfo.m_IsFinishCourse)
                {
                    // The notification is scheduled at now plus the install time of m_PartNow + 1,
                    // which is still the level being installed because the level has not risen
                    // yet.
                    onePart _part = DataManager.Instance.partManager.getOnePart(DataManager.Instance.dataCarInfo.carInfoNow.m_Vehicle.m_Vehicle_level, GameDefine.partName[m_iselectPart], DataManager.Instance.dataCarInfo.carInfoNow.m_PartNow[m_iselectPart] + 1);
                    long finishTime = LocalDataManager.Instance.UTCTime + _part.m_Instal_time * 10000000L;
                    LocalDataManager.Instance.SetUpgradeCompleteNotificationTime(new System.DateTime(finishTime));
                }
            }
            else
            {
                // Without enough cash, the cash shop opens and the upgrade is recorded as the
                // pending purchase reason.
                Singleton<UIShop>.Instance.Show((int)ShopUIType.Cash);
                DataManager.Instance.SetCashPurchaseStateInWait(PurchaseCashReason.Upgrade);
            }
        }
        /// <summary>
        /// 立即完成 改为判断是否 Free字样
        /// </summary>
        public void buttonF()
        {
            // The gold cost is read back from the label that refreshTimeAll keeps updated; "Free"
            // means 0 gold.
            int _needGold = 0;
            if (button.transform.Find("Update_t_UF").GetComponent<UILabel>().text != "Free")
            {
                _needGold = int.Parse(button.transform.Find("Update_t_UF").GetComponent<UILabel>().text);
            }
            if (DataManager.Instance.dataPlayerInfo.costGold(_needGold))
            {
                // Finish-now clears the start time and raises the level of the installing part,
                // which may differ from the selected one.
                DataManager.Instance.dataCarInfo.carInfoNow.m_PartTime[needFinishPart] = 0;
                DataManager.Instance.dataCarInfo.carInfoNow.m_PartNow[needFinishPart] += 1;
                DataManager.Instance.dataCarInfo.refreshPartNow(needFinishPart);
                DataManager.Instance.dataCarInfo.refreshPartTime(needFinishPart);
                timeShow(needFinishPart, false);
                refreshLevelAll();
                Singleton<FlurryLogger>.Instance.Vehicle_Upgrade(DataManager.Instance.dataCarInfo.carInfoNow.m_Vehicle_ID, DataManager.Instance.dataModeCareer.m_ModeCareerNow.m_Mode_ID, GameDefine.partName[needFinishPart]);
                InitButtonState();
                Singleton<GameContext>.Instance.ac_quickupgrade = 1;
                DataManager.Instance.ConsumeGold(UseGoldReason.UpgradeCD, _needGold);
                UICarProperties.Instance.RefreshAll_update();
                CarFlash.Instance.PlayUpdateFlash();
                if (DataManager.Instance.dataPlayerInfo.m_IsFinishCourse)
                    LocalDataManager.Instance.SetUpgradeCompleteNotificationTime(new System.DateTime((long)0));
                videoAds.SetActiveRecursively(false);
            }
            else
            {
                // Without enough gold, the gold shop opens and the upgrade cooldown is recorded as
                // the pending reason.
                Singleton<UIShop>.Instance.Show((int)ShopUIType.Gold);
                DataManager.Instance.SetGoldPurchaseStateInWait(UseGoldReason.UpgradeCD);
            }

        }

        #endregion
        public void updateUI()
        {
            // Per-update hook subscribed in Show; it only advances the install countdown.
            refreshTimeAll();

        }
    }

}
