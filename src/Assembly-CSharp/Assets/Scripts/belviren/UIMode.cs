/*
 * Runs the race-mode selection screen: a first panel of mode buttons (career, daily, underground,
 * regular) and a second panel with details for the chosen mode. Init caches child objects by path
 * once. Show resets the screen to no mode, draws career progress, subscribes updateUI to the UI
 * manager's update event, and then either walks the player through the mode guides or picks a mode
 * itself; Hide removes that subscription. HandleAction routes clicks by object name into
 * OnSelectRacingMode, which sets GameManager.raceMode and toggles panels, and into
 * RefreshRacingData, which fills the shared detail panel from DataManager. Underground races add a
 * ticket purchase and a server matching step behind a wait mask; other races start through
 * OnStartGame.
 */
using UnityEngine;
using DoodleServices;

namespace belviren
{
    /// <summary>
    /// UIBase&lt;UIMode&gt; supplies uiPanel, Show, Hide and the active flag used here. Init must
    /// run before any other member, because every cached object field is filled there.
    /// </summary>
    public class UIMode : UIBase<UIMode>
    {
        GameObject modepanel;
        // 地下模式上面部分
        GameObject underground_toppanel;
        GameObject mode_assistant_pmode351;
        GameObject mode_assistant_pmode356;

        GameObject cashText;
        GameObject goldText;

        GameObject cashText_p;
        GameObject goldText_p;
        /// <summary>
        /// Detail panels under mode2panel. Indices 0-3 follow the career, daily, underground,
        /// regular order that OnSelectRacingMode uses. Index 4 is the panel shared by all modes; it
        /// holds the prize, difficulty, distance, ticket and race sections.
        /// </summary>
        GameObject[] m_mode_pmode = new GameObject[5];

        GameObject mode_assistantpanel_1;
        GameObject mode_assistantpanel_2;
        GameObject mode_assistantpanel_3;

        /// <summary>
        /// Title label in the shared panel; set to "Class X" for career and to "Race" for the other
        /// modes.
        /// </summary>
        GameObject _titleRace;//race
        GameObject _modeCareerProcess;
        /// <summary>
        /// Chosen regular difficulty. It is set by the easy/normal/hard buttons, RefreshModeGuid
        /// and AutoSelectMode. RefreshRacingData and RefreshRegularProcessData read it to pick the
        /// data row and the lit progress marks.
        /// </summary>
        public RacingDifficulty racingDiff;

        /// <summary>
        /// Sprite whose name is set to the current career entry's character ID.
        /// </summary>
        private UISprite careerPic;
        /// <summary>
        /// Label in the shared race section that reads "Need High Level Car" when the car's class
        /// is too low for the career race. RefreshRacingData hides it at the start of every call.
        /// </summary>
        private UILabel carLevelNeed;
        /// <summary>
        /// Highlight objects on the four mode buttons, in the same index order as m_mode_pmode 0-3.
        /// Only the selected mode's highlight stays active.
        /// </summary>
        GameObject[] _modeSelectTag = new GameObject[4];
        /// <summary>
        /// Five progress marks for regular mode. The first N are lit, where N is the stored player
        /// value for the chosen difficulty (m_Player_easy, m_Player_normal or m_Player_hard).
        /// </summary>
        GameObject[] _regularProcess = new GameObject[5];

        /// <summary>
        /// Tint for the current step's sprite in the career progress row; earlier steps are reset
        /// to white.
        /// </summary>
        Color careerActiveColor = new Color(1, 0.6117647f, 0.1882353f, 1);
        /// <summary>
        /// Ten career progress sprites, one per step, filled from children named "01" to "10".
        /// </summary>
        UISprite[] careerProcess = new UISprite[10];

        /// <summary>
        /// Wait overlay shown while connecting to the match server. MatcherPlayerSuccess,
        /// ConnectNetError and Show hide it.
        /// </summary>
        GameObject mask;
        /// <summary>
        /// Network-needed notice in the shared panel. ConnectNetError shows it, and every mode
        /// selection hides it again.
        /// </summary>
        GameObject needNetTip;

        /// <summary>
        /// Group holding the video-ad reward buttons, the reward icon ("Cash") and the amount label
        /// ("nob").
        /// </summary>
        GameObject videoAds;

        public UIMode()
        {
        }

        /// <summary>
        /// Every child is resolved by a fixed hierarchy path. If an object is renamed or moved in
        /// the scene, the chained .gameObject or GetComponent call fails here with a null
        /// reference. The panel ends fully inactive, and Show makes it visible.
        /// </summary>
        public override void Init(GameObject panel)
        {
            uiPanel = panel;
            
            needNetTip = uiPanel.transform.Find("mode2panel/mode2_mode_share/mode2_NEEDNETWORK").gameObject;
            mask = uiPanel.transform.Find("NetWaitMask").gameObject;

            // The three per-mode panels and the shared panel sit under mode2panel. The fixed
            // indices here must match the mode-to-index mapping in OnSelectRacingMode.
            m_mode_pmode[0] = uiPanel.transform.Find("mode2panel").transform.Find("mode2_career").gameObject;
            m_mode_pmode[1] = uiPanel.transform.Find("mode2panel").transform.Find("mode2_daily").gameObject;
            m_mode_pmode[2] = uiPanel.transform.Find("mode2panel").transform.Find("mode2_underground").gameObject;
            // The underground description comes from GameContext.txt_underground and is written
            // once here, not on each Show.
            uiPanel.transform.Find("mode2panel/mode2_underground/mode2_neirong").GetComponent<UILabel>().text = Singleton<GameContext>.Instance.txt_underground;
            m_mode_pmode[3] = uiPanel.transform.Find("mode2panel").transform.Find("mode2_regular").gameObject;
            m_mode_pmode[4] = uiPanel.transform.Find("mode2panel").transform.Find("mode2_mode_share").gameObject;

            carLevelNeed = m_mode_pmode[4].transform.Find("mode2_race_share/Need").GetComponent<UILabel>();

            // Button highlights, in the same career, daily, underground, regular order as
            // m_mode_pmode.
            _modeSelectTag[0] = uiPanel.transform.Find("mode1panel/mode1_mode1_career/mode1_career_pitchon").gameObject;
            _modeSelectTag[1] = uiPanel.transform.Find("mode1panel/mode1_mode1_daily/mode1_daily_pitchon").gameObject;
            _modeSelectTag[2] = uiPanel.transform.Find("mode1panel/mode1_mode1_underground/mode1_underground_pitchon").gameObject;
            _modeSelectTag[3] = uiPanel.transform.Find("mode1panel/mode1_mode1_ragular/mode1_ragular_pitchon").gameObject;

            _titleRace = uiPanel.transform.Find("mode2panel/mode2_mode_share/mode2_title_race").gameObject;//点击race中间的title

            // i runs from 1 to 10 and single digits get a zero pad: i = 3 finds child "03", i = 10
            // finds "10". Each result is stored at index i - 1.
            for (int i = 1; i <= careerProcess.Length; i++)
            {
                if (i <= 9)
                {
                    careerProcess[i - 1] = uiPanel.transform.Find("mode1panel/mode1_mode1_career/Process/0" + i.ToString()).GetComponent<UISprite>();
                }
                else
                {
                    careerProcess[i - 1] = uiPanel.transform.Find("mode1panel/mode1_mode1_career/Process/" + i.ToString()).GetComponent<UISprite>();
                }
            }

            // The five regular progress marks are numbered from 1 in the scene but stored from
            // index 0.
            _regularProcess[0] = uiPanel.transform.Find("mode2panel/mode2_regular/mode2_regular_progressbar/mode2_progressbar1").gameObject;
            _regularProcess[1] = uiPanel.transform.Find("mode2panel/mode2_regular/mode2_regular_progressbar/mode2_progressbar2").gameObject;
            _regularProcess[2] = uiPanel.transform.Find("mode2panel/mode2_regular/mode2_regular_progressbar/mode2_progressbar3").gameObject;
            _regularProcess[3] = uiPanel.transform.Find("mode2panel/mode2_regular/mode2_regular_progressbar/mode2_progressbar4").gameObject;
            _regularProcess[4] = uiPanel.transform.Find("mode2panel/mode2_regular/mode2_regular_progressbar/mode2_progressbar5").gameObject;

            //mode2Race表格
            careerPic = uiPanel.transform.Find("mode2panel/mode2_career/mode2_vehiclePhotos").GetComponent<UISprite>();
            
            videoAds = uiPanel.transform.Find("mode1panel/VideoAD").gameObject;

            uiPanel.SetActiveRecursively(false);
        }

