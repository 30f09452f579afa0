/*
 * Drives the assistant panel, where the player picks either a mechanic that repairs the selected
 * car's engine damage or an agent bought for a number of races. Init caches the child widgets
 * once. Show subscribes updateUI to the UI manager's update event and Hide removes it, so while
 * the panel is open RefreshEngineFixTime polls the car's repair end time and redraws the countdown
 * or finishes the repair. That end time is stored in ticks at 10,000,000 per second. Button clicks
 * arrive in HandleAction by object name, and the gold and cash prices are read back from labels
 * that the refresh methods filled in. Rewarded-video callbacks shorten a running repair by 600
 * seconds while a locally stored count stays below three.
 */
#region

using UnityEngine;

#endregion

namespace belviren
{
    public class UIAssistant : UIBase<UIAssistant>
    {
        private GameObject _agent;

        /// <summary>
        /// The three agent offer objects, indexed 0 to 2 for the gold1 to gold3 children.
        /// RefreshAgent walks this array and uses the same index into raceStateLabel, so both
        /// arrays must keep the same length.
        /// </summary>
        private readonly GameObject[] _agentGold = new GameObject[3];

        /// <summary>
        /// Shows "Finish in N min" after RefreshMechanicUIData, and the H:M:S countdown while a
        /// repair timer runs.
        /// </summary>
        private UILabel _assistantFinishWaitTime;

        private GameObject _assistantSelect;
        private UILabel _engineDamageLabel;
        private UISprite _engineDamageSlider;

        /// <summary>
        /// Holds the cash price as plain integer text. OnFixEngineByCash parses it back with
        /// int.Parse, so it must be filled by OnOpenMechanicPanel or RefreshMechanicUIData before
        /// the cash button is pressed.
        /// </summary>
        private UILabel _mechanicFixUsedCash;

        private GameObject _mechanic;

        private UILabel agentState;
        private UILabel agentState2;
        private GameObject fixTimeContainer;
        private GameObject fixWayContainer;
        /// <summary>
        /// Holds the gold price of an immediate repair. OnFixEngineByGold(0) parses this text, so
        /// it must hold only digits.
        /// </summary>
        private UILabel fixImmedGold;

        /// <summary>
        /// Holds the gold price to skip the rest of a running repair. RefreshEngineFixTime
        /// refreshes it every update from the cool-down table, and OnFixEngineByGold(1) parses it.
        /// </summary>
        private UILabel needGoldOnFixTime;
        /// <summary>
        /// Parallel to _agentGold: the 1-race, 5-race and 15-race labels shown or hidden together
        /// with the matching offer.
        /// </summary>
        private readonly GameObject[] raceStateLabel = new GameObject[3];
        private GameObject videoAds;

        /// <summary>
        /// Must run before any other member, because every cached widget field is null until these
        /// Find lookups succeed. A missing child path makes the .gameObject or GetComponent access
        /// fail here.
        /// </summary>
        public override void Init(GameObject panel)
        {
            uiPanel = panel;
            fixWayContainer =
                panel.transform.Find("mode_assistant_mechanic/FixWayContainer").gameObject;
            fixTimeContainer =
                panel.transform.Find("mode_assistant_mechanic/FixTimeContainer").gameObject;
            needGoldOnFixTime =
                fixTimeContainer.transform.Find("Fixtime_btn/mode_assistant_mechanic_gold_t")
                    .GetComponent<UILabel>();
            fixImmedGold =
                fixWayContainer.transform.Find("mode_assistant_mechanic_gold/mode_assistant_mechanic_gold_t")
                    .GetComponent<UILabel>();
            _mechanic = panel.transform.Find("mode_assistant_mechanic").gameObject;
            _agent = panel.transform.Find("mode_assistant_agent").gameObject;

            _assistantFinishWaitTime =
                _mechanic.transform.Find("FixTimeContainer/Fixtime").GetComponent<UILabel>();


            _engineDamageLabel = _mechanic.transform.Find("mode_assistant_e90").GetComponent<UILabel>();
            _engineDamageSlider = _mechanic.transform.Find("mode_assistant_mechanic_pr").GetComponent<UISprite>();
            _assistantSelect = panel.transform.Find("mode_assistant_assistart").gameObject;

            _mechanicFixUsedCash =
                _mechanic.transform.Find("FixWayContainer/mode_assistant_mechanic_cash/mode_assistant_mechanic_cash_t")
                    .GetComponent<UILabel>();

            _agentGold[0] = _agent.transform.Find("mode_assistant_agent_gold1").gameObject;

            _agentGold[1] = _agent.transform.Find("mode_assistant_agent_gold2").gameObject;

            _agentGold[2] = _agent.transform.Find("mode_assistant_agent_gold3").gameObject;

            raceStateLabel[0] = _agent.transform.Find("mode_assistant_1race_t").gameObject;
            raceStateLabel[1] = _agent.transform.Find("mode_assistant_5race_t").gameObject;
            raceStateLabel[2] = _agent.transform.Find("mode_assistant_15race_t").gameObject;

            // The two selector captions take their text from GameContext rather than from the
            // prefab.
            panel.transform.Find("mode_assistant_assistart/mode_assistant_agent_t2")
                .GetComponent<UILabel>().text = GameContext.Instance.txt_agent;
            panel.transform.Find("mode_assistant_assistart/mode_assistant_mechanic_t2")
                .GetComponent<UILabel>().text = GameContext.Instance.txt_mechanic;


            agentState = _agent.transform.Find("mode_assistant_agent_hire")
                .GetComponent<UILabel>();

            agentState2 = _agent.transform.Find("mode_assistant_agent_hire2")
                .GetComponent<UILabel>();


            videoAds = uiPanel.transform.Find("VideoAD").gameObject;


            // The panel starts hidden, and Show reactivates it through the base class.
            uiPanel.SetActiveRecursively(false);
        }

