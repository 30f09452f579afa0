/*
 * Drives the post-race results panel. Init looks up every label, arrow, button and reward field in
 * the panel hierarchy and hides the panel, so it must run before any other member is used. Callers
 * set the two car ids and names, call Show with times and top speeds, and fill in rewards through
 * RefreshRewardData. Show colours the winner's figures, picks which buttons stay visible from the
 * race mode and tutorial progress, places the comparison arrows, and replays the entry tweens with
 * their delayed sounds. HandleAction sends clicks back to the main page, a fresh race or the next
 * course step.
 */
using UnityEngine;
using DoodleServices;
using System.Collections;

namespace belviren
{
	public class UIConclusion : UIBase<UIConclusion>
	{
        public UILabel playerName; // 玩家名字
		public UILabel competitorName; // 挑战者名字
		public UILabel overEndTime; // 比赛用时
		public UILabel overMaxV; // 最大速度
		public UILabel otherCarOverEndTime; // 对手比赛用时
		public UILabel otherCarOverMaxV; // 对手最大速度
        /// <summary>
        /// The four arrows are switched in pairs by ShowTimeArrow and ShowSpeedArrow, so exactly
        /// one arrow shows in each row.
        /// </summary>
        private GameObject _playerTimeArrow; //玩家时间小箭头
        private GameObject _otherTimeArrow; //对手时间箭头
        private GameObject _playerSpeedArrow; //玩家速度箭头
        private GameObject _otherSpeedArrow; //对手速度箭头
        public GameObject win;//红色胜利图标  
        public GameObject lose;// 红色失败图标
        /// <summary>
        /// The slot order is fixed and shared by Init and RefreshRewardData: race prize, perfect
        /// launch, perfect shift, good shift, assist. Both loops in ReplayTweenAnim and
        /// StopTweenSoundWhenRestart walk all five slots.
        /// </summary>
        private UILabel[] rewards = new UILabel[5];
        private GameObject rewardAll; // 总奖励
        private GameObject upgradeBtn; // 调校按钮
        private GameObject restartBtn; // 再来一次
        private GameObject nextBtn; // 确定按钮

        /// <summary>
        /// ReplayTweenAnim uses these as sprite names for the two car icons, so they must be set
        /// before Show.
        /// </summary>
        private string playerCarId;
        private string otherCarId;
        private bool isWin;

        /// <summary>
        /// Unity Color takes channels from 0 to 1, so each byte value is divided by 255; for
        /// example 229/255 is about 0.898. The winner's text gets this yellow and the loser's text
        /// stays white.
        /// </summary>
        private Color colorWin = new Color(255f/255,229f/255,21f/255);
        private Color colorLose = Color.white;

        public void SetPlayerCarID(string carID)
        {
            playerCarId = carID;
        }

        public void SetOtherCarID(string carID)
        {
            otherCarId = carID;
        }
        