        /// <summary>
        /// Called when an ad becomes ready. It does nothing while the panel is hidden; in that case
        /// Show re-reads readiness through InitVideoState.
        /// </summary>
        public void VideoAdsReady()
        {
            if (!uiPanel.active)
                return;

            // Both ad button children follow the helper's isReady flag.
            videoAds.transform.Find("VideoAdsModeF").gameObject.active = SingletonObject<UnityAdsHelper>.Instance.isReady;
            videoAds.transform.Find("VideoF").gameObject.active = SingletonObject<UnityAdsHelper>.Instance.isReady;
        }

        /// <summary>
        /// Error counterpart of VideoAdsReady: it hides both ad button children, again only while
        /// the panel is active.
        /// </summary>
        public void VideoAdsError()
        {
            if (!uiPanel.active)
                return;

            videoAds.transform.Find("VideoAdsModeF").gameObject.active = false;
            videoAds.transform.Find("VideoF").gameObject.active = false;
        }


        /// <summary>
        /// When AndroidManager.IsHigherThan23 returns false, the whole video group is switched off
        /// and nothing else runs. Otherwise the reward icon is refreshed, and the buttons are
        /// hidden if no ad is ready. This method only hides the buttons; VideoAdsReady is what
        /// turns them on.
        /// </summary>
        private void InitVideoState()
        {
            if (!AndroidManager.Instance.IsHigherThan23())
            {
                videoAds.SetActiveRecursively(false);
                return;
            }

            RefreshVideoAdsState();

            if (!SingletonObject<UnityAdsHelper>.Instance.isReady)
            {
                videoAds.transform.Find("VideoAdsModeF").gameObject.active = false;
                videoAds.transform.Find("VideoF").gameObject.active = false;
            }
        }

        /// <summary>
        /// Chooses which reward the button advertises from LocalDataManager.FreeGold. Below 3 it
        /// shows the gold icon and "+1"; at 3 or more it shows the cash icon and "+200". For
        /// example, FreeGold 2 gives "+1" gold and FreeGold 3 gives "+200" cash. Does nothing while
        /// the panel is inactive.
        /// </summary>
        public void RefreshVideoAdsState()
        {
            if (!uiPanel.active)
                return;

            if (SingletonObject<LocalDataManager>.Instance.FreeGold < 3)
            {
                videoAds.transform.Find("Cash").GetComponent<UISprite>().spriteName = "icon_gold";
                videoAds.transform.Find("nob").GetComponent<UILabel>().text = "+" + 1;
            }
            else
            {
                videoAds.transform.Find("Cash").GetComponent<UISprite>().spriteName = "icon_cash";
                videoAds.transform.Find("nob").GetComponent<UILabel>().text = "+" + 200;
            }
        }

        /// <summary>
        /// The reward choice can change after an ad finishes, so the icon and amount are read
        /// again.
        /// </summary>
        public void VideoAdsPlayFinish()
        {
            RefreshVideoAdsState();
        }

        #region 界面初始化

        /// <summary>
        /// Takes a step from 1 to 10 and turns it into a 0-based index. Example: step 3 gives index
        /// 2, so sprites 0 and 1 turn white, sprite 2 gets careerActiveColor, and sprites 3 to 9
        /// are hidden. Step 10 lights all ten with the last one tinted; step 0 or less hides them
        /// all.
        /// </summary>
        private void SetCareerProcess(int index)
        {
            index--;
            for (int i = 0; i < careerProcess.Length; i++)
            {
                if (i <= index)
                {
                    careerProcess[i].gameObject.active = true;
                    if (i == index)
                        careerProcess[i].color = careerActiveColor;
                    else
                        careerProcess[i].color = Color.white;
                }
                else
                    careerProcess[i].gameObject.active = false;
            }
        }
        #endregion

        #region UIManager.Update
        /// <summary>
        /// Runs on each UIManager k_onUiUpdate call while subscribed, which is between Show and
        /// Hide. Only the daily countdown needs this, and only until OnStartGame clears isCaUpdate.
        /// </summary>
        public void updateUI()
        {
            if (SingletonObject<GameManager>.Instance.raceMode == RacingMode.Daily && isCaUpdate)
            {
                RefreshDailyCdTime();
            }
        }
        #endregion