        /// <summary>
        /// Callback for when a rewarded video becomes available. It toggles both video buttons to
        /// the helper's isReady only when the panel and the video container are visible and a
        /// repair timer is running, so it never reveals the buttons outside a countdown.
        /// </summary>
        public void VideoAdsReady()
        {
            if (!uiPanel.active)
            {
                return;
            }

            if (!videoAds.active)
            {
                return;
            }


            var car =
                DataManager.Instance.dataCarInfo.getOneCar(
                    DataManager.Instance.dataPlayerInfo.m_Car_ID_Select);
            if (car.m_Damage_time <= 0)
            {
                return;
            }

            videoAds.transform.Find("VideoAdsAssitF").gameObject.active = SingletonObject<UnityAdsHelper>.Instance.isReady;
            videoAds.transform.Find("VideoF").gameObject.active = SingletonObject<UnityAdsHelper>.Instance.isReady;
        }
        
        /// <summary>
        /// Only hides the buttons. Showing them relies on the caller having just activated the
        /// whole videoAds container.
        /// </summary>
        private void InitVideoState()
        {
            if (SingletonObject<UnityAdsHelper>.Instance.isReady == false)
            {
                videoAds.transform.Find("VideoAdsAssitF").gameObject.active = false;
                videoAds.transform.Find("VideoF").gameObject.active = false;
            }
        }

        /// <summary>
        /// Hides both video buttons after an ad failure, but only while the panel is up.
        /// </summary>
        public void VideoAdsError()
        {
            if (!uiPanel.active)
            {
                return;
            }
            
            videoAds.transform.Find("VideoAdsAssitF").gameObject.active = false;
            videoAds.transform.Find("VideoF").gameObject.active = false;
        }

