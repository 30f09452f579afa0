/*
 * Drives an underground racing panel in which the player picks one of up to three matched
 * opponents, buys or claims five stat items, and watches win count, cash, rank and a season
 * countdown. Init caches widgets by hierarchy path, and Show resets the view, then starts server
 * coroutines that fetch opponents and rank and subscribes OnUIUpdate for per-update timers. Button
 * clicks arrive by object name through HandleAction, which either changes the opponent selection
 * or spends gold and refreshes the item widgets. Each display refresh reads player state from
 * DataManager, and a selection is handed to ServerManager.matcherRace before OnRacing loads the
 * race scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using RacingClient;
using com.doodle.request;
using System;

namespace belviren
{
    /// <summary>
    /// Single UI page built on UIBase; it expects Init before Show, and every Show to be paired
    /// with Hide or OnRacing, which remove the update handler that Show adds.
    /// </summary>
    public class UIUnderground : UIBase<UIUnderground>
    {
        /// <summary>
        /// Highlight objects for the three opponent slots; each one's parent transform is the slot
        /// root holding the slot's button, labels, car sprite and loading icons, so the other
        /// methods reach those widgets through .transform.parent.
        /// </summary>
        private GameObject[] _playerContest = new GameObject[3];
        /// <summary>
        /// Per-item selected markers for the five stat items; index 4 is the all-items bundle, and
        /// indexes 0 to 3 are the single items.
        /// </summary>
        private GameObject[] _propertyBufferPichs = new GameObject[5];
        /// <summary>
        /// Per-item markers shown while an item is in state -1, which the code grants without
        /// charging gold.
        /// </summary>
        private GameObject[] _propertyBufferFree = new GameObject[5];
        /// <summary>
        /// Per-item gold price widgets shown while an item is in state 0; they are toggled together
        /// with _propertyBufferGoldNum.
        /// </summary>
        private GameObject[] _propertyBufferGold = new GameObject[5];
        private GameObject[] _propertyBufferGoldNum = new GameObject[5];
        /// <summary>
        /// Per-item bought markers shown together with _propertyBufferPichs while an item is in
        /// state 1.
        /// </summary>
        private GameObject[] _itemBuyState = new GameObject[5];
        private GameObject _accumulCash;
        private GameObject _nextRaceCash;
        private GameObject _undergroundWinNum;
        /// <summary>
        /// Prompt asking the player to pick an opponent; it is shown whenever no race can be
        /// started and hidden once a selection enables _raceBtn.
        /// </summary>
        private GameObject _chooseTip;
        private GameObject _raceBtn;
        /// <summary>
        /// Index of the selected opponent slot, 0 to 2, or -1 when nothing is selected; Show and
        /// OnRefresh reset it to -1.
        /// </summary>
        private int competitorIndex = -1;
        /// <summary>
        /// Countdown label for the all-items bundle, written every update by UpdateItemAllTime
        /// while the bundle is active.
        /// </summary>
        private UILabel timeLimit;
        private UILabel seasonAndTimeRemain;

        /// <summary>
        /// Match state from ServerManager; refreshMatch replaces it, and its Competitors list is
        /// indexed by slot number.
        /// </summary>
        private RaceHelper raceMatchHelper;
        private bool isFinishMatchPlayer = false;
        /// <summary>
        /// Gates the season countdown; GetRankInfo sets it once targetTime is valid, and UpdateTime
        /// clears it when the countdown reaches zero.
        /// </summary>
        private bool isCanUpdateTime = false;
        /// <summary>
        /// Season end as an absolute time in whole seconds, UTCTime ticks divided by 10,000,000
        /// plus the server's remaining seconds.
        /// </summary>
        private long targetTime;

        public UIUnderground()
            : base()
        { }

        /// <summary>
        /// Caches every widget this page touches by its path under the panel; a path that does not
        /// match the hierarchy makes Transform.Find return null and the following .gameObject or
        /// GetComponent call throw, so renaming a child in the panel requires changing its path
        /// here.
        /// </summary>
        public override void Init(GameObject panel)
        {
            base.Init(panel);
            seasonAndTimeRemain = uiPanel.transform.Find("mode_underground_underground3/mode_underground_u3_renaining").GetComponent<UILabel>();
            _raceBtn = uiPanel.transform.Find("mode_underground_underground2/mode_underground_u2_race").gameObject;
            _playerContest[0] = panel.transform.Find("mode_underground_underground1/mode_underground_u1_01/mode_underground_u1_pitchon01").gameObject;
            _playerContest[1] = panel.transform.Find("mode_underground_underground1/mode_underground_u1_02/mode_underground_u1_pitchon02").gameObject;
            _playerContest[2] = panel.transform.Find("mode_underground_underground1/mode_underground_u1_03/mode_underground_u1_pitchon03").gameObject;
            _itemBuyState[0] = panel.transform.Find("mode_underground_underground2/mode_underground_u2_01/mode_underground_u2_n1").gameObject;
            _itemBuyState[1] = panel.transform.Find("mode_underground_underground2/mode_underground_u2_02/mode_underground_u2_n2").gameObject;
            _itemBuyState[2] = panel.transform.Find("mode_underground_underground2/mode_underground_u2_03/mode_underground_u2_n3").gameObject;
            _itemBuyState[3] = panel.transform.Find("mode_underground_underground2/mode_underground_u2_04/mode_underground_u2_n4").gameObject;
            _itemBuyState[4] = panel.transform.Find("mode_underground_underground2/mode_underground_u2_05/mode_underground_u2_n5").gameObject;
            _propertyBufferPichs[0] = panel.transform.Find("mode_underground_underground2/mode_underground_u2_01/mode_underground_u2_pitchon01").gameObject;
            _propertyBufferPichs[1] = panel.transform.Find("mode_underground_underground2/mode_underground_u2_02/mode_underground_u2_pitchon02").gameObject;
            _propertyBufferPichs[2] = panel.transform.Find("mode_underground_underground2/mode_underground_u2_03/mode_underground_u2_pitchon03").gameObject;
            _propertyBufferPichs[3] = panel.transform.Find("mode_underground_underground2/mode_underground_u2_04/mode_underground_u2_pitchon04").gameObject;
            _propertyBufferPichs[4] = panel.transform.Find("mode_underground_underground2/mode_underground_u2_05/mode_underground_u2_pitchon005").gameObject;
            _propertyBufferFree[0] = panel.transform.Find("mode_underground_underground2/mode_underground_u2_01/mode_underground_u2_free01").gameObject;
            _propertyBufferFree[1] = panel.transform.Find("mode_underground_underground2/mode_underground_u2_02/mode_underground_u2_free02").gameObject;
            _propertyBufferFree[2] = panel.transform.Find("mode_underground_underground2/mode_underground_u2_03/mode_underground_u2_free03").gameObject;
            _propertyBufferFree[3] = panel.transform.Find("mode_underground_underground2/mode_underground_u2_04/mode_underground_u2_free04").gameObject;
            _propertyBufferFree[4] = panel.transform.Find("mode_underground_underground2/mode_underground_u2_05/mode_underground_u2_free05").gameObject;
            _propertyBufferGold[0] = panel.transform.Find("mode_underground_underground2/mode_underground_u2_01/mode_underground_u2_gold_b01").gameObject;
            _propertyBufferGold[1] = panel.transform.Find("mode_underground_underground2/mode_underground_u2_02/mode_underground_u2_gold_b02").gameObject;
            _propertyBufferGold[2] = panel.transform.Find("mode_underground_underground2/mode_underground_u2_03/mode_underground_u2_gold_b03").gameObject;
            _propertyBufferGold[3] = panel.transform.Find("mode_underground_underground2/mode_underground_u2_04/mode_underground_u2_gold_b04").gameObject;
            _propertyBufferGold[4] = panel.transform.Find("mode_underground_underground2/mode_underground_u2_05/mode_underground_u2_gold_b05").gameObject;
            _propertyBufferGoldNum[0] = panel.transform.Find("mode_underground_underground2/mode_underground_u2_01/mode_underground_u2_gold_n01").gameObject;
            _propertyBufferGoldNum[1] = panel.transform.Find("mode_underground_underground2/mode_underground_u2_02/mode_underground_u2_gold_n02").gameObject;
            _propertyBufferGoldNum[2] = panel.transform.Find("mode_underground_underground2/mode_underground_u2_03/mode_underground_u2_gold_n03").gameObject;
            _propertyBufferGoldNum[3] = panel.transform.Find("mode_underground_underground2/mode_underground_u2_04/mode_underground_u2_gold_n04").gameObject;
            _propertyBufferGoldNum[4] = panel.transform.Find("mode_underground_underground2/mode_underground_u2_05/mode_underground_u2_gold_n05").gameObject;
            _accumulCash = panel.transform.Find("mode_underground_underground3/mode_underground_u3_cash_n1").gameObject;
            _nextRaceCash = panel.transform.Find("mode_underground_underground3/mode_underground_u3_cash_n2").gameObject;
            _undergroundWinNum = panel.transform.Find("mode_underground_underground3/mode_underground_win_number").gameObject;
            _chooseTip = panel.transform.Find("choose_n").gameObject;
            timeLimit = panel.transform.Find("mode_underground_underground2/mode_underground_u2_05/mode_underground_u2_limits").GetComponent<UILabel>();
            // Hides the whole panel hierarchy after lookup, because Transform.Find also locates
            // inactive children and the page stays hidden until Show.
            uiPanel.SetActiveRecursively(false);
        }

        /// <summary>
        /// Routes a click by the clicked object's name: opponent buttons bt1 to bt3 map to slots 0
        /// to 2, item buttons bt01 to bt05 map to items 0 to 4, and names not listed fall through
        /// to the empty default.
        /// </summary>
        public override void HandleAction(NGUIClick uiEvent)
        {
            switch (uiEvent.gameObject.name)
            {
                case "mode_underground_u1_bt1":
                    OnRefreshContest(0);
                    break;

                case "mode_underground_u1_bt2":
                    OnRefreshContest(1);
                    break;

                case "mode_underground_u1_bt3":
                    OnRefreshContest(2);
                    break;

                case "mode_underground_u2_bt01":
                    OnRefreshPropertyBuff(0);
                    break;

                case "mode_underground_u2_bt02":
                    OnRefreshPropertyBuff(1);
                    break;

                case "mode_underground_u2_bt03":
                    OnRefreshPropertyBuff(2);
                    break;

                case "mode_underground_u2_bt04":
                    OnRefreshPropertyBuff(3);
                    break;

                case "mode_underground_u2_bt05":
                    OnRefreshPropertyBuff(4);
                    break;

                case "mode_underground_u3_bank_bt":
                    // Refreshes the win count and accumulated cash labels first, so they match the
                    // values that the bank prompt displays next.
                    _undergroundWinNum.GetComponent<UILabel>().text = DataManager.Instance.dataPlayerInfo.m_Player_underNum + "/6";
                    _accumulCash.GetComponent<UILabel>().text = DataManager.Instance.dataPlayerInfo.m_Player_underCash.ToString();
                    // Wins 0 to 5 still leave a next race, so its cash from getCash by vehicle
                    // level and win count goes to the prompt; at six wins the prompt gets 0 as the
                    // next amount.
                    if (DataManager.Instance.dataPlayerInfo.m_Player_underNum <= 5)
                    {
                        int cash = DataManager.Instance.dataModeUnderground.getCash(DataManager.Instance.dataVehicle.VehicleNow.m_Vehicle_level, DataManager.Instance.dataPlayerInfo.m_Player_underNum);
                        Singleton<UIPrompt>.Instance.ShowBankTip(DataManager.Instance.dataPlayerInfo.m_Player_underCash, cash);
                    }
                    else
                    {
                        Singleton<UIPrompt>.Instance.ShowBankTip(DataManager.Instance.dataPlayerInfo.m_Player_underCash, 0);
                    }
                    break;

                case "mode_underground_u3_day_bt":
                    OnDay();
                    break;

                case "mode_underground_u2_race_bt":
                    OnRacing();
                    break;

                case "mode_underground_refresh":
                    OnRefresh();
                    break;

                default:
                    break;
            }
        }


        ///刷新
        private void OnRefresh()
        {
            // A refresh always costs one gold; when costGold returns false nothing is charged and
            // the gold shop opens, with Refresh recorded as the pending purchase reason.
            int cost = 1;

            if (DataManager.Instance.dataPlayerInfo.costGold(cost))
            {
                DataManager.Instance.ConsumeGold(UseGoldReason.Refresh, cost);
                Singleton<FlurryLogger>.Instance.Underground_Refresh_Consume(DataManager.Instance.dataPlayerInfo.m_Player_underNum);
                // Clears the current selection's highlight and button sprite before the opponents
                // are replaced, so no old slot stays marked for a list that is about to change.
                if (competitorIndex > -1)
                {
                    if (_playerContest[competitorIndex].active)
                    {
                        _playerContest[competitorIndex].active = false;
                    }

                    UISprite playerContestBg = _playerContest[competitorIndex].transform.parent.Find("mode_underground_u1_bt" + (competitorIndex + 1)).GetComponent<UISprite>();
                    playerContestBg.spriteName = "b_u1bg";
                }
                _chooseTip.active = true;
                _raceBtn.SetActiveRecursively(false);
                competitorIndex = -1;
                
                // Turns on both loading indicators in every slot; RefreshCompetitorsData turns
                // them off only for slots that receive an opponent.
                for (var i = 0; i < _playerContest.Length; ++i)
                {
                    
                    Transform parent = _playerContest[i].transform.parent;
                    parent.transform.Find("mode_underground_u1_loading").gameObject.active = true;
                    parent.transform.Find("mode_underground_u1_loading_ic").gameObject.active = true;
                }
                // Runs on the UIManager instance, as do the other coroutines in this page, so the
                // request loop does not depend on this page being a MonoBehaviour.
                SingletonObject<UIManager>.Instance.StartCoroutine(MatchNewCompetitors());
            }
            else
            {
                Singleton<UIShop>.Instance.Show((int)ShopUIType.Gold);
                DataManager.Instance.SetGoldPurchaseStateInWait(UseGoldReason.Refresh);
            }
        }

        /// <summary>
        /// Refuses to start while the selected car has a positive damage time and shows the
        /// maintenance prompt; otherwise it stops this page's update callbacks and hides the top
        /// bar before InitRacingScene switches to racing.
        /// </summary>
        private void OnRacing()
        {
            if(DataManager.Instance.dataCarInfo.getOneCar(DataManager.Instance.dataPlayerInfo.m_Car_ID_Select).m_Damage_time >0){
                Singleton<UIPrompt>.Instance.ShowMaintainTip();
                return;
            }
            SingletonObject<UIManager>.Instance.k_onUiUpdate -= OnUIUpdate;
            Singleton<UITop>.Instance.Hide();
            SingletonObject<GameManager>.Instance.InitRacingScene();
        }

        private void OnDay()
        {
            Singleton<UIRank>.Instance.Show();
        }

        ///领奖
        public void OnBank()
        {
            SingletonObject<UIManager>.Instance.OpenPage(UIPage.RacingModePage);
            DataManager.Instance.dataPlayerInfo.getUndergroundReward();
        }

        /// <summary>
        /// Selecting the slot already chosen, or a slot beyond the number of returned competitors,
        /// does nothing; with two competitors, index 2 fails the Count &lt; 3 test and returns.
        /// </summary>
        private void OnRefreshContest(int index)
        {
            if (competitorIndex == index)
            {
                return;
            }
            if (raceMatchHelper.Competitors.Count < index + 1)
            {
                return;
            }
            competitorIndex = index;
            // Exactly one slot gets the highlight and the pressed background sprite "b_u1bg_p",
            // and the other slots get the plain "b_u1bg" sprite.
            for (int i = 0; i < _playerContest.Length; i++)
            {
                 UISprite playerContestBg = _playerContest[i].transform.parent.Find("mode_underground_u1_bt" + (i + 1)).GetComponent<UISprite>();
                if (index == i)
                {
                    if (!_playerContest[i].active)
                    {
                        _playerContest[i].active = true;
                    }
                    playerContestBg.spriteName = "b_u1bg_p";
                }
                else
                {
                    if (_playerContest[i].active)
                    {
                        _playerContest[i].active = false;
                    }
                    playerContestBg.spriteName = "b_u1bg";
                }
            }
            // With six or more wins the highlight still moves, but the race button stays hidden
            // and ServerManager.matcherRace is not set.
            if (DataManager.Instance.dataPlayerInfo.m_Player_underNum >= 6)
            {
                return;
            }
            _chooseTip.active = false;
            if (!_raceBtn.active)
            {
                _raceBtn.SetActiveRecursively(true);
            }
            Race race = raceMatchHelper.Competitors[index];
            // The chosen Race is stored on ServerManager, where code outside this page can read it
            // for the race that OnRacing starts.
            SingletonObject<ServerManager>.Instance.matcherRace = race;

            // Needs competitorIndex already set, because GetOpponentType reads the competitor at
            // that index.
            Singleton<FlurryLogger>.Instance.Underground_Opponent(GetOpponentType());
            
        }
        
        /// <summary>
        /// Labels the selected opponent by the RP gap, own RP minus opponent RP: above 15 is
        /// "Easy", -15 to 15 inclusive is "Normal", below -15 is "Hard"; for example 120 against
        /// 100 gives 20 and "Easy", and 100 against 115 gives -15 and "Normal". It requires
        /// competitorIndex to be a valid slot, because index -1 would throw.
        /// </summary>
        public string GetOpponentType()
        {
            string t = string.Empty;
            int myRp = raceMatchHelper.MyRp;
            int opRp = raceMatchHelper.Competitors[competitorIndex].User.Rp;
            if (myRp - opRp > 15)
            {
                t = "Easy";
            }
            if (myRp - opRp <= 15 && myRp - opRp >= -15)
            {
                t = "Normal";
            }
            if (myRp - opRp < -15)
            {
                t = "Hard";
            }
            return t;
        }
        static Dictionary<string, int> cs;

        /// <summary>
        /// Items move between states: -1 becomes 1 without charge, 0 becomes 1 for gold, and 1 is
        /// left unchanged. While the bundle, itemAll, is 1, every click is ignored. Each change is
        /// written to the player's data under a "Player_itemN" key, and the display is rebuilt at
        /// the end whether or not anything changed.
        /// </summary>
        private void OnRefreshPropertyBuff(int index)
        {
            if (DataManager.Instance.dataPlayerInfo.m_Player_itemAll == 1)
            {
                return;
            }
            int cost = 1;
            if (index == 0)
            {
                cost = 1;
                if (DataManager.Instance.dataPlayerInfo.m_Player_item1 == -1)
                {
                    DataManager.Instance.dataPlayerInfo.m_Player_item1 = 1;
                    DataManager.Instance.dataPlayerInfo.DataPlayerInfoUpdate("Player_item1", DataManager.Instance.dataPlayerInfo.m_Player_item1.ToString());

                }
                else if (DataManager.Instance.dataPlayerInfo.m_Player_item1 == 0)
                {
                    // Sets the item state and saves it only after costGold succeeds, then reports
                    // the spend; when it fails, the gold shop opens with Underground recorded as
                    // the pending purchase reason.
                    if (DataManager.Instance.dataPlayerInfo.costGold(cost))
                    {
                        DataManager.Instance.dataPlayerInfo.m_Player_item1 = 1;
                        DataManager.Instance.dataPlayerInfo.DataPlayerInfoUpdate("Player_item1", DataManager.Instance.dataPlayerInfo.m_Player_item1.ToString());
                        DataManager.Instance.ConsumeGold(UseGoldReason.Underground, cost);
                        Singleton<FlurryLogger>.Instance.Underground_Power_Consume(DataManager.Instance.dataPlayerInfo.m_Player_underNum);
                    }
                    else
                    {
                        Singleton<UIShop>.Instance.Show((int)ShopUIType.Gold);
                        DataManager.Instance.SetGoldPurchaseStateInWait(UseGoldReason.Underground);
                    }
                }
            }
            if (index == 1)
            {
                cost = 1;
                if (DataManager.Instance.dataPlayerInfo.m_Player_item2 == -1)
                {
                    DataManager.Instance.dataPlayerInfo.m_Player_item2 = 1;
                    DataManager.Instance.dataPlayerInfo.DataPlayerInfoUpdate("Player_item2", DataManager.Instance.dataPlayerInfo.m_Player_item2.ToString());
                }
                else if (DataManager.Instance.dataPlayerInfo.m_Player_item2 == 0)
                {
                    if (DataManager.Instance.dataPlayerInfo.costGold(cost))
                    {
                        DataManager.Instance.dataPlayerInfo.m_Player_item2 = 1;
                        DataManager.Instance.dataPlayerInfo.DataPlayerInfoUpdate("Player_item2", DataManager.Instance.dataPlayerInfo.m_Player_item2.ToString());
                        DataManager.Instance.ConsumeGold(UseGoldReason.Underground, cost);
                        Singleton<FlurryLogger>.Instance.Underground_Power_Consume(DataManager.Instance.dataPlayerInfo.m_Player_underNum);
                    }
                    else
                    {
                        Singleton<UIShop>.Instance.Show((int)ShopUIType.Gold);
                        DataManager.Instance.SetGoldPurchaseStateInWait(UseGoldReason.Underground);
                    }
                }
            }
            if (index == 2)
            {
                cost = 1;
                if (DataManager.Instance.dataPlayerInfo.m_Player_item3 == -1)
                {
                    DataManager.Instance.dataPlayerInfo.m_Player_item3 = 1;
                    DataManager.Instance.dataPlayerInfo.DataPlayerInfoUpdate("Player_item3", DataManager.Instance.dataPlayerInfo.m_Player_item3.ToString());
                }
                else if (DataManager.Instance.dataPlayerInfo.m_Player_item3 == 0)
                {
                    if (DataManager.Instance.dataPlayerInfo.costGold(cost))
                    {
                        DataManager.Instance.dataPlayerInfo.m_Player_item3 = 1;
                        DataManager.Instance.dataPlayerInfo.DataPlayerInfoUpdate("Player_item3", DataManager.Instance.dataPlayerInfo.m_Player_item3.ToString());
                        DataManager.Instance.ConsumeGold(UseGoldReason.Underground, cost);
                        Singleton<FlurryLogger>.Instance.Underground_Power_Consume(DataManager.Instance.dataPlayerInfo.m_Player_underNum);
                    }
                    else
                    {
                        Singleton<UIShop>.Instance.Show((int)ShopUIType.Gold);
                        DataManager.Instance.SetGoldPurchaseStateInWait(UseGoldReason.Underground);
                    }
                }
            }
            if (index == 3)
            {
                cost = 1;
                if (DataManager.Instance.dataPlayerInfo.m_Player_item4 == -1)
                {
                    DataManager.Instance.dataPlayerInfo.m_Player_item4 = 1;
                    DataManager.Instance.dataPlayerInfo.DataPlayerInfoUpdate("Player_item4", DataManager.Instance.dataPlayerInfo.m_Player_item4.ToString());
                }
                else if (DataManager.Instance.dataPlayerInfo.m_Player_item4 == 0)
                {
                    if (DataManager.Instance.dataPlayerInfo.costGold(cost))
                    {
                        DataManager.Instance.dataPlayerInfo.m_Player_item4 = 1;
                       DataManager.Instance.dataPlayerInfo.DataPlayerInfoUpdate("Player_item4", DataManager.Instance.dataPlayerInfo.m_Player_item4.ToString());
                        DataManager.Instance.ConsumeGold(UseGoldReason.Underground, cost);
                        Singleton<FlurryLogger>.Instance.Underground_Power_Consume(DataManager.Instance.dataPlayerInfo.m_Player_underNum);
                    }
                    else
                    {
                        Singleton<UIShop>.Instance.Show((int)ShopUIType.Gold);
                        DataManager.Instance.SetGoldPurchaseStateInWait(UseGoldReason.Underground);
                    }
                }
            }

            // Index 4 is the bundle; it costs 10 gold instead of 1 and also stores an expiry time
            // for UpdateItemAllTime to count down.
            if (index == 4)
            {
                cost = 10;

                if (DataManager.Instance.dataPlayerInfo.m_Player_itemAll == -1)
                {
                    DataManager.Instance.dataPlayerInfo.m_Player_itemAll = 1;
                    DataManager.Instance.dataPlayerInfo.DataPlayerInfoUpdate("Player_itemAll", DataManager.Instance.dataPlayerInfo.m_Player_itemAll.ToString());
                    // UTCTime is in ticks, so 86400 × 10,000,000 ticks puts the expiry exactly one
                    // day after now; UpdatePlayerItemTimeAll is called after the time is assigned
                    // so that the new value is stored.
                    DataManager.Instance.dataPlayerInfo.m_Player_itemTime = SingletonObject<LocalDataManager>.Instance.UTCTime + (86400L * 10000000L);
                    DataManager.Instance.dataPlayerInfo.UpdatePlayerItemTimeAll();

                }
                else if (DataManager.Instance.dataPlayerInfo.m_Player_itemAll == 0)
                {
                    if (DataManager.Instance.dataPlayerInfo.costGold(cost))
                    {
                        DataManager.Instance.dataPlayerInfo.m_Player_itemAll = 1;
                        DataManager.Instance.dataPlayerInfo.DataPlayerInfoUpdate("Player_itemAll", DataManager.Instance.dataPlayerInfo.m_Player_itemAll.ToString());

                        DataManager.Instance.dataPlayerInfo.m_Player_itemTime = SingletonObject<LocalDataManager>.Instance.UTCTime + (86400L * 10000000L);  // 10000000ticks / second
                        DataManager.Instance.dataPlayerInfo.UpdatePlayerItemTimeAll();
                        DataManager.Instance.ConsumeGold(UseGoldReason.Underground, cost);
                        Singleton<FlurryLogger>.Instance.Underground_Power_Consume(DataManager.Instance.dataPlayerInfo.m_Player_underNum);
                    }
                    else
                    {
                        Singleton<UIShop>.Instance.Show((int)ShopUIType.Gold);
                        DataManager.Instance.SetGoldPurchaseStateInWait(UseGoldReason.Underground);
                    }
                }

            }

            // Redraws all five item slots, which also covers the paths that changed no state.
            InitUndergroundPropertyBuffData();
        }
       
        /// <summary>
        /// Runs on every UI update. While the bundle is active, it converts the remaining ticks to
        /// whole seconds and shows them as hours, minutes and seconds; 37,250,000,000 ticks becomes
        /// 3725 s, which gives 1 h, 2 min and 5 s.
        /// </summary>
        private void UpdateItemAllTime()
        {
            if (DataManager.Instance.dataPlayerInfo.m_Player_itemAll==1)
            {
                long _timeOff=DataManager.Instance.dataPlayerInfo.m_Player_itemTime - SingletonObject<LocalDataManager>.Instance.UTCTime;

                long time = _timeOff / 10000000;

                int _hour = (int)time / 3600;
                int _minute = (int)(time / 60) % 60;
                int _second = (int)time % 60;
                timeLimit.text=GameDefine.getTimeHMS(_hour, _minute, _second);

                // At expiry the bundle returns to state 0, which means buyable with gold, and its
                // time is cleared; the label keeps the fixed text until the next purchase.
                if (time<=0)
                {
                    DataManager.Instance.dataPlayerInfo.m_Player_itemAll = 0;
                    DataManager.Instance.dataPlayerInfo.DataPlayerInfoUpdate("Player_itemAll", DataManager.Instance.dataPlayerInfo.m_Player_itemAll.ToString());

                    DataManager.Instance.dataPlayerInfo.m_Player_itemTime = 0;
                    DataManager.Instance.dataPlayerInfo.UpdatePlayerItemTimeAll();
                    timeLimit.text = "Np Limits";

                }

            }

        }

        /// <summary>
        /// Hides all highlights and item markers, then rebuilds the reward and item displays from
        /// saved state, clears any selection and countdown, and starts opponent matching. The
        /// update handler is added last, and += adds it again on every call, so a Show without Hide
        /// or OnRacing would run OnUIUpdate twice per update.
        /// </summary>
        public override void Show()
        {
            base.Show();
            // Asks for a name change first when the local flag says the first rename has not been
            // done; the page still continues to set itself up underneath.
            if (!SingletonObject<LocalDataManager>.Instance.IsFinishFirstChangeName)
            {
                Singleton<UIPrompt>.Instance.ShowChangeName();
            }
            for (int i = 0; i < _propertyBufferPichs.Length; i++)
            {
                _propertyBufferPichs[i].active = false;
            }
            for (int i = 0; i < _playerContest.Length; i++)
            {
                _playerContest[i].active = false;
            }

            InitUndergroundRewardData();
            InitUndergroundPropertyBuffData();
            _chooseTip.active = true;
            _raceBtn.SetActiveRecursively(false);
            competitorIndex = -1;
            isCanUpdateTime = false;
            InitMatchPlayerData();
            SingletonObject<UIManager>.Instance.k_onUiUpdate += OnUIUpdate;
        }

        //地下城奖励重置
        private void InitUndergroundRewardData()
        {
            // Win count is shown out of 6; the next race cash comes from getCash only for 0 to 5
            // wins, and at six or more wins the label shows dashes.
            _undergroundWinNum.GetComponent<UILabel>().text = DataManager.Instance.dataPlayerInfo.m_Player_underNum + "/6";
            _accumulCash.GetComponent<UILabel>().text = DataManager.Instance.dataPlayerInfo.m_Player_underCash.ToString();
            if (DataManager.Instance.dataPlayerInfo.m_Player_underNum <= 5)
            {
                _nextRaceCash.GetComponent<UILabel>().text = DataManager.Instance.dataModeUnderground.getCash(DataManager.Instance.dataVehicle.VehicleNow.m_Vehicle_level, DataManager.Instance.dataPlayerInfo.m_Player_underNum) + "";
            }
            else
            {
                _nextRaceCash.GetComponent<UILabel>().text = "-----";
            }
        }

        //地下城属性初始化
        private void InitUndergroundPropertyBuffData()
        {

            // The bundle state first sets all five slots alike; state 1 returns at once with every
            // slot shown as bought, otherwise the individual states of items 1 to 4 override slots
            // 0 to 3 and slot 4 keeps the look set by the bundle state.
            if (DataManager.Instance.dataPlayerInfo.m_Player_itemAll == -1)
            {
                for (int i = 0; i < 5; i++)
                {
                    _propertyBufferFree[i].active = true;
                    _propertyBufferGold[i].active = false;
                    _propertyBufferGoldNum[i].active = false;
                    _propertyBufferPichs[i].active = false;
                    _itemBuyState[i].active = false;
                }
            }
            if (DataManager.Instance.dataPlayerInfo.m_Player_itemAll == 0)
            {
                for (int i = 0; i < 5; i++)
                {
                    _propertyBufferFree[i].active = false;
                    _propertyBufferGold[i].active = true;
                    _propertyBufferGoldNum[i].active = true;
                    _propertyBufferPichs[i].active = false;
                    _itemBuyState[i].active = false;
                }

            }
            if (DataManager.Instance.dataPlayerInfo.m_Player_itemAll == 1)
            {
                for (int i = 0; i < 5; i++)
                {
                    _propertyBufferFree[i].active = false;
                    _propertyBufferGold[i].active = false;
                    _propertyBufferGoldNum[i].active = false;
                    _propertyBufferPichs[i].active = true;
                    _itemBuyState[i].active = true;
                }
                return;
            }

            // Each individual item uses the same three-way mapping: -1 shows the free marker, 0
            // shows the gold price and its number, 1 shows the selected and bought markers. A
            // value other than -1, 0 or 1 leaves that slot as the bundle pass set it.
            if (DataManager.Instance.dataPlayerInfo.m_Player_item1 == -1)
            {
                _propertyBufferFree[0].active = true;
                _propertyBufferGold[0].active = false;
                _propertyBufferGoldNum[0].active = false;
                _propertyBufferPichs[0].active = false;
                _itemBuyState[0].active = false;
            }
            if (DataManager.Instance.dataPlayerInfo.m_Player_item1 == 0)
            {
                _propertyBufferFree[0].active = false;
                _propertyBufferGold[0].active = true;
                _propertyBufferGoldNum[0].active = true;
                _propertyBufferPichs[0].active = false;
                _itemBuyState[0].active = false;
            }
            if (DataManager.Instance.dataPlayerInfo.m_Player_item1 == 1)
            {
                _propertyBufferFree[0].active = false;
                _propertyBufferGold[0].active = false;
                _propertyBufferGoldNum[0].active = false;
                _propertyBufferPichs[0].active = true;
                _itemBuyState[0].active = true;
            }
            if (DataManager.Instance.dataPlayerInfo.m_Player_item2 == -1)
            {
                _propertyBufferFree[1].active = true;
                _propertyBufferGold[1].active = false;
                _propertyBufferGoldNum[1].active = false;
                _propertyBufferPichs[1].active = false;
                _itemBuyState[1].active = false;
            }
            if (DataManager.Instance.dataPlayerInfo.m_Player_item2 == 0)
            {
                _propertyBufferFree[1].active = false;
                _propertyBufferGold[1].active = true;
                _propertyBufferGoldNum[1].active = true;
                _propertyBufferPichs[1].active = false;
                _itemBuyState[1].active = false;
            }
            if (DataManager.Instance.dataPlayerInfo.m_Player_item2 == 1)
            {
                _propertyBufferFree[1].active = false;
                _propertyBufferGold[1].active = false;
                _propertyBufferGoldNum[1].active = false;
                _propertyBufferPichs[1].active = true;
                _itemBuyState[1].active = true;
            }
            if (DataManager.Instance.dataPlayerInfo.m_Player_item3 == -1)
            {
                _propertyBufferFree[2].active = true;
                _propertyBufferGold[2].active = false;
                _propertyBufferGoldNum[2].active = false;
                _propertyBufferPichs[2].active = false;
                _itemBuyState[2].active = false;
            }
            if (DataManager.Instance.dataPlayerInfo.m_Player_item3 == 0)
            {
                _propertyBufferFree[2].active = false;
                _propertyBufferGold[2].active = true;
                _propertyBufferGoldNum[2].active = true;
                _propertyBufferPichs[2].active = false;
                _itemBuyState[2].active = false;
            }
            if (DataManager.Instance.dataPlayerInfo.m_Player_item3 == 1)
            {
                _propertyBufferFree[2].active = false;
                _propertyBufferGold[2].active = false;
                _propertyBufferGoldNum[2].active = false;
                _propertyBufferPichs[2].active = true;
                _itemBuyState[2].active = true;
            }
            if (DataManager.Instance.dataPlayerInfo.m_Player_item4 == -1)
            {
                _propertyBufferFree[3].active = true;
                _propertyBufferGold[3].active = false;
                _propertyBufferGoldNum[3].active = false;
                _propertyBufferPichs[3].active = false;
                _itemBuyState[3].active = false;
            }
            if (DataManager.Instance.dataPlayerInfo.m_Player_item4 == 0)
            {
                _propertyBufferFree[3].active = false;
                _propertyBufferGold[3].active = true;
                _propertyBufferGoldNum[3].active = true;
                _propertyBufferPichs[3].active = false;
                _itemBuyState[3].active = false;
            }
            if (DataManager.Instance.dataPlayerInfo.m_Player_item4 == 1)
            {
                _propertyBufferFree[3].active = false;
                _propertyBufferGold[3].active = false;
                _propertyBufferGoldNum[3].active = false;
                _propertyBufferPichs[3].active = true;
                _itemBuyState[3].active = true;
            }
        }

        //玩家对战模块初始化
        private void InitMatchPlayerData()
        {
            // Takes the current helper from ServerManager before the coroutine hands it to
            // refreshMatch.
            raceMatchHelper = SingletonObject<ServerManager>.Instance.RaceMatchHelper;
            SingletonObject<UIManager>.Instance.StartCoroutine(MatchNewCompetitors());
        }


        /// <summary>
        /// Waits until ServerManager has a non-empty player UUID, then requests a new match and
        /// waits for it to finish. On success it fills the slots; otherwise it starts itself again,
        /// so a request that never succeeds repeats without limit.
        /// </summary>
        private IEnumerator MatchNewCompetitors()
        {
            while (SingletonObject<ServerManager>.Instance.playerUuid == string.Empty)
            {
                yield return null;
            }
            raceMatchHelper = SingletonObject<ServerManager>.Instance.request.refreshMatch(raceMatchHelper, SingletonObject<ServerManager>.Instance.playerUuid);
            while (raceMatchHelper.isConnecting)
            {
                yield return null;
            }
            if (raceMatchHelper.hasComplete)
            {
                RefreshCompetitorsData();
            }
            else
            {
                SingletonObject<UIManager>.Instance.StartCoroutine(MatchNewCompetitors());
            }

        }
        
        /// <summary>
        /// Update callback that Show subscribes; the bundle timer always runs, and the season
        /// countdown runs only after rank data has set targetTime.
        /// </summary>
        private  void OnUIUpdate()
        {
            UpdateItemAllTime();
            if (isCanUpdateTime)
            {
                UpdateTime();
            }
        }

        /// <summary>
        /// Removes the update handler so the timers stop once the page is hidden.
        /// </summary>
        public override void Hide()
        {
            base.Hide();
            SingletonObject<UIManager>.Instance.k_onUiUpdate -= OnUIUpdate;
        }

        /// <summary>
        /// Fills one slot per returned competitor and assumes no more than three, since slot i uses
        /// _playerContest[i]; slots past the count keep their earlier labels. It also starts a rank
        /// refresh and preselects the competitor whose car has the lowest score.
        /// </summary>
        private void RefreshCompetitorsData()
        {
            RefreshRankInfo();
            int defaultIndex = -1;
            int score = -1;
            List<Race> competitors = raceMatchHelper.Competitors;
            for (int i = 0; i < competitors.Count; ++i)
            {
                String index = (i + 1).ToString();
                Transform parent = _playerContest[i].transform.parent;
                parent.transform.Find("mode_underground_u1_level" + index).GetComponent<UILabel>().text = "LV:" + competitors[i].User.Level;
                parent.transform.Find("mode_underground_u1_player" + index).GetComponent<UILabel>().text = competitors[i].User.Name.ToString();
                parent.transform.Find("mode_underground_u1_sf" + index).GetComponent<UILabel>().text = "RP" + competitors[i].User.Rp;
                parent.transform.Find("mode_underground_u1_loading").gameObject.active = false;
                parent.transform.Find("mode_underground_u1_loading_ic").gameObject.active = false;
                if (competitors[i].Car != null)
                {
                    // Car sprite and vehicle keys are zero-padded to two digits: CarID 7 gives
                    // "Vehicle_07", and 12 gives "Vehicle_12".
                    string vehID = "Vehicle_0" + competitors[i].Car.CarID;
                    if (competitors[i].Car.CarID >= 10)
                    {
                        vehID = "Vehicle_" + competitors[i].Car.CarID;
                    }               
                    parent.transform.Find("mode_underground_u1_car" + index).GetComponent<UISprite>().spriteName = vehID;
                    parent.transform.Find("mode_underground_u1_vehicle" + index).GetComponent<UILabel>().text = DataManager.Instance.dataVehicle.getOneVehicle(vehID).m_Vehicle_name;
                    parent.transform.Find("mode_underground_u1_power" + index).GetComponent<UILabel>().text = "[" + DataManager.Instance.dataVehicle.getOneVehicle(vehID).m_Vehicle_level + "]" + competitors[i].Car.Score;
                    // Each of the four upgrade icons is shown only when GetUpgrade returns exactly
                    // 1 for that position.
                    parent.transform.Find("zhuangbei_1").gameObject.active = (competitors[i].Car.GetUpgrade(0) == 1) ? true : false;
                    parent.transform.Find("zhuangbei_2").gameObject.active = (competitors[i].Car.GetUpgrade(1) == 1) ? true : false;
                    parent.transform.Find("zhuangbei_3").gameObject.active = (competitors[i].Car.GetUpgrade(2) == 1) ? true : false;
                    parent.transform.Find("zhuangbei_4").gameObject.active = (competitors[i].Car.GetUpgrade(3) == 1) ? true : false;
                    // Picks the lowest score, with ties going to the later slot because of >=;
                    // scores 500, 420 and 420 give 500 at slot 0, then 420 at slot 1, then slot 2.
                    // Competitors without a car are never chosen.
                    if (score == -1)
                    {
                        score = competitors[i].Car.Score;
                    }
                    if (score >= competitors[i].Car.Score)
                    {
                        score = competitors[i].Car.Score;
                        defaultIndex = i;
                    }
                }

            }
            // Preselects through OnRefreshContest, so the usual checks for the race button and six
            // wins still apply; when no competitor has a car, nothing is selected.
            if (defaultIndex >= 0)
            {
                OnRefreshContest(defaultIndex);
            }

        }

        public void RefreshRankInfo()
        {
            SingletonObject<UIManager>.Instance.StartCoroutine(GetRankInfo());
        }
        /// <summary>
        /// Waits for a player UUID and then for getRank to finish; the labels, stored score and
        /// countdown are updated only when the request status is Complete, and nothing changes
        /// otherwise.
        /// </summary>
        private IEnumerator GetRankInfo()
        {
            while (SingletonObject<ServerManager>.Instance.playerUuid == string.Empty)
            {
                yield return null;
            }
            RankHelper rankHelper = SingletonObject<ServerManager>.Instance.request.getRank(SingletonObject<ServerManager>.Instance.playerUuid);

            while (!rankHelper.hasComplete)
            {
                yield return null;
            }
            if (rankHelper.Status == BasicClient.RequestStats.Complete)
            {
                //排名
                string rank = rankHelper.Rank.ToString();
                // With no ranked players the rank shows "-/-", and a rank beyond the total shows
                // "-"; a total of 0 with a positive rank ends as "-" because the second test runs
                // later.
                if (rankHelper.Total == 0)
                {
                    rank = "-/-";
                }
                if (rankHelper.Rank > rankHelper.Total)
                {
                    rank = "-";

                }
                // Stores the rank as a fraction of the total only when it lies in range; rank 25
                // of 200 gives 0.125.
                if (rankHelper.Total != 0 && rankHelper.Rank <= rankHelper.Total)
                {
                    Singleton<GameContext>.Instance.ac_underground_rank = rankHelper.Rank * 1.0f / rankHelper.Total;
                }
                uiPanel.transform.Find("mode_underground_underground3/Rank_n").GetComponent<UILabel>().text = rank;
                uiPanel.transform.Find("mode_underground_underground3/RP_n").GetComponent<UILabel>().text = rankHelper.RP.ToString();
                // The server RP overwrites the local score and is saved through UpdateScore.
                DataManager.Instance.dataPlayerInfo.m_Score = rankHelper.RP;
                DataManager.Instance.dataPlayerInfo.UpdateScore();
                uiPanel.transform.Find("mode_underground_underground3/mode_underground_u3_day").GetComponent<UILabel>().text = "Season " + rankHelper.SeasonNum.ToString();
                // Converts now from ticks to seconds and adds the server's remaining seconds, so
                // the countdown runs on the local clock without more requests.
                targetTime = SingletonObject<LocalDataManager>.Instance.UTCTime / 10000000 + rankHelper.TimeRemain;
                isCanUpdateTime = true;

            }
        }

        /// <summary>
        /// More than a day left shows whole days, so 200,000 s gives 2; less than a day shows
        /// hours, minutes and seconds, so 5,000 s gives 1 h, 23 min and 20 s.
        /// </summary>
        private void UpdateTime()
        {
            if (isCanUpdateTime)
            {

                long restTime = targetTime - SingletonObject<LocalDataManager>.Instance.UTCTime / 10000000;
                string times = string.Empty;
                if (restTime > 0)
                {
                    if ((int)(restTime / 60 / 60 / 24) >= 1)
                    {
                        times = (int)(restTime / 60 / 60 / 24) + "Day Remaining";
                    }
                    else
                    {
                        int hh = (int)restTime / 60 / 60;
                        int mm = (int)(restTime / 60) % 60;
                        int ss = (int)restTime % 60;
                        times = GameDefine.getTimeHMS(hh, mm, ss);
                    }
                }
                else
                {
                    // At zero it asks ServerManager once for settlement and clears the flag, so
                    // later updates stop and the request is not repeated each update.
                    times = "00:00:00";
                    SingletonObject<UIManager>.Instance.StartCoroutine(SingletonObject<ServerManager>.Instance.UpdateReward());//倒计时为0刷新请求排名结算
                    isCanUpdateTime = false;
                }
                seasonAndTimeRemain.text = times;
            }
        }
    }
}