        #region 事件响应
        /// <summary>
        /// Dispatches on the clicked object's name, so each case string must match a scene object
        /// name exactly. Any other name falls to default and is ignored.
        /// </summary>
        public override void HandleAction(NGUIClick uiEvent)
        {
            switch (uiEvent.gameObject.name)
            {
                // Plays the gold-or-cash reward ad only when UnityAdsHelper.IsUnityAdsReady
                // reports ready; otherwise the click does nothing.
                case "VideoAdsModeF":
                    if (UnityAdsHelper.IsUnityAdsReady())
                        SingletonObject<UnityAdsHelper>.Instance.ShowUnityAds(UnityAdsHelper.Type_GoldOrCashMode);
                    break;

                // A tap on the ad button while no ad is ready shows the helper's notice text
                // instead.
                case "VideoAdsUnFMode":
                    if (!SingletonObject<UnityAdsHelper>.Instance.isReady)
                        UnityAdsHelper.ShowUnityAdsText();
                    break;

                // Picking the mode that is already current returns before the tween replays or any
                // data refreshes. The daily, underground and regular buttons below work the same
                // way.
                case "mode1_mode1_career02":
                    if (SingletonObject<GameManager>.Instance.raceMode == RacingMode.Career)
                        return;
                    GameDefine.RePlayTweenAnim(uiEvent.gameObject);
                    // Selection comes first (it sets raceMode and toggles panels), and then the
                    // shared panel is filled for the same mode.
                    OnSelectRacingMode(RacingMode.Career);
                    RefreshRacingData(RacingMode.Career);
                    break;

                case "mode1_mode1_daily_02":
                    if (SingletonObject<GameManager>.Instance.raceMode == RacingMode.Daily)
                        return;
                    GameDefine.RePlayTweenAnim(uiEvent.gameObject);
                    OnSelectRacingMode(RacingMode.Daily);
                    RefreshRacingData(RacingMode.Daily);
                    break;

                case "mode1_mode1_underground06":
                    if (SingletonObject<GameManager>.Instance.raceMode == RacingMode.Underground)
                        return;
                    GameDefine.RePlayTweenAnim(uiEvent.gameObject);

                    OnSelectRacingMode(RacingMode.Underground);
                    RefreshRacingData(RacingMode.Underground);
                    break;

                case "mode1_mode1_ragular06":
                    if (SingletonObject<GameManager>.Instance.raceMode == RacingMode.Regular)
                        return;
                    GameDefine.RePlayTweenAnim(uiEvent.gameObject);
                    OnSelectRacingMode(RacingMode.Regular);
                    RefreshRacingData(RacingMode.Regular);
                    break;

                // Underground ticket purchase. First comes a damage check: above 90, a warning
                // shows and the purchase stops. Otherwise the price comes from the underground
                // table row keyed by the current vehicle's level string.
                case "mode2_mode2_ticket":
                    if (DataManager.Instance.dataCarInfo.carInfoNow.m_Damage > 90f)
                    {
                        Singleton<UIPrompt>.Instance.ShowDamageWarning(DataManager.Instance.dataCarInfo.carInfoNow.m_Damage, DataManager.Instance.dataVehicle.VehicleNow.m_Vehicle_name);
                        return;
                    }
                    int ticket = DataManager.Instance.dataModeUnderground.m_ModeUndergroundAll[DataManager.Instance.dataVehicle.VehicleNow.m_Vehicle_level].m_Ticket_Cash;
                    // RefreshRacingData sets "IsFirstUnderground" to 1 the first time the ticket
                    // section appears. The next ticket bought then costs 0, and the flag drops to
                    // 0 so later tickets cost the table price.
                    if (PlayerPrefs.GetInt("IsFirstUnderground") == 1)
                    {
                        PlayerPrefs.SetInt("IsFirstUnderground", 0);
                        ticket = 0;
                    }

                    // If costCash returns true, the cash was taken. The ticket flag becomes 1, so
                    // RefreshRacingData will show the race section instead of the ticket section,
                    // and the underground page opens.
                    if (DataManager.Instance.dataPlayerInfo.costCash(ticket) == true)
                    {
                        DataManager.Instance.dataPlayerInfo.m_Player_underTicket = 1;
                        DataManager.Instance.dataPlayerInfo.refreshUndergroundTicket();
                        SingletonObject<UIManager>.Instance.OpenPage(UIPage.UnderGroundPage);

                        //体验报告
                        Singleton<FlurryLogger>.Instance.Cash_Consume("UndergroundTicket", ticket);
                        Singleton<FlurryLogger>.Instance.Underground_Ticket(DataManager.Instance.dataModeCareer.m_ModeCareerNow.m_Mode_ID, DataManager.Instance.dataVehicle.VehicleNow.m_Vehicle_ID);

                    }
                    else
                    {
                        // When the player lacks the cash, the cash shop opens and the ticket is
                        // recorded as the pending purchase reason.
                        Singleton<UIShop>.Instance.Show((int)ShopUIType.Cash);
                        DataManager.Instance.SetCashPurchaseStateInWait(PurchaseCashReason.UndergroundTicket);
                    }

                    break;

                // Non-daily races are blocked while the selected car has a positive repair time
                // (m_Damage_time). Underground opens its page directly, because its race section
                // only appears once a ticket is held. Other modes go through OnStartGame, which
                // runs its own damage check.
                case "mode2_mode2_race":
                    if (SingletonObject<GameManager>.Instance.raceMode != RacingMode.Daily && DataManager.Instance.dataCarInfo.getOneCar(DataManager.Instance.dataPlayerInfo.m_Car_ID_Select).m_Damage_time > 0)
                    {
                        Singleton<UIPrompt>.Instance.ShowMaintainTip();
                        return;
                    }
                    if (SingletonObject<GameManager>.Instance.raceMode == RacingMode.Underground)
                    {
                        SingletonObject<UIManager>.Instance.OpenPage(UIPage.UnderGroundPage);
                    }
                    else
                    {
                        OnStartGame();
                    }
                    break;
                #region regular
                // The difficulty buttons keep racingDiff and GameManager.m_regularDegree in step
                // (Easy 1, Normal 2, Hard 3) before redrawing the regular data.
                case "mode2_easy_button":
                    racingDiff = RacingDifficulty.Easy;
                    //几级难度
                    SingletonObject<GameManager>.Instance.m_regularDegree = 1;
                    RefreshRacingData(RacingMode.Regular);
                    break;

                case "mode2_normal_button":
                    racingDiff = RacingDifficulty.Normal;
                    SingletonObject<GameManager>.Instance.m_regularDegree = 2;
                    RefreshRacingData(RacingMode.Regular);
                    break;

                case "mode2_hard_button":
                    SingletonObject<GameManager>.Instance.m_regularDegree = 3;
                    racingDiff = RacingDifficulty.Hard;
                    RefreshRacingData(RacingMode.Regular);
                    break;
                #endregion 

                case "mode1_mode1_repairman01":
                    SingletonObject<UIManager>.Instance.ShowAssistantPanel();
                    break;

                default:
                    break;
            }
        }
        #endregion

        #region 选择模式切换事件

        /// <summary>
        /// Shows the wait mask before asking ServerManager to connect. The mask stays up until
        /// MatcherPlayerSuccess or ConnectNetError hides it.
        /// </summary>
        public void OnMatchPlayersAndConnectStateTest()
        {
            mask.SetActiveRecursively(true);
            SingletonObject<ServerManager>.Instance.ConnectToMatchPlayer();
        }

        public void MatcherPlayerSuccess()
        {
            mask.SetActiveRecursively(false);
        }

