/*
 * Shows a seasonal leaderboard panel. Init clones a fixed pool of twenty row objects from the
 * table's first child. Each Show starts a coroutine that requests rank data from the server and
 * polls until it completes. On success it fills the rows, the player's own row, the seven prize
 * slots and the bracket marker, sets a countdown target and schedules a delayed table reposition.
 * While shown, the UI manager's update event drives the countdown label. Hide unsubscribes that
 * event and stops the countdown.
 */
using RacingClient;
using System;
using System.Collections;
using System.Collections.Generic;
namespace belviren
{
    public class UIRank : UIBase<UIRank>
    {
        UIScrollView scrollView;
        UITable table;
        /// <summary>
        /// One marker per reward bracket; the seven slots match the seven reward configs read in
        /// InitMyRankRange, whose chosen index decides which marker is visible.
        /// </summary>
        UnityEngine.GameObject[] rankMarkArray = new UnityEngine.GameObject[7];
        UnityEngine.GameObject prefab;

        UILabel seasonAndTimeRemain;

        RankHelper rankHelper;
        /// <summary>
        /// Row pool created once in Init; at most this many users can be listed, and rows past the
        /// returned user count stay inactive because Show deactivates the whole table first.
        /// </summary>
        List<UnityEngine.GameObject> rankUserListObj = new List<UnityEngine.GameObject>();

        public UIRank()
        {

        }

        public override void Init(UnityEngine.GameObject panel)
        {
            base.Init(panel);
            table = uiPanel.transform.Find("underground_top_mut_b/RankArea/ScrollView/Table").GetComponent<UITable>();
            seasonAndTimeRemain = uiPanel.transform.Find("underground_top_mut_b/underground_top_mup_t_remaining").GetComponent<UILabel>();
            scrollView = table.transform.parent.GetComponent<UIScrollView>();
            // The table's first child is the row template; it is destroyed after cloning so it
            // never shows as an extra row.
            prefab = table.transform.GetChild(0).gameObject;

            for (int i = 0; i < rankMarkArray.Length; i++)
            {
                // Marker names use a 1-based suffix, so array slot 0 maps to mark1.
                rankMarkArray[i] = uiPanel.transform.Find("underground_top_mup_mark" + (i + 1).ToString()).gameObject;
            }

            // Deactivating the panel before cloning means the template, and so each clone, starts
            // inactive until GetRanks fills it.
            uiPanel.SetActiveRecursively(false);
            rankUserListObj.Clear();
            for (int i = 0; i < 20; i++)
            {
                UnityEngine.GameObject go = UnityEngine.GameObject.Instantiate(prefab) as UnityEngine.GameObject;
                go.transform.parent = table.transform;
                // Reset scale after reparenting so every row matches the table's own scale.
                go.transform.localScale = UnityEngine.Vector3.one;
                rankUserListObj.Add(go);
            }
            UnityEngine.GameObject.Destroy(prefab);
        }

        public override void HandleAction(NGUIClick uiEvent)
        {
            switch (uiEvent.gameObject.name)
            {
                case "underground_top_mup_close":
                    UIRank.Instance.Hide();
                    break;
            }
        }

        public override void Show()
        {
            base.Show();
            // Hides every row until fresh data arrives; GetRanks re-enables the table and only the
            // rows it fills.
            table.gameObject.SetActiveRecursively(false);
            RefreshRanks();
            // Hide removes this handler, so Show and Hide must stay paired or the countdown
            // handler is added twice.
            SingletonObject<UIManager>.Instance.k_onUiUpdate += OnUIUpdate;
        }

        public void RefreshRanks()
        {
            this.isFinishGetRankPlayers = false;
            SingletonObject<UIManager>.Instance.StartCoroutine(GetRanks());
        }