        /// <summary>
        /// If a node is renamed, Find returns null and the member access after it throws. The names
        /// here must match the panel hierarchy exactly.
        /// </summary>
        public override void Init (GameObject panel)
		{
            uiPanel = panel;
            nextBtn = uiPanel.transform.Find("conclusion_bc_panle01/conclusion_nestbtn").gameObject;
            restartBtn = uiPanel.transform.Find("conclusion_bc_panle01/conclusion_restartbtn").gameObject;
            upgradeBtn = uiPanel.transform.Find("conclusion_bc_panle01/conclusion_upgrade").gameObject;
            playerName = uiPanel.transform.Find("conclusion_bc_panle_02/conclusion_panle02_02/conclusion_PlayerName").GetComponent<UILabel>();
            competitorName = uiPanel.transform.Find("conclusion_bc_panle_02/conclusion_panle02_02/conclusion_CompetitorName").GetComponent<UILabel>();
            overEndTime = uiPanel.transform.Find("conclusion_bc_panle_02").Find("conclusion_panle02_03").Find("conclusion_Total_Time").Find("conclusion_ourpart01").gameObject.GetComponent<UILabel>();
			overMaxV = uiPanel.transform.Find("conclusion_bc_panle_02").Find("conclusion_panle02_03").Find("conclusion_Top_Speed").Find("conclusion_ourpart03").gameObject.GetComponent<UILabel>();
            otherCarOverEndTime =uiPanel.transform.Find("conclusion_bc_panle_02").Find("conclusion_panle02_03").Find("conclusion_Total_Time").Find("conclusion_otpart01").gameObject.GetComponent<UILabel>();
            otherCarOverMaxV = uiPanel.transform.Find("conclusion_bc_panle_02").Find("conclusion_panle02_03").Find("conclusion_Top_Speed").Find("conclusion_otpart03").gameObject.GetComponent<UILabel>();
			win = uiPanel.transform.Find("conclusion_bc_panle_04").Find("conclusion_panleyouwin").gameObject;
			lose = uiPanel.transform.Find("conclusion_bc_panle_04").Find("conclusion_panleyoulose").gameObject;
            _playerTimeArrow = uiPanel.transform.Find("conclusion_bc_panle_02/conclusion_panle02_03/conclusion_Total_Time/conclusion_icontri01").gameObject;
            _otherTimeArrow = uiPanel.transform.Find("conclusion_bc_panle_02/conclusion_panle02_03/conclusion_Total_Time/conclusion_icontri02").gameObject;
            _playerSpeedArrow = uiPanel.transform.Find("conclusion_bc_panle_02/conclusion_panle02_03/conclusion_Top_Speed/conclusion_icontri05").gameObject;
            _otherSpeedArrow = uiPanel.transform.Find("conclusion_bc_panle_02/conclusion_panle02_03/conclusion_Top_Speed/conclusion_icontri06").gameObject;
            //加载奖励界面部分
            Transform reward = uiPanel.transform.Find("conclusion_bc_panle_03");
            rewards[0] = reward.Find("conclusion_winner").Find("conclusion_itotalcash01").gameObject.GetComponent<UILabel>();
            rewards[1] = reward.Find("conclusion_PerfectLaunch").Find("conclusion_itotalcash02").gameObject.GetComponent<UILabel>();
            rewards[2] = reward.Find("conclusion_PerfectShift").Find("conclusion_itotalcash03").gameObject.GetComponent<UILabel>();
            rewards[3] = reward.Find("conclusion_GoodShift").Find("conclusion_itotalcash04").gameObject.GetComponent<UILabel>();
            rewards[4] = reward.Find("conclusion_Assistant").Find("conclusion_itotalcash05").gameObject.GetComponent<UILabel>();
            rewardAll = reward.Find("conclusion_Total").Find("conclusion_itotalcash06").gameObject;
			// The panel and all its children stay hidden until Show is called.
			uiPanel.SetActiveRecursively(false);
        }

		/// <summary>
		/// The handler dispatches on the clicked object's name. Any name not listed falls to
		/// default and does nothing.
		/// </summary>
		public override void HandleAction(NGUIClick uiEvent)
		{
			GameObject obj = uiEvent.gameObject;
            switch (obj.name) {
			case "conclusion_upgradebtn":
                OnUpgrade();
                break;
			case "conclusion_restart01":
				// 恢复游戏
				if (DataManager.Instance.dataCarInfo.carInfoNow.m_Damage > 90f) {
					GameManager.Instance.ReturnMainPageScene();
				} else {
					CarManager.Instance.InitRacingCarInfo();
                    // This disables the panel's sources, and SoundDelay checks audio.enabled
                    // before calling Play. So sounds still waiting from the last Show are
                    // cancelled rather than playing over the new race.
                    StopTweenSoundWhenRestart();
				}
                this.Hide();
                break;
			case "conclusion_next02":
                // The next step is shown only while the course is unfinished and its index is
                // exactly 5. Every other case returns to the main page.
                if (!DataManager.Instance.dataPlayerInfo.m_IsFinishCourse)
                {
                    if (DataManager.Instance.dataPlayerInfo.m_CourseIndex == 5) {
					    UICourse.Instance.ShowNextCourse();
				    }
				    else {
					    GameManager.Instance.ReturnMainPageScene();
					}
				}
				else {
                    GameManager.Instance.ReturnMainPageScene();
				}
				break;
			default:
				break;
			}
		}