        /// <summary>
        /// Stores the mode in GameManager.raceMode, which HandleAction, updateUI and OnStartGame
        /// read later. It then reveals the detail panel and the shared panel and hides the network
        /// notice. Each object is switched only when its state differs from the wanted one.
        /// </summary>
        private void OnSelectRacingMode(RacingMode mode)
        {
            SingletonObject<GameManager>.Instance.raceMode = mode;

            if (uiPanel.transform.Find("mode2panel").active != true)
                uiPanel.transform.Find("mode2panel").active = true;
            GameDefine.RePlayTweenAnim(uiPanel.transform.Find("mode2panel").gameObject);
            if (m_mode_pmode[4].active != true)
                m_mode_pmode[4].SetActiveRecursively(true);
            if (needNetTip.active)
                needNetTip.active = false;

            // Career, Daily, Underground and Regular map to 0-3. Any other mode keeps -1, so the
            // loop below hides all four panels and highlights.
            int m_mode_index = -1;
            switch (mode)
            {
                case RacingMode.Career:
                    m_mode_index = 0;
                    //体验报告
                    Singleton<FlurryLogger>.Instance.Mode_Pressed("Career");
                    break;
                case RacingMode.Daily:
                    m_mode_index = 1;
                    //体验报告
                    Singleton<FlurryLogger>.Instance.Mode_Pressed("Daily");
                    break;
                case RacingMode.Underground:
                    m_mode_index = 2;
                    //体验报告
                    Singleton<FlurryLogger>.Instance.Mode_Pressed("Underground");
                    // Underground also starts server matching, which puts up the wait mask.
                    OnMatchPlayersAndConnectStateTest();
                    break;
                case RacingMode.Regular:
                    m_mode_index = 3;
                    //体验报告
                    Singleton<FlurryLogger>.Instance.Mode_Pressed("Regular");
                    break;
            }

            // Only the panel and highlight at m_mode_index stay on; the other three pairs are
            // switched off.
            for (int i = 0; i < 4; i++)
            {
                if (i != m_mode_index)
                {
                    if (m_mode_pmode[i].active)
                        m_mode_pmode[i].SetActiveRecursively(false);
                    if (_modeSelectTag[i].active)
                        _modeSelectTag[i].SetActiveRecursively(false);
                }
                else
                {
                    if (m_mode_pmode[i].active != true)
                        m_mode_pmode[i].SetActiveRecursively(true);
                    if (_modeSelectTag[i].active != true)
                        _modeSelectTag[i].SetActiveRecursively(true);
                }
            }
        }

