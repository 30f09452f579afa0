/*
 * Runs the achievement screen. Init clones a row template seventeen times under an NGUI table.
 * Show hooks Update into the UI manager's per-frame event and, half a second later, fills the rows
 * and the player stats panel from DataManager. HandleAction routes clicks by object name: close,
 * claim a reward, or rename. Claiming re-renders every row. Renaming opens a touch keyboard that
 * Update polls until it returns a name, which is then saved locally and, when possible, on the
 * server. Hide removes the per-frame hook.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Yx.Cs;
namespace belviren{
    //成就界面
	public class UIAchievement : UIBase<UIAchievement>
	{
        private UIScrollView scrollView;
        private UITable table;
        private GameObject gridPrefab;
        /// <summary>
        /// Stays null until the rename button is first pressed, so Update does nothing before that.
        /// </summary>
        private TouchScreenKeyboard nameKey;
        /// <summary>
        /// Label that OnChangeName looks up and Update writes the accepted name back into.
        /// </summary>
        private UILabel nameText;
        static Dictionary<string, int> cc;
        //没有成就时背景色
        Color colorBackNoAch = new Color(142f/255f,204f/255f, 221f/255f,1f);
        //已达成成就目标时背景色
        Color colorBackAch = new Color(236f / 255f, 218f / 255f, 55f / 255f, 1f);
        //已达成成就并领取背景色
        Color colorBackAchReward = new Color(154f / 255f, 167f / 255f, 175f / 255f, 1f);
        //没有成就时字体颜色
        Color colorFontNoAch = new Color(207f / 255f, 254f / 255f, 1f);
        //已达成成就目标时字体颜色
        Color colorFontAch = new Color(247f / 255f,1f,204f/255f,1f);
        //已达成成就并领取字体颜色
        Color colorFontAchReward = new Color(214f / 255f,217f / 255f,221f / 255f,1f);
        //成就项集合
        List<AchievementItem> achItemList = new List<AchievementItem>();
		/// <summary>
		/// Each row is a clone of the table's first child. The template is destroyed afterwards, so
		/// the table holds only the clones.
		/// </summary>
		public override void Init (GameObject panel)
		{
            uiPanel = panel;
            table = uiPanel.transform.Find("Achievement_Achievement_b/Achievement_Ach_b_4/ScrollView/Table").GetComponent<UITable>();
            scrollView = table.transform.parent.GetComponent<UIScrollView>();
            // The template must be child 0 of the table; this is read before any clones are
            // parented there.
            gridPrefab = table.transform.GetChild(0).gameObject;
            // The panel and all its children, the template included, are deactivated first, so the
            // clones start inactive as well.
            uiPanel.SetActiveRecursively(false);
            achItemList.Clear();
            // The row count is fixed. RefreshAchievementTableData indexes achItemList by data
            // position, so the group data must hold at most 17 entries. Rows beyond the data count
            // keep the template's contents.
            for (int i = 0; i < 17; i++)
            {
                GameObject achievementItem = GameObject.Instantiate(gridPrefab) as GameObject;
                achievementItem.name = "AchievementItem" + i;
                // Rows must sit under the table so that table.Reposition lays them out.
                achievementItem.transform.parent = table.transform;
                achItemList.Add(achievementItem.GetComponent<AchievementItem>());
            }
            UnityEngine.GameObject.Destroy(gridPrefab);
		}
        /// <summary>
        /// Every row's claim button has the same name, so the clicked row is found from the
        /// button's parents, not from its name.
        /// </summary>
        public override void HandleAction(NGUIClick uiEvent)
        {
            switch(uiEvent.gameObject.name)
            {
                case "Achievement_Ach_close":
                    SingletonObject<UIManager>.Instance.HidePage(UIPage.AchievementPage);
                    SingletonObject<UIManager>.Instance.OpenPage(UIPage.MainPage);
                    break;
                case "Achievement_Ach2_01_bt":
                    // The button sits at row/Achievement_Ach2_01/button, the same layout
                    // SetAchievementState uses, so two parent steps reach the row's
                    // AchievementItem.
                    AchievementItem item = uiEvent.gameObject.transform.parent.parent.GetComponent<AchievementItem>();
                    // Only condition 1 (reached, not yet claimed) pays out. After the claim, all
                    // rows are re-read, so the display shows whatever state the data layer now
                    // reports.
                    if (item.condition == 1)
                    {
                        SingletonObject<AudioManager>.Instance.PlayFX_UI_buy();
                        DataManager.Instance.dataAchievement.UpdateRewardAchievement(item.achievementId, item.groupType);
                        RefreshAchievementTableData();
                    }
                    break;
                case "Achievement_Ach_rename":
                    OnChangeName();
                    break;
            }
        }
        //改用户名
        public void OnChangeName()
        {
            nameText = uiPanel.transform.Find("Achievement_Achievement1/Achievement_Ach_name").GetComponent<UILabel>();
            // Opening returns the keyboard object that Update polls each frame until the player
            // finishes.
            nameKey = TouchScreenKeyboard.Open(nameText.text, TouchScreenKeyboardType.NamePhonePad);
        }
        /// <summary>
        /// Runs only while the page is shown, through the k_onUiUpdate subscription made in Show.
        /// </summary>
        public void Update()
        {
            if(nameKey!=null)
            {
                // Input is trimmed every frame. For example, a 13-character entry "ABCDEFGHIJKLM"
                // becomes "ABCDEFGHIJ".
                if(nameKey.text.Length>10)
                {
                    nameKey.text = nameKey.text.Substring(0,10);
                }
                // A name is accepted only once the keyboard has closed with done set and the text
                // is non-empty. A cancelled or empty entry keeps the old name.
                if (!nameKey.active && nameKey.done&&!System.String.IsNullOrEmpty(nameKey.text))//从键盘获取数据
                {
                    nameText.text = nameKey.text;
                    DataManager.Instance.dataPlayerInfo.m_Player_name = nameText.text;
                    DataManager.Instance.dataPlayerInfo.UpdatePlayerName();
                    // The local save above always happens; the server update is sent only when a
                    // request object exists.
                    if (SingletonObject<ServerManager>.Instance.request != null)
                    {
                        SingletonObject<ServerManager>.Instance.UpdatePlayerNameToServer();
                    }
                    // Clearing the text makes the check above false on later frames, so one entry
                    // is saved once rather than every frame. nameKey itself stays non-null.
                    nameKey.text = string.Empty;
                }
            }
        }
        public override void Show()
        {
            base.Show();
            // Each Show adds one handler and each Hide removes one. Show and Hide must stay
            // paired, or Update would run several times per frame.
            SingletonObject<UIManager>.Instance.k_onUiUpdate += Update;
            // The rows and stats are filled after 0.5 s, and RePositionTable waits another 0.5 s.
            // The table is therefore laid out about one second after the page opens.
            SingletonScript<Handler>.Instance.HandleDelay(delegate
            {
                InitGrid();
                InitPlayerDataInfo();
            }, 0.5f);
        }
        public override void Hide()
        {
            base.Hide();
            SingletonObject<UIManager>.Instance.k_onUiUpdate -= Update;
        }
        private void InitPlayerDataInfo()
        {
            // Finished and total are shown on two labels. For example, 5 and 17 display as "5" and
            // "/17".
            uiPanel.transform.Find("Achievement_Achievement3/Achievement_Achievement_p").GetComponent<UILabel>().text = DataManager.Instance.dataAchievement.AchievementFinish.ToString();
            uiPanel.transform.Find("Achievement_Achievement3/Achievement_Achievement_progess_t2").GetComponent<UILabel>().text = "/" + DataManager.Instance.dataAchievement.AchievementCount.ToString();

            // The win rate below is a fraction scaled to a percent with one decimal. For example,
            // 0.4567 shows as "45.7%".
            Transform tranPlayerInfo = uiPanel.transform.Find("Achievement_Achievement1");
            //level name
            tranPlayerInfo.Find("Achievement_Ach_name").GetComponent<UILabel>().text = DataManager.Instance.dataPlayerInfo.m_Player_name;
            //level number
            tranPlayerInfo.Find("Achievement_Ach_level_n").GetComponent<UILabel>().text = DataManager.Instance.dataPlayerInfo.m_Player_level.ToString();
            //level process
            tranPlayerInfo.Find("Achievement_Achievement_pro").GetComponent<UISprite>().fillAmount = DataManager.Instance.dataPlayerInfo.GetPlayerLevelUpProcess();
            //Race count
            tranPlayerInfo.Find("Achievement_Ach_won_n").GetComponent<UILabel>().text = DataManager.Instance.dataPlayerInfo.m_RaceCount.ToString();
            //Win Rate
            tranPlayerInfo.Find("Achievement_Ach_ratio_n").GetComponent<UILabel>().text = (DataManager.Instance.dataPlayerInfo.RacingWinRate*100.0f).ToString("F1") + "%";
            //Vehicle Collection
            tranPlayerInfo.Find("Achievement_Ach_collection_n").GetComponent<UILabel>().text = DataManager.Instance.dataPlayerInfo.m_Vehicle_Collection.ToString();
            //Top Score
            tranPlayerInfo.Find("Achievement_Ach_score_n").GetComponent<UILabel>().text = DataManager.Instance.dataPlayerInfo.m_TopScore.ToString();
            //Top 1/4 mph
            tranPlayerInfo.Find("Achievement_Ach_14mph_n").GetComponent<UILabel>().text = DataManager.Instance.dataPlayerInfo.m_TopSpeed_1_4.ToString("f1");
            //Top 1/2 mph
            tranPlayerInfo.Find("Achievement_Ach_12mph_n").GetComponent<UILabel>().text = DataManager.Instance.dataPlayerInfo.m_TopSpeed_1_2.ToString("f1");
            //Best time 1/4
            if (DataManager.Instance.dataPlayerInfo.m_BestTime_1_4 == -1)
            {
                // -1 marks a distance with no recorded time and is shown as "--". Any other time
                // gets three decimals, so 12.3456 shows as "12.346".
                tranPlayerInfo.Find("Achievement_Ach_14s_n").GetComponent<UILabel>().text = "--";
            }
            else
            {
                tranPlayerInfo.Find("Achievement_Ach_14s_n").GetComponent<UILabel>().text = DataManager.Instance.dataPlayerInfo.m_BestTime_1_4.ToString("F3");
            }
            //Best time 1/2
            if (DataManager.Instance.dataPlayerInfo.m_BestTime_1_2 == -1)
            {
                // Uses the same -1 rule for the half-distance time.
                tranPlayerInfo.Find("Achievement_Ach_12s_n").GetComponent<UILabel>().text = "--";
            }
            else
            {
                tranPlayerInfo.Find("Achievement_Ach_12s_n").GetComponent<UILabel>().text = DataManager.Instance.dataPlayerInfo.m_BestTime_1_2.ToString("f3");
            }
        }
        /// <summary>
        /// Fills the row data first, then starts the delayed layout on the UI manager's coroutine
        /// runner.
        /// </summary>
        private void InitGrid()
        {
            RefreshAchievementTableData();
            SingletonObject<UIManager>.Instance.StartCoroutine(RePositionTable());
        }
        /// <summary>
        /// Rows are filled by position from GetAchievementGroupData. The id, condition and group
        /// are copied onto each row's AchievementItem so HandleAction can claim without looking the
        /// data up again.
        /// </summary>
        private void RefreshAchievementTableData()
        {
            //更新显示
            List<DataAchievementOne> achievements = DataManager.Instance.dataAchievement.GetAchievementGroupData();
            for (int i = 0; i < achievements.Count; i++)
            {
                //更新data
                DataAchievementOne data = achievements[i];
                achItemList[i].achievementId = data.m_AchievementInfo;
                achItemList[i].condition = data.m_Condition;
                achItemList[i].groupType = data.m_AchieveGroup;
                //更新图片状态
                GameObject achievementItem = achItemList[i].gameObject;
                achievementItem.transform.Find("Achievement_Ach2_01/Achievement_Ach2_01_1").GetComponent<UILabel>().text = data.m_Name;
                // The displayed description is built from the group together with the raw
                // description text.
                achievementItem.transform.Find("Achievement_Ach2_01/Achievement_Ach2_01_2").GetComponent<UILabel>().text = GameDefine.DealDescribeInfo(data.m_AchieveGroup,data.m_Describe);
                // The prize count is shown with a leading "x". For example, 3 becomes "x3".
                achievementItem.transform.Find("Achievement_Ach2_01/get_N").GetComponent<UILabel>().text = "x"+data.m_PrizeCount.ToString();
                // Colours and visible parts follow the row's condition.
                SetAchievementState(achievementItem.transform, data.m_Condition);
            }
            // The overall progress bar's fill comes straight from GetAchievementProcess.
            uiPanel.transform.Find("Achievement_Achievement3/Achievement_Achievement_pro").GetComponent<UISprite>().fillAmount = DataManager.Instance.dataAchievement.GetAchievementProcess();
        }
        /// <summary>
        /// 设置成就完成状态
        /// </summary>
        /// <param name="tran"></param>
        /// <param name="condition">0:未达成 1:已达成 2:已领取</param>
        private void SetAchievementState(Transform tran, int condition)
        {
            //未达成
            if (condition == 0)
            {
                // Every state sets the same seven parts. A condition other than 0, 1 or 2 matches
                // no branch and leaves the row as it was. State 0 shows the cash and prize count
                // without the claim button or prize image.
                tran.Find("Achievement_Ach2_01/Achievement_Ach2_01_get").gameObject.active = false;//成就完成标志
                tran.Find("Achievement_Ach2_01/Achievement_Ach2_01_bt").gameObject.active = false;//成就领取按钮
                //设置金币显示
                tran.Find("Achievement_Ach2_01/Achievement_Ach2_01_cash").gameObject.active = true;
                tran.Find("Achievement_Ach2_01/Achievement_Ach2_01_b").GetComponent<UISprite>().color = colorBackNoAch;//卡片背景图片
                tran.Find("Achievement_Ach2_01/Achievement_Ach2_01_1").GetComponent<UILabel>().color = colorFontNoAch;//卡片标题字体
                tran.Find("Achievement_Ach2_01/Achievement_Ach2_01_2").GetComponent<UILabel>().color = colorFontNoAch;//卡片描述字体
                tran.Find("Achievement_Ach2_01/get").gameObject.active = false;//"奖品"图片
                tran.Find("Achievement_Ach2_01/get_N").gameObject.active = true;//礼物个数
            }
            //达成未领取
            if (condition == 1)
            {
                // State 1 shows the claim button and the prize image, with the highlight colours.
                tran.Find("Achievement_Ach2_01/Achievement_Ach2_01_get").gameObject.active = false;//成就完成标志
                tran.Find("Achievement_Ach2_01/Achievement_Ach2_01_bt").gameObject.active = true;//成就领取按钮
                //设置金币显示
                tran.Find("Achievement_Ach2_01/Achievement_Ach2_01_cash").gameObject.active = true;
                tran.Find("Achievement_Ach2_01/Achievement_Ach2_01_b").GetComponent<UISprite>().color = colorBackAch;//卡片背景图片
                tran.Find("Achievement_Ach2_01/Achievement_Ach2_01_1").GetComponent<UILabel>().color = colorFontAch;//卡片标题字体
                tran.Find("Achievement_Ach2_01/Achievement_Ach2_01_2").GetComponent<UILabel>().color = colorFontAch;//卡片描述字体
                tran.Find("Achievement_Ach2_01/get").gameObject.active = true;//"奖品"图片
                tran.Find("Achievement_Ach2_01/get_N").gameObject.active = true;//礼物个数
            }
            //达成已领取
            if (condition == 2)
            {
                // State 2 shows only the completion mark and hides the cash and prize parts, with
                // the muted colours.
                tran.Find("Achievement_Ach2_01/Achievement_Ach2_01_get").gameObject.active = true;//成就完成标志
                tran.Find("Achievement_Ach2_01/Achievement_Ach2_01_bt").gameObject.active = false;//成就领取按钮
                //设置金币显示
                tran.Find("Achievement_Ach2_01/Achievement_Ach2_01_cash").gameObject.active = false;
                tran.Find("Achievement_Ach2_01/Achievement_Ach2_01_b").GetComponent<UISprite>().color = colorBackAchReward;//卡片背景图片
                tran.Find("Achievement_Ach2_01/Achievement_Ach2_01_1").GetComponent<UILabel>().color = colorFontAchReward;//卡片标题字体
                tran.Find("Achievement_Ach2_01/Achievement_Ach2_01_2").GetComponent<UILabel>().color = colorFontAchReward;//卡片描述字体
                tran.Find("Achievement_Ach2_01/get").gameObject.active = false;//"奖品"图片
                tran.Find("Achievement_Ach2_01/get_N").gameObject.active = false;//礼物个数
            }
        }
        //刷新Table
        public IEnumerator RePositionTable()
        {
            // The wait gives the rows a moment before the table lays them out.
            yield return new WaitForSeconds(0.5f);
            table.Reposition();
            scrollView.ResetPosition();
            // After the scroll view resets, its local position is also set to zero so the list
            // starts from the top.
            scrollView.transform.localPosition = Vector3.zero;
        }
    }
}