        /// <summary>
        /// Reward for a finished video. The count gate allows at most three uses while
        /// FixSpeedCount starts below three, and the container is hidden as soon as the count
        /// reaches three.
        /// </summary>
        public void VideoAdsPlayFinish()
        {
            if (!uiPanel.active)
            {
                return;
            }
            
            if (SingletonObject<LocalDataManager>.Instance.FixSpeedCount < 3)
            {
                SingletonObject<LocalDataManager>.Instance.FixSpeedCount = SingletonObject<LocalDataManager>.Instance.FixSpeedCount + 1;

                if (SingletonObject<LocalDataManager>.Instance.FixSpeedCount >= 3)
                {
                    videoAds.SetActiveRecursively(false);
                }

                var carinfo = DataManager.Instance.dataCarInfo.getOneCar(DataManager.Instance.dataPlayerInfo.m_Car_ID_Select);
                if (carinfo.m_Damage_time > 0)
                {
                    // 6000000000 ticks at 10,000,000 per second is 600 seconds. If the repair ends
                    // within the next ten minutes, the repair completes now instead of leaving a
                    // zero or negative end time.
                    var damageTicksLeft = carinfo.m_Damage_time - SingletonObject<LocalDataManager>.Instance.UTCTime - 6000000000L;
                    if (damageTicksLeft <= 0)
                    {
                        videoAds.SetActiveRecursively(false);
                        // Completing the repair clears the end time in memory and storage and
                        // resets the damage record, then hides both fix options and refreshes the
                        // top bar.
                        carinfo.m_Damage_time = 0;
                        DataManager.Instance.dataCarInfo.DataEngineDamageFixTimeUpdate(0,carinfo.m_Vehicle_ID);
                        DataManager.Instance.dataCarInfo.UpdateCarDamageInfo(0, carinfo.m_Vehicle_ID);
                        fixWayContainer.SetActiveRecursively(false);
                        fixTimeContainer.SetActiveRecursively(false);
                        _engineDamageLabel.text = carinfo.m_Damage + "%";
                        _engineDamageSlider.fillAmount = carinfo.m_Damage / 100.0f;
                        UITop.Instance.InitDamageInfo();
                    }
                    else
                    {
                        // Otherwise the end time moves 600 seconds earlier. For example, an end
                        // time 1,800 s away becomes 1,200 s away on the next countdown tick.
                        carinfo.m_Damage_time = carinfo.m_Damage_time - 6000000000L;
                        DataManager.Instance.dataCarInfo.DataEngineDamageFixTimeUpdate(carinfo.m_Damage_time,carinfo.m_Vehicle_ID);
                    }
                }
            }
        }



        /// <summary>
        /// Routes clicks by the clicked object's name. The three agent buttons pass agent type 1,
        /// 2, 3 with 1, 5, 15 races. "mode_assistant_mechanic_gold_bt" is the instant repair (type
        /// 0), and "FixNow" skips a running timer (type 1).
        /// </summary>
        public override void HandleAction(NGUIClick uiEvent)
        {
            switch (uiEvent.gameObject.name)
            {
                // The video is only requested when the ads helper reports ready. A click while not
                // ready does nothing here.
                case "VideoAdsAssitF":
                {
                    if (UnityAdsHelper.IsUnityAdsReady())
                    {
                        UnityAdsHelper.Instance.ShowUnityAds(UnityAdsHelper.Type_Fix);
                    }
                }
                    break;
                // When no video is available, this button shows the helper's explanatory text
                // instead.
                case "VideoAdsUnFAssist":
                {
                    if (SingletonObject<UnityAdsHelper>.Instance.isReady == false)
                    {
                        UnityAdsHelper.ShowUnityAdsText();
                    }
                }
                    break;
                case "Close":
                    Hide();
                    break;
                case "mode_assistant_mechanic_bt":
                    OnOpenMechanicPanel();
                    break;
                case "mode_assistant_agent_bt":
                    OnOpenAgentPanel();
                    break;
                case "mode_assistant_agent_gold1_bt":
                    OnRaisePrizeReward(1, 1);
                    break;
                case "mode_assistant_agent_gold2_bt":
                    OnRaisePrizeReward(2, 5);
                    break;
                case "mode_assistant_agent_gold3_bt":
                    OnRaisePrizeReward(3, 15);
                    break;
                case "mode_assistant_mechanic_gold_bt":
                    OnFixEngineByGold(0);
                    break;
                case "mode_assistant_mechanic_cash_bt":
                    OnFixEngineByCash();
                    break;
                case "mode_assistant_mechanic_close":
                    Hide();
                    break;
                case "mode_assistant_agent_close":
                    Hide();
                    break;
                case "FixNow":
                    OnFixEngineByGold(1);
                    break;
            }
        }