        /// <summary>
        /// Fills the shared panel for a mode in this order: ticket or race section, mode-specific
        /// labels, difficulty icon, distance display. raceLength starts at 400 and carTime at 0;
        /// each mode may overwrite them, and the later steps depend on both values.
        /// </summary>
        private void RefreshRacingData(RacingMode mode)
        {
            if (mode == RacingMode.Underground)
            {
                // Without a ticket (m_Player_underTicket 0), only the ticket section shows, with
                // its background hidden. With a ticket, only the race section shows.
                if (DataManager.Instance.dataPlayerInfo.m_Player_underTicket == 0)
                {
                    m_mode_pmode[4].transform.Find("mode2_ticket_share").gameObject.SetActiveRecursively(true);
                    m_mode_pmode[4].transform.Find("mode2_ticket_share/BG").gameObject.SetActiveRecursively(false);
                    m_mode_pmode[4].transform.Find("mode2_race_share").gameObject.SetActiveRecursively(false);

                    // On the first visit the key is created with value 1 and the label reads
                    // "Free". Value 0 shows the table price for the vehicle's level. If the key
                    // already holds 1, the label is not rewritten.
                    if (!PlayerPrefs.HasKey("IsFirstUnderground"))
                    {
                        PlayerPrefs.SetInt("IsFirstUnderground", 1);
                        m_mode_pmode[4].transform.Find("mode2_ticket_share/mode2_ticketnumber").GetComponent<UILabel>().text = "Free";
                    }
                    else if (PlayerPrefs.GetInt("IsFirstUnderground") == 0)
                    {
                        m_mode_pmode[4].transform.Find("mode2_ticket_share/mode2_ticketnumber").GetComponent<UILabel>().text = DataManager.Instance.dataModeUnderground.m_ModeUndergroundAll[DataManager.Instance.dataVehicle.VehicleNow.m_Vehicle_level].m_Ticket_Cash.ToString();
                    }
                }
                else
                {
                    m_mode_pmode[4].transform.Find("mode2_ticket_share").gameObject.SetActiveRecursively(false);
                    m_mode_pmode[4].transform.Find("mode2_race_share").gameObject.SetActiveRecursively(true);
                }
            }
            else
            {
                m_mode_pmode[4].transform.Find("mode2_ticket_share").gameObject.SetActiveRecursively(false);
                m_mode_pmode[4].transform.Find("mode2_race_share").gameObject.SetActiveRecursively(true);
            }

            // Default distance, kept by any mode branch that doesn't set its own.
            int raceLength = 400;
            //200+（（m_Time-15.95）*（m_Time-15.95）*22);
            int carEnh = DataManager.Instance.dataVehicle.GetVehicleScoreByLevelUpdate(DataManager.Instance.dataPlayerInfo.m_Car_ID);
            // The need notice is cleared on every call; only the career branch can turn it back
            // on.
            carLevelNeed.gameObject.active = false;
            float carTime = 0;
            switch (mode)
            {
                case RacingMode.Career:
                    DataModeCareerOne modeCareerItem = DataManager.Instance.dataModeCareer.m_ModeCareerNow;
                    raceLength = modeCareerItem.m_Mode_length;
                    careerPic.spriteName = modeCareerItem.m_Character_ID;
                    carTime = modeCareerItem.m_Time;
                    m_mode_pmode[4].transform.Find("mode2_prize_share/mode2_prize_number").GetComponent<UILabel>().text = modeCareerItem.m_Prize.ToString();
                    m_mode_pmode[4].transform.Find("mode2_prize_share/mode2_prize_text").GetComponent<UILabel>().text = "Prize:";
                    m_mode_pmode[4].transform.Find("mode2_prize_share/mode2_prize_cash").gameObject.active = true;
                    m_mode_pmode[4].transform.Find("mode2_prize_share/mode2_prize_gold").gameObject.active = false;
                    _titleRace.GetComponent<UILabel>().text = "Class " + modeCareerItem.m_Mode_level;
                    // The step within a class is the ID mod 10, with 0 read as 10. Example: ID 23
                    // gives step 3 and "3/10"; ID 30 gives step 10 and "10/10".
                    int careerStep = modeCareerItem.m_Mode_ID % 10;
                    if (careerStep == 0)
                        careerStep = 10;
                    SetCareerProcess(careerStep);
                    m_mode_pmode[0].transform.Find("mode2_vehicleName").GetComponent<UILabel>().text = DataManager.Instance.dataCharacter.characterDic[modeCareerItem.m_Character_ID].m_Name;
                    m_mode_pmode[0].transform.Find("mode2_ProcessNum").GetComponent<UILabel>().text = careerStep + "/10";

                    bool isDisable = false;

                    string carClass = DataManager.Instance.dataVehicle.VehicleNow.m_Vehicle_level;
                    string classNeeded = modeCareerItem.m_Mode_level;

                    // The class check compares first characters as chars, so a later letter counts
                    // as a lower class. A needed "B" with a "C" car gives 'C' > 'B' and disables
                    // the race, while an "A" or "B" car passes. "S" and "L" cars pass any D to A
                    // race. An S race accepts only S or L cars, and an L race only L. A needed
                    // class outside these six leaves isDisable false.
                    switch (classNeeded)
                    {
                        case "D":
                        case "C":
                        case "B":
                        case "A":
                            if (carClass[0] > classNeeded[0] && carClass != "L" && carClass != "S")
                                isDisable = true;
                            break;

                        case "S":
                            if (carClass != "L" && carClass != "S")
                                isDisable = true;
                            break;
                        case "L":
                            if (carClass != "L")
                                isDisable = true;
                            break;

                    }
                    // When the race is disabled, the race button, its icon and its text are hidden
                    // and the notice shows. The one-time offer prompt appears only if the entry's
                    // m_OneTimeOfferShowed is 0.
                    if (isDisable)
                    {
                        m_mode_pmode[4].transform.Find("mode2_race_share/mode2_mode2_race").gameObject.active = false;
                        m_mode_pmode[4].transform.Find("mode2_race_share/mode2_raceicon_share").gameObject.active = false;
                        carLevelNeed.gameObject.active = true;
                        carLevelNeed.text = "Need High Level Car";
                        m_mode_pmode[4].transform.Find("mode2_race_share/mode2_race_share_N").gameObject.active = false;
                        if (modeCareerItem.m_OneTimeOfferShowed == 0)
                            Singleton<UIPrompt>.Instance.ShowPromptOneTimeOfferTip();
                    }
                    else
                    {
                        m_mode_pmode[4].transform.Find("mode2_race_share/mode2_race_share_N").GetComponent<UILabel>().text = "Race";
                    }
                    break;

                case RacingMode.Daily:
                    DataModeDailyRewardOne modeDailyRewardNow = DataManager.Instance.dataModeDailyReward.m_ModeDailyRewardNow;
                    raceLength = DataManager.Instance.dataModeDaily.m_ModeDailyNow.m_Mode_Length;
                    // Reward type "Cash" shows the cash icon and "Prize:"; any other type string
                    // shows the gold icon and "Gold:". The amount is m_Count in both cases.
                    if (modeDailyRewardNow.m_Reward_type == "Cash")
                    {
                        m_mode_pmode[4].transform.Find("mode2_prize_share/mode2_prize_number").GetComponent<UILabel>().text = DataManager.Instance.dataModeDailyReward.m_ModeDailyRewardNow.m_Count.ToString();
                        m_mode_pmode[4].transform.Find("mode2_prize_share/mode2_prize_text").GetComponent<UILabel>().text = "Prize:";
                        m_mode_pmode[4].transform.Find("mode2_prize_share/mode2_prize_cash").gameObject.active = true;
                        m_mode_pmode[4].transform.Find("mode2_prize_share/mode2_prize_gold").gameObject.active = false;
                    }
                    else
                    {
                        m_mode_pmode[4].transform.Find("mode2_prize_share/mode2_prize_number").GetComponent<UILabel>().text = DataManager.Instance.dataModeDailyReward.m_ModeDailyRewardNow.m_Count.ToString();
                        m_mode_pmode[4].transform.Find("mode2_prize_share/mode2_prize_text").GetComponent<UILabel>().text = "Gold:";
                        m_mode_pmode[4].transform.Find("mode2_prize_share/mode2_prize_cash").gameObject.active = false;
                        m_mode_pmode[4].transform.Find("mode2_prize_share/mode2_prize_gold").gameObject.active = true;
                    }
                    _titleRace.GetComponent<UILabel>().text = "Race";
                    m_mode_pmode[1].transform.Find("mode2_carPhotos").GetComponent<UISprite>().spriteName = DataManager.Instance.dataModeDaily.m_ModeDailyNow.m_Vehicle_ID;
                    break;

                case RacingMode.Underground:
                    // The underground prize is the sum of getCash for positions 0 to 5 at the
                    // current vehicle's level. The distance stays at 400.
                    raceLength = 400;
                    int cash = 0;
                    for (int i = 0; i < 6; i++)
                        cash += DataManager.Instance.dataModeUnderground.getCash(DataManager.Instance.dataVehicle.VehicleNow.m_Vehicle_level, i);
                    m_mode_pmode[4].transform.Find("mode2_prize_share/mode2_prize_number").GetComponent<UILabel>().text = cash.ToString();
                    m_mode_pmode[4].transform.Find("mode2_prize_share/mode2_prize_text").GetComponent<UILabel>().text = "Prize:";
                    m_mode_pmode[4].transform.Find("mode2_prize_share/mode2_prize_cash").gameObject.active = true;
                    m_mode_pmode[4].transform.Find("mode2_prize_share/mode2_prize_gold").gameObject.active = false;
                    _titleRace.GetComponent<UILabel>().text = "Race";
                    break;

                case RacingMode.Regular:
                    _titleRace.GetComponent<UILabel>().text = "Race";
                    m_mode_pmode[4].transform.Find("mode2_prize_share/mode2_prize_text").GetComponent<UILabel>().text = "Prize:";
                    m_mode_pmode[4].transform.Find("mode2_prize_share/mode2_prize_cash").gameObject.active = true;
                    m_mode_pmode[4].transform.Find("mode2_prize_share/mode2_prize_gold").gameObject.active = false;
                    // These are three separate checks. A racingDiff other than Easy, Normal or
                    // Hard leaves carTime at 0, raceLength at 400, and the prize number unchanged.
                    // Each branch lights exactly one of the three difficulty highlights.
                    if (racingDiff == RacingDifficulty.Easy)
                    {
                        carTime = DataManager.Instance.dataModeRegular.m_ModeRegularEasy.m_Time_Easy;
                        m_mode_pmode[4].transform.Find("mode2_prize_share/mode2_prize_number").GetComponent<UILabel>().text = DataManager.Instance.dataModeRegular.m_ModeRegularEasy.m_Prize_Easy.ToString();

                        m_mode_pmode[3].transform.Find("mode2_regularENH/mode2_regular_easy/mode2_easy_pitchon").active = true;
                        m_mode_pmode[3].transform.Find("mode2_regularENH/mode2_regular_normal/mode2_normal_pitchon").active = false;
                        m_mode_pmode[3].transform.Find("mode2_regularENH/mode2_regular_hard/mode2_hard_pitchon").active = false;
                        raceLength = DataManager.Instance.dataModeRegular.m_ModeRegularEasy.m_Mode_length;
                    }
                    if (racingDiff == RacingDifficulty.Normal)
                    {
                        carTime = DataManager.Instance.dataModeRegular.m_ModeRegularNormal.m_Time_normal;
                        m_mode_pmode[4].transform.Find("mode2_prize_share").Find("mode2_prize_number").GetComponent<UILabel>().text = DataManager.Instance.dataModeRegular.m_ModeRegularNormal.m_Prize_Normal.ToString();

                        m_mode_pmode[3].transform.Find("mode2_regularENH/mode2_regular_easy/mode2_easy_pitchon").active = false;
                        m_mode_pmode[3].transform.Find("mode2_regularENH/mode2_regular_normal/mode2_normal_pitchon").active = true;
                        m_mode_pmode[3].transform.Find("mode2_regularENH/mode2_regular_hard/mode2_hard_pitchon").active = false;
                        raceLength = DataManager.Instance.dataModeRegular.m_ModeRegularNormal.m_Mode_length;
                    }
                    if (racingDiff == RacingDifficulty.Hard)
                    {
                        carTime = DataManager.Instance.dataModeRegular.m_ModeRegularHard.m_Time_Hard;
                        m_mode_pmode[4].transform.Find("mode2_prize_share").Find("mode2_prize_number").GetComponent<UILabel>().text = DataManager.Instance.dataModeRegular.m_ModeRegularHard.m_Prize_Hard.ToString();

                        m_mode_pmode[3].transform.Find("mode2_regularENH/mode2_regular_easy/mode2_easy_pitchon").active = false;
                        m_mode_pmode[3].transform.Find("mode2_regularENH/mode2_regular_normal/mode2_normal_pitchon").active = false;
                        m_mode_pmode[3].transform.Find("mode2_regularENH/mode2_regular_hard/mode2_hard_pitchon").active = true;
                        raceLength = DataManager.Instance.dataModeRegular.m_ModeRegularHard.m_Mode_length;
                    }
                    // The progress marks depend only on racingDiff, so they are redrawn after it
                    // is applied.
                    RefreshRegularProcessData();
                    break;
            }
            // Required score is 22 × (carTime − 15.95)² + 200 below 15.95, and a flat 177.2
            // otherwise. Example: carTime 13.95 gives 22 × 4 + 200 = 288, and a carEnh of 300
            // gives a ratio of about 1.04. Daily and Underground leave carTime at 0, which gives
            // about 5796.9, but their icon is overridden below anyway.
            float requiredScore = 0;
            if (carTime < 15.95f)
            {
                requiredScore = 22 * Mathf.Pow((carTime - 15.95f), 2) + 200;
            }
            if (carTime >= 15.95f)
            {
                requiredScore = 177.2f;
            }
            float score = (float)carEnh / requiredScore;

            // A ratio above 1.2 shows the easy icon, above 0.98 up to 1.2 the normal icon, and
            // 0.98 or less the hard icon. With the 1.04 from the example above, the normal icon
            // shows.
            if (score > 1.2f)
            {
                m_mode_pmode[4].transform.Find("mode2_ENH_share/mode2_easy_share").gameObject.SetActiveRecursively(true);
                m_mode_pmode[4].transform.Find("mode2_ENH_share/mode2_normal_share").gameObject.SetActiveRecursively(false);
                m_mode_pmode[4].transform.Find("mode2_ENH_share/mode2_hard_share").gameObject.SetActiveRecursively(false);
            }
            else if (score <= 1.2f && score > 0.98f)
            {
                m_mode_pmode[4].transform.Find("mode2_ENH_share/mode2_easy_share").gameObject.SetActiveRecursively(false);
                m_mode_pmode[4].transform.Find("mode2_ENH_share/mode2_normal_share").gameObject.SetActiveRecursively(true);
                m_mode_pmode[4].transform.Find("mode2_ENH_share/mode2_hard_share").gameObject.SetActiveRecursively(false);
            }
            else
            {
                m_mode_pmode[4].transform.Find("mode2_ENH_share/mode2_easy_share").gameObject.SetActiveRecursively(false);
                m_mode_pmode[4].transform.Find("mode2_ENH_share/mode2_normal_share").gameObject.SetActiveRecursively(false);
                m_mode_pmode[4].transform.Find("mode2_ENH_share/mode2_hard_share").gameObject.SetActiveRecursively(true);
            }

            // Underground always shows the normal icon, whatever the ratio. Daily gets the same
            // override at the end of the method.
            if (mode == RacingMode.Underground)
            {
                m_mode_pmode[4].transform.Find("mode2_ENH_share/mode2_easy_share").gameObject.SetActiveRecursively(false);
                m_mode_pmode[4].transform.Find("mode2_ENH_share/mode2_normal_share").gameObject.SetActiveRecursively(true);
                m_mode_pmode[4].transform.Find("mode2_ENH_share/mode2_hard_share").gameObject.SetActiveRecursively(false);
            }

            // A length of exactly 400 shows the quarter marker. Any other length shows the half
            // marker and the second distance bar.
            if (raceLength == 400)
            {
                m_mode_pmode[4].transform.Find("mode2_distance").Find("mode2_ahalf").gameObject.SetActiveRecursively(false);
                m_mode_pmode[4].transform.Find("mode2_distance").Find("mode2_quarter").gameObject.SetActiveRecursively(true);
                m_mode_pmode[4].transform.Find("mode2_distance").Find("mode2_distance_progressbar2").gameObject.SetActiveRecursively(false);
            }
            else
            {
                m_mode_pmode[4].transform.Find("mode2_distance").Find("mode2_ahalf").gameObject.SetActiveRecursively(true);
                m_mode_pmode[4].transform.Find("mode2_distance").Find("mode2_quarter").gameObject.SetActiveRecursively(false);
                m_mode_pmode[4].transform.Find("mode2_distance").Find("mode2_distance_progressbar2").gameObject.SetActiveRecursively(true);
            }

            if (mode == RacingMode.Daily)
            {
                m_mode_pmode[4].transform.Find("mode2_ENH_share").Find("mode2_easy_share").gameObject.SetActiveRecursively(false);
                m_mode_pmode[4].transform.Find("mode2_ENH_share").Find("mode2_normal_share").gameObject.SetActiveRecursively(true);
                m_mode_pmode[4].transform.Find("mode2_ENH_share").Find("mode2_hard_share").gameObject.SetActiveRecursively(false);
            }
        }