		// 调校
		private void OnUpgrade()
		{
			// Show resets this flag to false on each call, so it stays true only for the trip to
			// the main page started here.
			UIManager.Instance.isNeedUpgrade = true;
			GameManager.Instance.ReturnMainPageScene();
		}

        public override void Hide()
        {
            // This closes the feature view that Show opened at LAND_BOTTOM.
            DoodlePlatform.HideFeatureview();
            base.Hide();
        }

		/// <summary>
		/// Any result other than Win, including Quit, gives the competitor the winning colour.
		/// </summary>
		public void SetName(RacingConclusion conclusionType, string player, string competitor)
		{
            if (conclusionType == RacingConclusion.Win)
            {
                playerName.color = colorWin;
                competitorName.color = colorLose;

            }
            else
            {
                playerName.color = colorLose;
                competitorName.color = colorWin;
            }
			playerName.text = player;
			competitorName.text = competitor;
		}

		// 显示比赛结果
		public void Show (float playerUsedTime, float matchUsedTime, float playerMaxV, float matchMaxV, int racingType, RacingConclusion conclusionType)
		{
            UIManager.Instance.isNeedUpgrade = false;
            // Every child AudioSource is disabled before the panel appears. A sound plays only
            // after RePlayAudiosource re-enables it and schedules it.
            AudioSource[] audios=this.uiPanel.GetComponentsInChildren<AudioSource>();
            for (int i = 0; i < audios.Length; i++)
            {
                audios[i].enabled = false;
            }
			base.Show();

            // Ads appear here only after more than one race and once the course is finished.
            if (DataManager.Instance.dataPlayerInfo.m_RaceCount > 1 && DataManager.Instance.dataPlayerInfo.m_IsFinishCourse)
            {
                DoodlePlatform.ShowAds();
            }
            DoodlePlatform.ShowFeatureviewRect(DoodlePlatform.LAND_BOTTOM);

            // A win hides restart and upgrade. On a loss, Underground mode hides restart and Daily
            // mode hides both, while other modes leave them to the checks below.
            if (conclusionType == RacingConclusion.Win)
            {
                overEndTime.color = colorWin;
                overMaxV.color = colorWin;
                otherCarOverEndTime.color = colorLose;
                otherCarOverMaxV.color = colorLose;

                isWin = true;

				win.active = true;
                lose.active = false;
                restartBtn.SetActiveRecursively(false);
                upgradeBtn.SetActiveRecursively(false);
                
            }
            else
            {
                overEndTime.color = colorLose;
                overMaxV.color = colorLose;
                otherCarOverEndTime.color = colorWin;
                otherCarOverMaxV.color = colorWin;

                win.active = false;
                lose.active = true;
                if(GameManager.Instance.raceMode == RacingMode.Underground)
                {
                    restartBtn.SetActiveRecursively(false);
                }
                if (GameManager.Instance.raceMode == RacingMode.Daily)
                {
                    restartBtn.SetActiveRecursively(false);
                    upgradeBtn.SetActiveRecursively(false);
                }

            }
			#region 战斗教程
			// When a mode's tutorial step is 2, the first result seen in that mode moves it to 3.
			// In Regular mode this also hides restart for that result.
			if (LocalDataManager.Instance.IsFinishRegularModeGuid == 2 && GameManager.Instance.raceMode == RacingMode.Regular)
			{
				LocalDataManager.Instance.IsFinishRegularModeGuid = 3;
				restartBtn.SetActiveRecursively(false);
			}
			if (LocalDataManager.Instance.IsFinishDailyModeGuid == 2 && GameManager.Instance.raceMode == RacingMode.Daily)
			{
				LocalDataManager.Instance.IsFinishDailyModeGuid = 3;
			}
			#endregion

            if (DataManager.Instance.dataPlayerInfo.m_IsFinishCourse == false)
            {
                // Reaching index 15 marks the course finished, saves that through
                // UpdateIsFinishCourse and flags the main page to show ads.
                if (DataManager.Instance.dataPlayerInfo.m_CourseIndex == 15)
                {
                    DoodlePlatform.ShowAds();
                    DataManager.Instance.dataPlayerInfo.m_IsFinishCourse = true;
                    GameManager.Instance.isShowMainPageAds = true;
                    DataManager.Instance.dataPlayerInfo.UpdateIsFinishCourse();
                }
                
                // For the early course steps (index 0 to 7), restart is hidden.
                if (DataManager.Instance.dataPlayerInfo.m_CourseIndex < 8)
                {
                    restartBtn.SetActiveRecursively(false);
                }
            }
            else
            {
                // The counter goes up only while it is below 3, so it stops at 3.
                if (LocalDataManager.Instance.RaceCountAfterFinishCourse < 3)
                {
                    LocalDataManager.Instance.RaceCountAfterFinishCourse++;
                }
            }

            // This reads m_IsFinishCourse after the update above. The race that finishes the
            // course at index 15 therefore keeps its upgrade button.
            if (!DataManager.Instance.dataPlayerInfo.m_IsFinishCourse && upgradeBtn.active)
            {
                upgradeBtn.SetActiveRecursively(false);
            }
			// "f3" gives three decimals; for example 12.3456 becomes "12.346". A quit shows "---"
			// instead of the player's time.
			if (conclusionType == RacingConclusion.Quit) {
				overEndTime.text = "---";
			} else {
				overEndTime.text = playerUsedTime.ToString("f3");
			}
			overMaxV.text = playerMaxV.ToString("f3");
			otherCarOverEndTime.text = matchUsedTime.ToString("f3");
			otherCarOverMaxV.text = matchMaxV.ToString("f3");

			if (conclusionType == RacingConclusion.Quit) {
				// Passing 1000 as the player's time puts the arrow on the opponent unless
				// matchUsedTime is above 1000.
				ShowTimeArrow(1000, matchUsedTime);
			} else {
				ShowTimeArrow(playerUsedTime, matchUsedTime);
			}

			ShowSpeedArrow(playerMaxV, matchMaxV);

            // This runs after all texts and colours are set, so the tweens bring in the final
            // values.
            ReplayTweenAnim();

			UIManager.Instance.StartCoroutine(FinishAnim());
		}
        IEnumerator FinishAnim()
        {
            yield return new WaitForSeconds(5);
        }
        // 刷新奖励数据
		public  void RefreshRewardData(int racingPrize, int perfectLaunchCash, int perfectShiftCash, int goodShiftCash, int assistCash)
		{
			rewards[0].text = racingPrize.ToString();
			rewards[1].text = perfectLaunchCash.ToString();
			rewards[2].text = perfectShiftCash.ToString();
			rewards[3].text = goodShiftCash.ToString();
			rewards[4].text = assistCash.ToString();

            int allCash = racingPrize + perfectLaunchCash + perfectShiftCash + goodShiftCash + assistCash;
			rewardAll.GetComponent<UILabel>().text = (allCash).ToString();
        }