        /// <summary>
        /// Switches from the selector to the mechanic view. It always hides the video container
        /// first, and RefreshEngineFixTime brings it back later when a timer is running.
        /// </summary>
        public void OnOpenMechanicPanel()
        {
            videoAds.SetActiveRecursively(false);

            var car =
                DataManager.Instance.dataCarInfo.getOneCar(DataManager.Instance.dataPlayerInfo.m_Car_ID_Select);
            _assistantSelect.SetActiveRecursively(false);
            _mechanic.SetActiveRecursively(true);

            // "f1" gives one decimal, e.g. damage 37.25 shows as "37.3%" (rounded per .NET
            // formatting), and the slider fill is 0.3725.
            _engineDamageLabel.text = car.m_Damage.ToString("f1") + "%";
            _engineDamageSlider.fillAmount = car.m_Damage / 100.0f;
            // Only an idle car is handled here. When a timer is running, the countdown view is set
            // up by the next updateUI call.
            if (car.m_Damage_time == 0)
            {
                if (car.m_Damage > 0)
                {
                    if (!fixWayContainer.active)
                    {
                        fixWayContainer.SetActiveRecursively(true);
                    }
                    if (fixTimeContainer.active)
                    {
                        fixTimeContainer.SetActiveRecursively(false);
                    }
                    // Price and duration come from the damage table for the vehicle level and
                    // current damage. Duration is in seconds, so time 90 shows "Finish in 1.5min".
                    var showDamageData = DataManager.Instance.dataDamage.getInfo(car.m_Vehicle.m_Vehicle_level,
                            car.m_Damage);
                    var damageTime = showDamageData.time;
                    var minutes = damageTime / 60.0f;

                    fixWayContainer.transform.Find("mode_assistant_finishTime").GetComponent<UILabel>().text =
                        "Finish in " + minutes + "min";

                    _mechanicFixUsedCash.text = (showDamageData.cash).ToString();
                    fixImmedGold.text = (showDamageData.gold).ToString();
                }
                else
                {
                    if (fixWayContainer.active)
                    {
                        fixWayContainer.SetActiveRecursively(false);
                    }
                    if (fixTimeContainer.active)
                    {
                        fixTimeContainer.SetActiveRecursively(false);
                    }
                }
            }
        }

        /// <summary>
        /// Switches from the selector to the agent view and draws it from the stored agent state.
        /// </summary>
        private void OnOpenAgentPanel()
        {
            _assistantSelect.SetActiveRecursively(false);
            _agent.SetActiveRecursively(true);

            RefreshAgent();
        }

        private void RefreshAgent()
        {
            // An agent type of 0 means no agent is active, so all three offers and their race
            // labels are shown. Any other type hides them and shows the bought text formatted with
            // the remaining racing count.
            if (DataManager.Instance.dataPlayerInfo.m_AgentType == 0)
            {
                for (var i = 0; i < _agentGold.Length; i++)
                {
                    _agentGold[i].SetActiveRecursively(true);
                    raceStateLabel[i].SetActiveRecursively(true);
                }
                agentState2.gameObject.active = false;
                agentState.gameObject.active = true;
                agentState.text = GameContext.Instance.txt_agent;
            }
            else
            {
                for (var i = 0; i < _agentGold.Length; i++)
                {
                    _agentGold[i].SetActiveRecursively(false);
                    raceStateLabel[i].SetActiveRecursively(false);
                }
                agentState.gameObject.active = false;
                agentState2.gameObject.active = true;
                agentState2.text = string.Format(GameContext.Instance.txt_agent_bought,DataManager.Instance.dataPlayerInfo.m_RacingCount);
            }
        }


        /// <summary>
        /// Buys an agent only when none is active. Type 1 costs 1 gold, type 2 costs 5, type 3
        /// costs 10, and any other type costs 0.
        /// </summary>
        private void OnRaisePrizeReward(int agentType, int racingCount)
        {
            if (DataManager.Instance.dataPlayerInfo.m_AgentType == 0)
            {
                int goldNum = 0;
                if (agentType == 1)
                {
                    goldNum = 1;
                    FlurryLogger.Instance.Assistant_Use(DataManager.Instance.dataModeCareer.m_ModeCareerNow.m_Mode_ID, "1gold");
                }
                if (agentType == 2)
                {
                    goldNum = 5;
                    FlurryLogger.Instance.Assistant_Use(DataManager.Instance.dataModeCareer.m_ModeCareerNow.m_Mode_ID, "5gold");
                }
                if (agentType == 3)
                {
                    goldNum = 10;
                    FlurryLogger.Instance.Assistant_Use(DataManager.Instance.dataModeCareer.m_ModeCareerNow.m_Mode_ID, "10gold");
                }
                // On success the agent type and race count are stored before RefreshAgent redraws,
                // so the view flips to the bought state. On failure the gold shop opens and the
                // purchase is marked as waiting for the Assistant reason.
                if (DataManager.Instance.dataPlayerInfo.costGold(goldNum))
                {
                    DataManager.Instance.dataPlayerInfo.UpdateAgentTypeAndRacingCount(agentType, racingCount);
                    RefreshAgent();
                    DataManager.Instance.ConsumeGold(UseGoldReason.Assistant, goldNum);
                    return;
                }
                UIShop.Instance.Show((int)ShopUIType.Gold);
                DataManager.Instance.SetGoldPurchaseStateInWait(UseGoldReason.Assistant);
            }
        }