        public override void Hide()
        {
            base.Hide();
            isCanUpdateTime = false;
            SingletonObject<UIManager>.Instance.k_onUiUpdate -= OnUIUpdate;
        }
        /// <summary>
        /// Fills the seven prize icons and amounts, then chooses the marker for the player's
        /// bracket. A bracket with Award.Type 1 tests the absolute rank against Start..End; Type 2
        /// tests the rank as a percentage, e.g. rank 30 of 200 gives 0.15, tested as 15. The first
        /// match wins; if none matches, marker 0 is shown.
        /// </summary>
        void InitMyRankRange()
        {
            com.doodle.request.RewardList list = rankHelper.Rewards;

            for (int i = 0; i < 7; i++)
            {
                com.doodle.request.RewardConfig config = list.GetRewards(i);
                // Reason 1 selects the gold icon; any other value shows the cash icon.
                if (config.Award.Reason == 1)
                {
                    uiPanel.transform.Find("underground_top_mup_prize/underground_top_mupprize_0" + (i + 1).ToString()).GetComponent<UISprite>().spriteName = "icon_gold";
                }
                else
                {
                    uiPanel.transform.Find("underground_top_mup_prize/underground_top_mupprize_0" + (i + 1).ToString()).GetComponent<UISprite>().spriteName = "icon_cash";
                }
                uiPanel.transform.Find("underground_top_mup_prize/underground_top_prize_t0" + (i + 1).ToString()).GetComponent<UILabel>().text = config.Award.Award.ToString();
            }

            int rank = rankHelper.Rank;
            int total = rankHelper.Total;
            int rankMarkIndex = 0;

            // A rank above the total, or no ranked players, counts as unranked: every marker is
            // hidden and no percentage is stored.
            if (rank > total || total <= 0)
            {
                for (int i = 0; i < rankMarkArray.Length; i++)
                {
                    rankMarkArray[i].active = false;
                }
                return;
            }

            float percent = rank * 1.0f / total;

            // Stored as a fraction from above 0 up to 1, not as a percentage.
            Singleton<GameContext>.Instance.ac_underground_rank = percent;

            for (int i = 0; i < 7; i++)
            {
                com.doodle.request.RewardConfig config = list.GetRewards(i);
                if (config.Award.Type == 1)
                {
                    if (rank >= config.Start && rank <= config.End)
                    {
                        rankMarkIndex = i;
                        break;
                    }
                }
                else if (config.Award.Type == 2)
                {
                    if (percent * 100 >= config.Start && percent * 100 <= config.End)
                    {
                        rankMarkIndex = i;
                        break;
                    }
                }
            }


            // Clear all markers first so exactly one stays visible.
            for (int i = 0; i < rankMarkArray.Length; i++)
            {
                rankMarkArray[i].active = false;
            }

            rankMarkArray[rankMarkIndex].active = true;
        }

        void ShowRankMark(int index)
        {
            for (int i = 0; i < rankMarkArray.Length; i++)
            {
                rankMarkArray[i].active = false;
            }
            rankMarkArray[index].active = true;
        }