        /// <summary>
        /// Lights the first degree marks out of five: degree 3 lights marks 0 to 2, 0 lights none,
        /// and 5 or more lights all of them.
        /// </summary>
        private void RefreshRegularProcessData()
        {
            int degree = 0;
            if (racingDiff == RacingDifficulty.Easy)
            {
                degree = DataManager.Instance.dataPlayerInfo.m_Player_easy;
            }
            if (racingDiff == RacingDifficulty.Normal)
            {
                degree = DataManager.Instance.dataPlayerInfo.m_Player_normal;
            }
            if (racingDiff == RacingDifficulty.Hard)
            {
                degree = DataManager.Instance.dataPlayerInfo.m_Player_hard;
            }
            for (int i = 0; i < 5; i++)
            {
                if (i < degree)
                {
                    _regularProcess[i].active = true;
                }
                else
                {
                    _regularProcess[i].active = false;
                }
            }
        }
        #endregion

        #region 选择模式
        /// <summary>
        /// Hides the feature view and unsubscribes updateUI before the base hide, so the daily
        /// countdown stops once the screen is gone.
        /// </summary>
        public override void Hide()
        {
            DoodlePlatform.HideFeatureview();
            SingletonObject<UIManager>.Instance.k_onUiUpdate -= updateUI;
            base.Hide();
        }