        /// <summary>
        /// Starts a timed repair paid in cash. It only acts when no timer is running and there is
        /// damage, and the damage itself is cleared later when RefreshEngineFixTime sees the end
        /// time pass.
        /// </summary>
        private void OnFixEngineByCash()
        {
            var car =
                DataManager.Instance.dataCarInfo.getOneCar(DataManager.Instance.dataPlayerInfo.m_Car_ID_Select);
            if (car.m_Damage_time == 0 && car.m_Damage > 0)
            {
                var cashAmount = int.Parse(_mechanicFixUsedCash.text);
                if (DataManager.Instance.dataPlayerInfo.costCash(cashAmount))
                {
                    var damageTime =
                        DataManager.Instance.dataDamage.getInfo(
                            car.m_Vehicle.m_Vehicle_level,
                            car.m_Damage).time;
                    // The table time in seconds becomes ticks, e.g. 300 s adds 3,000,000,000 to
                    // the current UTC ticks.
                    var fixTime = SingletonObject<LocalDataManager>.Instance.UTCTime + damageTime*10000000L;
                    DataManager.Instance.dataCarInfo.DataEngineDamageFixTimeUpdate(fixTime, car.m_Vehicle_ID);
                    FlurryLogger.Instance.Cash_Consume("Mechanic", cashAmount);
                    FlurryLogger.Instance.Mechanic_Use(car.m_Vehicle_ID, (int)car.m_Damage);

                    UITop.Instance.InitDamageInfo();
                    return;
                }

                // Not enough cash opens the cash shop and marks a Mechanic cash purchase as
                // pending.
                UIShop.Instance.Show((int)ShopUIType.Cash);
                DataManager.Instance.SetCashPurchaseStateInWait(PurchaseCashReason.Mechanic);
            }
        }

        /// <summary>
        /// Type 0 pays the instant-repair price and type 1 the skip-timer price, each parsed from
        /// its label. The repair only proceeds when there is damage.
        /// </summary>
        private void OnFixEngineByGold(int type)
        {
            var car =
                DataManager.Instance.dataCarInfo.getOneCar(DataManager.Instance.dataPlayerInfo.m_Car_ID_Select);
            if (car.m_Damage > 0)
            {
                int goldAmount = 0;
                if (type == 0)
                {
                    goldAmount = int.Parse(fixImmedGold.text);
                }
                else
                {
                    goldAmount = int.Parse(needGoldOnFixTime.text);
                }

                if (DataManager.Instance.dataPlayerInfo.costGold(goldAmount))
                {
                    // A running timer is cleared and charged as MechanicCD, while an idle car is
                    // charged as Mechanic. Either way the damage record is then reset and the
                    // mechanic labels are redrawn.
                    if (car.m_Damage_time > 0)
                    {
                        DataManager.Instance.dataCarInfo.DataEngineDamageFixTimeUpdate(0, car.m_Vehicle_ID);
                        DataManager.Instance.ConsumeGold(UseGoldReason.MechanicCD, goldAmount);
                    }
                    else
                    {
                        DataManager.Instance.ConsumeGold(UseGoldReason.Mechanic, goldAmount);
                    }
                    DataManager.Instance.dataCarInfo.UpdateCarDamageInfo(0, car.m_Vehicle_ID);
                    RefreshMechanicUIData();

                    GameContext.Instance.ac_fix = 1;
                    FlurryLogger.Instance.Mechanic_Use(car.m_Vehicle_ID, (int)car.m_Damage);

                    fixWayContainer.SetActiveRecursively(false);
                    fixTimeContainer.SetActiveRecursively(false);
                    videoAds.SetActiveRecursively(false);
                    UITop.Instance.InitDamageInfo();
                    return;
                }

                UIShop.Instance.Show((int)ShopUIType.Gold);
                // The pending gold purchase reason follows the same timer test as the charge
                // reason above.
                if (car.m_Damage_time > 0)
                {
                    DataManager.Instance.SetGoldPurchaseStateInWait(UseGoldReason.MechanicCD);
                }
                else
                {
                    DataManager.Instance.SetGoldPurchaseStateInWait(UseGoldReason.Mechanic);
                }
            }
        }

        /// <summary>
        /// Each Show adds updateUI to k_onUiUpdate and Hide removes it, so calls must stay paired.
        /// A second Show without Hide would add a second delegate entry. Both sub-views start
        /// hidden, which leaves the selector visible.
        /// </summary>
        public override void Show()
        {
            base.Show();
            SingletonObject<UIManager>.Instance.k_onUiUpdate += updateUI;
            _mechanic.SetActiveRecursively(false);
            _agent.SetActiveRecursively(false);
            videoAds.SetActiveRecursively(false);
        }