        /// <summary>
        /// When sound is off, the method returns early and the source stays disabled by Show.
        /// Otherwise it re-enables the source and plays it after the object's TweenAnchor delay, so
        /// the sound lands with the tween. Any object here that has an AudioSource also needs a
        /// TweenAnchor.
        /// </summary>
        private void RePlayAudiosource(GameObject obj)
        {
            if (!AudioManager.Instance.isOpenSound)
            {
                return;
            }
            AudioSource source=obj.GetComponent<AudioSource>();
            if (source != null)
            {
                if (!source.enabled)
                {
                    source.enabled = true;
                }
                UIManager.Instance.StartCoroutine(SoundDelay(obj.GetComponent<TweenAnchor>().delay, source));
            }

        }

        private IEnumerator SoundDelay(float time, AudioSource audio)
        {
            yield return new WaitForSeconds(time);
            // All checks run when the delay ends. In the meantime the source may have been
            // destroyed, disabled by StopSound, or the UI deactivated.
            if (audio != null && audio.enabled && this.active)
            {
                audio.Play();
            }
        }

        /// <summary>
        /// Only enabled sources are touched. Disabling them cancels any play still pending in
        /// SoundDelay.
        /// </summary>
        private void StopSound(GameObject obj)
        {
            if (obj.GetComponent<AudioSource>() != null)
            {
                if (obj.GetComponent<AudioSource>().enabled)
                {
                    obj.GetComponent<AudioSource>().Stop();
                    obj.GetComponent<AudioSource>().enabled = false;
                }

            }
        }