        /// <summary>
        /// Polls the request once per frame until it reports completion; on any status other than
        /// Complete nothing is drawn, so the table stays hidden.
        /// </summary>
        private IEnumerator GetRanks()
        {
            rankHelper = SingletonObject<ServerManager>.Instance.request.getRank(SingletonObject<ServerManager>.Instance.playerUuid);
            while (!rankHelper.hasComplete)
            {
                yield return null;
            }
            if (rankHelper.Status == BasicClient.RequestStats.Complete)
            {
                this.isFinishGetRankPlayers = true;
                this.delayRepositionTime = this.delayRepositionTimeOrigin;
                this.isReposition = false;

                List<com.doodle.request.User> rankUserListTemp = rankHelper.Users;

                if (rankUserListTemp.Count > 0)
                {
                    this.table.gameObject.active = true;
                }

                // Bounded by both lists, so users beyond the twenty pooled rows are dropped; the
                // shown position is the list index plus one, so list order is the ranking order.
                for (int i = 0; i < rankUserListTemp.Count && i < rankUserListObj.Count; i++)
                {
                    rankUserListObj[i].SetActiveRecursively(true);
                    rankUserListObj[i].transform.Find("underground_top_mup1_name").GetComponent<UILabel>().text = rankUserListTemp[i].Name;
                    rankUserListObj[i].transform.Find("underground_top_mup1_ranking").GetComponent<UILabel>().text = (i + 1).ToString();
                    rankUserListObj[i].transform.Find("underground_top_mup1_rp").GetComponent<UILabel>().text = rankUserListTemp[i].Rp.ToString();
                    UISprite sprite = rankUserListObj[i].transform.Find("underground_top_mup1_icon").GetComponent<UISprite>();
                    // Cleared first because rows are reused; only the top three positions get a
                    // medal icon.
                    sprite.spriteName = string.Empty;
                    if (i == 0)
                    {
                        sprite.spriteName = "icon_crown";
                    }
                    if (i == 1)
                    {
                        sprite.spriteName = "icon_silver";
                    }
                    if (i == 2)
                    {
                        sprite.spriteName = "icon_copper";
                    }
                }
                UnityEngine.Transform rankMy = uiPanel.transform.Find("underground_top_mut_b/RankArea/RankMySelfPanel/Rankmine");
                rankMy.Find("underground_top_mup1_name").GetComponent<UILabel>().text = DataManager.Instance.dataPlayerInfo.m_Player_name;
                string rank = rankHelper.Rank.ToString();
                // Total 0 shows "-/-" and a rank above the total shows "-"; the second test runs
                // last, so rank 5 with total 0 shows "-", while rank 0 with total 0 shows "-/-".
                if (rankHelper.Total == 0)
                {
                    rank = "-/-";
                }
                if (rankHelper.Rank > rankHelper.Total)
                {
                    rank = "-";
                }
                rankMy.Find("underground_top_mup1_ranking").GetComponent<UILabel>().text = rank;
                // The player's score comes from local player data, not from the server response.
                rankMy.Find("underground_top_mup1_rp").GetComponent<UILabel>().text = DataManager.Instance.dataPlayerInfo.m_Score.ToString();
                UISprite rankSprite = rankMy.Find("underground_top_mup1_icon").GetComponent<UISprite>();
                rankSprite.spriteName = string.Empty;
                if (rankHelper.Rank == 1)
                {
                    rankSprite.spriteName = "icon_crown";
                }
                if (rankHelper.Rank == 2)
                {
                    rankSprite.spriteName = "icon_silver";
                }
                if (rankHelper.Rank == 3)
                {
                    rankSprite.spriteName = "icon_copper";
                }
                InitMyRankRange();

                uiPanel.transform.Find("underground_top_mut_b/underground_top_mup_t_season").GetComponent<UILabel>().text = "Season " + rankHelper.SeasonNum;
                // The UTC value divided by 10,000,000 is treated as seconds by UpdateTime, so the
                // target is the current second plus the remaining season time.
                this.targetTime = SingletonObject<LocalDataManager>.Instance.UTCTime / 10000000 + rankHelper.TimeRemain;
                this.isCanUpdateTime = true;
                SingletonObject<UIManager>.Instance.StartCoroutine(RePositionTable());
            }
        }

        public IEnumerator RePositionTable()
        {
            // Waits half a second before laying out the table and resetting the scroll position.
            yield return new UnityEngine.WaitForSeconds(0.5f);
            this.table.Reposition();
            this.scrollView.ResetPosition();
        }
        bool isReposition = true;
        float delayRepositionTimeOrigin = 2f;
        float delayRepositionTime = -1f;
        private bool isFinishGetRankPlayers;
        private int ss;
        bool isCanUpdateTime = false;
        private long targetTime = 0;

        /// <summary>
        /// With one or more full days left only the day count is shown; below a day it shows hours,
        /// minutes and seconds, e.g. 3725 seconds gives 1, 2 and 5.
        /// </summary>
        void UpdateTime()
        {
            if (isCanUpdateTime)
            {
                long timeDeltaSecond = this.targetTime - SingletonObject<LocalDataManager>.Instance.UTCTime / 10000000;
                string timeTips = string.Empty;
                if (timeDeltaSecond > 0)
                {
                    int day = (int)(timeDeltaSecond / 60 / 60 / 24);
                    if (day >= 1)
                    {
                        timeTips = day.ToString() + "Day Remaining";
                    }
                    else
                    {
                        int hour = (int)timeDeltaSecond / 60 / 60;
                        int minute = (int)(timeDeltaSecond / 60) % 60;
                        int second = (int)timeDeltaSecond % 60;
                        timeTips = GameDefine.getTimeHMS(hour, minute, second);
                    }
                }
                else
                {
                    // At or past the target the label shows zeros, the reward update starts, and
                    // the flag is cleared so it starts only once per fetch.
                    timeTips = "00:00:00";
                    SingletonObject<UIManager>.Instance.StartCoroutine(SingletonObject<ServerManager>.Instance.UpdateReward());
                    this.isCanUpdateTime = false;
                }
                seasonAndTimeRemain.text = timeTips;
            }
        }
        void OnUIUpdate()
        {
            UpdateTime();
        }
    }
}