        /// <summary>
        /// Redraws the mechanic labels from the damage table for the current damage, including the
        /// cash price that OnFixEngineByCash later parses.
        /// </summary>
        public void RefreshMechanicUIData()
        {
            var car =
                DataManager.Instance.dataCarInfo.getOneCar(DataManager.Instance.dataPlayerInfo.m_Car_ID_Select);

            var showDamageData =
                DataManager.Instance.dataDamage.getInfo(car.m_Vehicle.m_Vehicle_level, car.m_Damage);
            var damageTime = showDamageData.time;
            var minutes = damageTime/60.0f;
            _assistantFinishWaitTime.text = "Finish in " + minutes + "min";
            _mechanicFixUsedCash.text = (showDamageData.cash).ToString();
            _engineDamageLabel.text = car.m_Damage + "%";
            _engineDamageSlider.fillAmount = car.m_Damage/100.0f;
        }

        public override void Hide()
        {
            base.Hide();
            SingletonObject<UIManager>.Instance.k_onUiUpdate -= updateUI;
        }

        /// <summary>
        /// Runs on every UI update while shown. It does nothing for an idle car, counts down while
        /// the end time lies ahead, and completes the repair once it has passed.
        /// </summary>
        private void RefreshEngineFixTime()
        {
            var car =
                DataManager.Instance.dataCarInfo.getOneCar(DataManager.Instance.dataPlayerInfo.m_Car_ID_Select);

            if (car.m_Damage_time > 0)
            {
                var damageTimeLeft = (car.m_Damage_time - SingletonObject<LocalDataManager>.Instance.UTCTime);
                if (damageTimeLeft > 0)
                {
                    // Leaving the fix-way view also hides the video container, and the block below
                    // may show it again.
                    if (fixWayContainer.active)
                    {
                        fixWayContainer.SetActiveRecursively(false);
                        videoAds.SetActiveRecursively(false);
                    }

                    if (!fixTimeContainer.active)
                    {
                        if (_mechanic.active == true)
                        {
                            fixTimeContainer.SetActiveRecursively(true);
                        }
                    }

                    // Video shortening is offered only when the mechanic view is visible, the
                    // container is not already shown, the platform check passes, and fewer than
                    // three videos were used.
                    if (_mechanic.active && !videoAds.active && AndroidManager.Instance.IsHigherThan23())
                    {
                        if (SingletonObject<LocalDataManager>.Instance.FixSpeedCount < 3)
                        {
                            videoAds.SetActiveRecursively(true);
                            InitVideoState();
                        }
                        else
                        {
                            videoAds.SetActiveRecursively(false);                            
                        }
                    }
                    
                    // Integer tick division drops the fraction. For example, 37,230 s gives hour
                    // 10, minutes 620 % 60 = 20, and seconds 30.
                    var remainSeconds = (damageTimeLeft/10000000);
                    var hour = (int)remainSeconds/3600;
                    var minutes = (int)(remainSeconds/60)%60;
                    var seconds = ((int)remainSeconds)%60;
                    _assistantFinishWaitTime.text = GameDefine.getTimeHMS(hour, minutes, seconds);

                    needGoldOnFixTime.text =
                        DataManager.Instance.dataCoolDown.GetCoolDownCost((int)remainSeconds).ToString();
                }
                else
                {
                    // The timer has elapsed, so the end time and damage record are reset and the
                    // fix views and video container are hidden.
                    DataManager.Instance.dataCarInfo.DataEngineDamageFixTimeUpdate(0, car.m_Vehicle_ID);
                    DataManager.Instance.dataCarInfo.UpdateCarDamageInfo(0, car.m_Vehicle_ID);
                    fixWayContainer.SetActiveRecursively(false);
                    fixTimeContainer.SetActiveRecursively(false);
                    _engineDamageLabel.text = car.m_Damage + "%";
                    _engineDamageSlider.fillAmount = car.m_Damage/100.0f;
                    UITop.Instance.InitDamageInfo();
                    videoAds.SetActiveRecursively(false);
                }
            }
        }

        /// <summary>
        /// The handler registered on the UI manager's update event in Show.
        /// </summary>
        public void updateUI()
        {
            RefreshEngineFixTime();
        }
    }
}