        /// <summary>
        /// This covers the same objects that ReplayTweenAnim gives sounds to, plus the total's
        /// parent.
        /// </summary>
        private void StopTweenSoundWhenRestart()
        {
            StopSound(competitorName.gameObject);
            StopSound(playerName.gameObject);
            StopSound(overMaxV.transform.parent.gameObject);
            StopSound(overEndTime.transform.parent.gameObject);
            for (int i = 0; i < rewards.Length; i++)
            {
                StopSound(rewards[i].parent.gameObject);
            }
            StopSound(rewardAll.transform.parent.gameObject);

            GameObject otherCarIcon = uiPanel.transform.Find("conclusion_bc_panle_02/conclusion_panle02_01/conclusion_bgiconcar01").gameObject;
            StopSound(otherCarIcon);
            GameObject ourCarIcon = uiPanel.transform.Find("conclusion_bc_panle_02/conclusion_panle02_01/conclusion_bgiconcar02").gameObject;
            StopSound(ourCarIcon);
        }

        /// <summary>
        /// The order is names, stat rows, reward rows, total, car icons, result badge parent and
        /// then buttons. Buttons replay their tweens whether or not Show hid them.
        /// </summary>
        private void ReplayTweenAnim()
        {
            GameDefine.RePlayTweenAnim(competitorName.gameObject);
            RePlayAudiosource(competitorName.gameObject);
            GameDefine.RePlayTweenAnim(playerName.gameObject);
            RePlayAudiosource(playerName.gameObject);
            GameDefine.RePlayTweenAnim(overMaxV.transform.parent.gameObject);
            GameDefine.RePlayTweenAnim(overEndTime.transform.parent.gameObject);
            RePlayAudiosource(overMaxV.transform.parent.gameObject);
            RePlayAudiosource(overEndTime.transform.parent.gameObject);
            for (int i = 0; i < rewards.Length; i++)
            {
                GameDefine.RePlayTweenAnim(rewards[i].parent.gameObject);
                RePlayAudiosource(rewards[i].parent.gameObject);
            }
            GameDefine.RePlayTweenAnim(rewardAll.transform.parent.gameObject);

            GameObject otherCarIcon = uiPanel.transform.Find("conclusion_bc_panle_02/conclusion_panle02_01/conclusion_bgiconcar01").gameObject;
            // The icon sprites come from the ids set by SetOtherCarID and SetPlayerCarID.
            otherCarIcon.GetComponent<UISprite>().spriteName = otherCarId;
            GameDefine.RePlayTweenAnim(otherCarIcon);
            RePlayAudiosource(otherCarIcon);

            GameObject ourCarIcon = uiPanel.transform.Find("conclusion_bc_panle_02/conclusion_panle02_01/conclusion_bgiconcar02").gameObject;
            ourCarIcon.GetComponent<UISprite>().spriteName = playerCarId;
            GameDefine.RePlayTweenAnim(ourCarIcon);
            RePlayAudiosource(ourCarIcon);

            GameDefine.RePlayTweenAnim(win.transform.parent.gameObject);
            GameDefine.RePlayTweenAnim(nextBtn.gameObject);
            GameDefine.RePlayTweenAnim(restartBtn.gameObject);
            GameDefine.RePlayTweenAnim(upgradeBtn.gameObject);
        }
        /// <summary>
        /// 显示时间小箭头
        /// </summary>
        public void ShowTimeArrow(float playerTime, float otherTime)
        {
            // The arrow marks the lower time. On a tie, for example 10.0 against 10.0,
            // playerSlower is false and the player's arrow shows.
            bool playerSlower = playerTime > otherTime;
            _playerTimeArrow.active = !playerSlower;
            _otherTimeArrow.active = playerSlower;
        }

        /// <summary>
        /// 显示速度小箭头
        /// </summary>
        /// <param name="playerSpeed"></param>
        /// <param name="otherSpeed"></param>
        public void ShowSpeedArrow(float playerSpeed, float otherSpeed)
        {
            // On a tie, for example 200 against 200, playerFaster is false and the opponent's
            // arrow shows.
            bool playerFaster = playerSpeed > otherSpeed;
            _playerSpeedArrow.active = playerFaster;
            _otherSpeedArrow.active = !playerFaster;
        }
    }
}