        /// <summary>
        /// Order matters: base.Show runs first, then the video state, then a reset to raceMode None
        /// with the detail panel and all highlights off. Every Show should be paired with a Hide,
        /// because += would otherwise add updateUI a second time.
        /// </summary>
        public override void Show()
        {
            base.Show();

            InitVideoState();

            // Clears any wait mask left over from an earlier matching attempt.
            mask.SetActiveRecursively(false);
            DoodlePlatform.ShowFeatureviewRect(DoodlePlatform.LAND_BOTTOM);

            // With raceMode None, no mode button hits the early return in HandleAction, so the
            // first mode click is always handled.
            SingletonObject<GameManager>.Instance.raceMode = RacingMode.None;
            uiPanel.transform.Find("mode1panel").gameObject.active = true;
            uiPanel.transform.Find("mode2panel").gameObject.SetActiveRecursively(false);
            for (int i = 0; i < _modeSelectTag.Length; i++)
            {
                _modeSelectTag[i].SetActiveRecursively(false);
            }

            // Same step formula as in RefreshRacingData; for example, m_Mode_ID 17 gives step 7.
            int careerStep = DataManager.Instance.dataModeCareer.m_ModeCareerNow.m_Mode_ID % 10;
            if (careerStep == 0)
                careerStep = 10;

            SetCareerProcess(careerStep);

            SingletonObject<UIManager>.Instance.k_onUiUpdate += updateUI;
            // Lets updateUI run the daily countdown until OnStartGame clears this flag.
            isCaUpdate = true;

            SingletonObject<UIManager>.Instance.ShowTopBackBtn();
            // After the course, if IsFinishAssistGuid is not true and the car's damage is 50 or
            // more, the assistant and the repairman button appear. The method then returns before
            // any mode is selected. In all other cases the mode guide or the automatic choice
            // runs.
            if (DataManager.Instance.dataPlayerInfo.m_IsFinishCourse == true)
            {
                if (SingletonObject<LocalDataManager>.Instance.IsFinishAssistGuid != true)
                {
                    if (DataManager.Instance.dataCarInfo.carInfoNow.m_Damage >= 50)
                    {
                        Singleton<UICourse>.Instance.ShowAssistant();
                        uiPanel.transform.Find("mode1panel/mode1_mode1_repairman01").gameObject.SetActiveRecursively(true);
                        return;
                    }
                    else
                    {
                        uiPanel.transform.Find("mode1panel/mode1_mode1_repairman01").gameObject.SetActiveRecursively(false);
                    }
                }
                RefreshModeGuid();
            }
            else
            {
                // During the course, the regular, daily, underground and repairman buttons are
                // hidden and the career button is left as it is. At m_CourseIndex 14 the next
                // course step is shown.
                uiPanel.transform.Find("mode1panel/mode1_mode1_ragular").gameObject.SetActiveRecursively(false);
                uiPanel.transform.Find("mode1panel/mode1_mode1_daily").gameObject.SetActiveRecursively(false);
                uiPanel.transform.Find("mode1panel/mode1_mode1_underground").gameObject.SetActiveRecursively(false);
                uiPanel.transform.Find("mode1panel/mode1_mode1_repairman01").gameObject.SetActiveRecursively(false);
                if (DataManager.Instance.dataPlayerInfo.m_CourseIndex == 14)
                {
                    Singleton<UICourse>.Instance.ShowNextCourse();
                }
            }
        }

        /// <summary>
        /// Guide values below 3 count as in progress, and a mode's button shows only when its value
        /// is above 1. Guides run in the order regular, daily, underground: the first one below 3
        /// is set to 2 and its mode is selected. Button visibility is worked out before that raise,
        /// so with Regular 3, Daily 1 and Underground 0 the daily button stays hidden on this call.
        /// Once the underground guide reaches 3, AutoSelectMode chooses instead.
        /// </summary>
        public void RefreshModeGuid()
        {
            if (SingletonObject<LocalDataManager>.Instance.IsFinishUndergroundModeGuid < 3)//引导中
            {
                uiPanel.transform.Find("mode1panel/mode1_mode1_ragular").gameObject.SetActiveRecursively(SingletonObject<LocalDataManager>.Instance.IsFinishRegularModeGuid > 1);
                uiPanel.transform.Find("mode1panel/mode1_mode1_daily").gameObject.SetActiveRecursively(SingletonObject<LocalDataManager>.Instance.IsFinishDailyModeGuid > 1);
                uiPanel.transform.Find("mode1panel/mode1_mode1_underground").gameObject.SetActiveRecursively(SingletonObject<LocalDataManager>.Instance.IsFinishUndergroundModeGuid > 1);

                if (SingletonObject<LocalDataManager>.Instance.IsFinishRegularModeGuid < 3)
                {
                    SingletonObject<LocalDataManager>.Instance.IsFinishRegularModeGuid = 2;
                    OnSelectRacingMode(RacingMode.Regular);
                    // The regular guide always starts on Easy with degree 1.
                    racingDiff = RacingDifficulty.Easy;
                    SingletonObject<GameManager>.Instance.m_regularDegree = 1;
                    RefreshRacingData(RacingMode.Regular);
                    return;
                }

                if (SingletonObject<LocalDataManager>.Instance.IsFinishRegularModeGuid == 3
                    && SingletonObject<LocalDataManager>.Instance.IsFinishDailyModeGuid < 3)
                {
                    SingletonObject<LocalDataManager>.Instance.IsFinishDailyModeGuid = 2;
                    OnSelectRacingMode(RacingMode.Daily);
                    RefreshRacingData(RacingMode.Daily);
                    return;
                }

                if (SingletonObject<LocalDataManager>.Instance.IsFinishRegularModeGuid == 3
                    && SingletonObject<LocalDataManager>.Instance.IsFinishDailyModeGuid == 3
                    && SingletonObject<LocalDataManager>.Instance.IsFinishUndergroundModeGuid < 3)
                {
                    SingletonObject<LocalDataManager>.Instance.IsFinishUndergroundModeGuid = 2;
                    OnSelectRacingMode(RacingMode.Underground);
                    RefreshRacingData(RacingMode.Underground);
                    return;
                }
            }
            else
            {
                AutoSelectMode();
            }
        }

        /// <summary>
        /// Uses the same required-score formula as RefreshRacingData, but carTime comes from the
        /// current career entry. Daily wins whenever its countdown target is 0. Otherwise a ratio
        /// above 0.98 selects Career, and anything lower selects Regular on Normal. Example: carEnh
        /// 250 against 288 gives about 0.87, so Regular Normal.
        /// </summary>
        private void AutoSelectMode()
        {
            float carTime = DataManager.Instance.dataModeCareer.m_ModeCareerNow.m_Time;
            float requiredScore = 0;
            if (carTime < 15.95f)
            {
                requiredScore = 22 * Mathf.Pow((carTime - 15.95f), 2) + 200;
            }
            if (carTime >= 15.95f)
            {
                requiredScore = 177.2f;
            }
            //200+（（m_Time-15.95）*（m_Time-15.95）*22);
            int carEnh = DataManager.Instance.dataVehicle.GetVehicleScoreByLevelUpdate(DataManager.Instance.dataPlayerInfo.m_Car_ID);
            float score = (float)carEnh / requiredScore;

            bool isCarScore = false;
            if (score > 1.2f)
            {
                isCarScore = true;
            }
            else if (score <= 1.2f && score > 0.98f)
            {
                isCarScore = true;
            }
            if (DataManager.Instance.dataPlayerInfo.m_Daily_Mode_TargetCDTime == 0)
            {
                OnSelectRacingMode(RacingMode.Daily);
                RefreshRacingData(RacingMode.Daily);
            }
            else if (isCarScore)
            {
                OnSelectRacingMode(RacingMode.Career);
                RefreshRacingData(RacingMode.Career);
            }
            else
            {
                OnSelectRacingMode(RacingMode.Regular);
                racingDiff = RacingDifficulty.Normal;
                SingletonObject<GameManager>.Instance.m_regularDegree = 2;
                RefreshRacingData(RacingMode.Regular);
            }
        }

        /// <summary>
        /// Turns on the daily mode button whatever the guide values hold.
        /// </summary>
        public void ShowDailyMode()
        {
            uiPanel.transform.Find("mode1panel/mode1_mode1_daily").gameObject.SetActiveRecursively(true);
        }
        #endregion

        #region 开始游戏
        /// <summary>
        /// A non-daily race with damage above 90 gets the warning and stops. Otherwise the top bar
        /// and feature view are hidden, GameManager builds the racing scene, and isCaUpdate is
        /// cleared so updateUI stops the daily countdown.
        /// </summary>
        public void OnStartGame()
        {
            if (SingletonObject<GameManager>.Instance.raceMode != RacingMode.Daily && DataManager.Instance.dataCarInfo.carInfoNow.m_Damage > 90f)
            {
                Singleton<UIPrompt>.Instance.ShowDamageWarning(DataManager.Instance.dataCarInfo.carInfoNow.m_Damage, DataManager.Instance.dataVehicle.VehicleNow.m_Vehicle_name);
                return;
            }


            //进入准备场景
            Singleton<UITop>.Instance.Hide();
            DoodlePlatform.HideFeatureview();
            SingletonObject<GameManager>.Instance.InitRacingScene();
            isCaUpdate = false;

            SingletonObject<AudioManager>.Instance.PlayFX_UI_startrace();
        }

        /// <summary>
        /// Gates the daily countdown in updateUI. It is true from Show until OnStartGame.
        /// </summary>
        private bool isCaUpdate = false;

        /// <summary>
        /// Returns while the inherited active flag is false. m_Daily_Mode_TargetCDTime holds the
        /// target time, and 0 means daily is open.
        /// </summary>
        private void RefreshDailyCdTime()
        {
            if (active == false)
                return;
            //Daily
            if (DataManager.Instance.dataPlayerInfo.m_Daily_Mode_TargetCDTime != 0)
            {
                // Remaining time is the target minus LocalDataManager.UTCTime. At or below 0, the
                // target is reset to 0 through UpdateDailyTargetCDTime, and the next tick takes
                // the open branch.
                long cdtime = DataManager.Instance.dataPlayerInfo.m_Daily_Mode_TargetCDTime - SingletonObject<LocalDataManager>.Instance.UTCTime;

                if (cdtime <= 0)
                {
                    DataManager.Instance.dataPlayerInfo.UpdateDailyTargetCDTime(0);
                }
                else
                {
                    // Divides by 10,000,000, reading the difference as 100-nanosecond ticks.
                    // Example: 37,230,000,000 ticks is 3723 s, shown as 1 h 2 min 3 s. Hours don't
                    // wrap, so 90,000 s shows as 25 h.
                    long remainSeconds = cdtime / 10000000; 
                    int hour = (int)remainSeconds / 3600;
                    int minute = (int)(remainSeconds / 60) % 60;
                    int second = (int)remainSeconds % 60;

                    // While the countdown runs, the race section is hidden on every tick, so a
                    // daily race can't start.
                    m_mode_pmode[4].transform.Find("mode2_race_share").gameObject.SetActiveRecursively(false);
                    m_mode_pmode[1].transform.Find("timeLabel").GetComponent<UILabel>().text = GameDefine.getTimeHMS(hour, minute, second);
                }
            }
            else
            {
                if (m_mode_pmode[1].transform.Find("timeLabel").gameObject.active)
                    m_mode_pmode[1].transform.Find("timeLabel").gameObject.active = false;
                // The prize labels are filled only at the moment the race section is switched back
                // on, so this runs once when the countdown ends rather than on every tick.
                if (!m_mode_pmode[4].transform.Find("mode2_race_share").gameObject.active)
                {
                    m_mode_pmode[4].transform.Find("mode2_race_share").gameObject.SetActiveRecursively(true);

                    DataModeDailyRewardOne modeDailyRewardNow = DataManager.Instance.dataModeDailyReward.m_ModeDailyRewardNow;
                    if (modeDailyRewardNow.m_Reward_type == "Cash")
                    {
                        m_mode_pmode[4].transform.Find("mode2_prize_share/mode2_prize_number").GetComponent<UILabel>().text = DataManager.Instance.dataModeDailyReward.m_ModeDailyRewardNow.m_Count.ToString();
                        m_mode_pmode[4].transform.Find("mode2_prize_share/mode2_prize_text").GetComponent<UILabel>().text = "Prize:";
                        m_mode_pmode[4].transform.Find("mode2_prize_share/mode2_prize_cash").gameObject.active = true;
                        m_mode_pmode[4].transform.Find("mode2_prize_share/mode2_prize_gold").gameObject.active = false;
                    }
                    else
                    {
                        m_mode_pmode[4].transform.Find("mode2_prize_share/mode2_prize_number").GetComponent<UILabel>().text = DataManager.Instance.dataModeDailyReward.m_ModeDailyRewardNow.m_Count.ToString();
                        m_mode_pmode[4].transform.Find("mode2_prize_share/mode2_prize_text").GetComponent<UILabel>().text = "Gold:";
                        m_mode_pmode[4].transform.Find("mode2_prize_share/mode2_prize_cash").gameObject.active = false;
                        m_mode_pmode[4].transform.Find("mode2_prize_share/mode2_prize_gold").gameObject.active = true;
                    }
                    _titleRace.GetComponent<UILabel>().text = "Race";
                }
            }
        }
        #endregion

        #region Error
        /// <summary>
        /// On a network failure the notice shows, the wait mask goes away, and both the ticket and
        /// race sections are hidden. Selecting a mode again hides the notice.
        /// </summary>
        public void ConnectNetError()
        {
            needNetTip.active = true;
            mask.SetActiveRecursively(false);
            m_mode_pmode[4].transform.Find("mode2_race_share").gameObject.SetActiveRecursively(false);
            m_mode_pmode[4].transform.Find("mode2_ticket_share").gameObject.SetActiveRecursively(false);
        }
        #endregion
    }
}
