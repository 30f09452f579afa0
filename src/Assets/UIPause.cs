/*
 * Runs the in-race pause menu. Show freezes time through OnPause, subscribes to ad messages and
 * rewinds the four tweens. The tweens replay at once when no fullscreen ad will appear, or later
 * when one closes. Continue, restart and quit each unpause and hide the menu; restart
 * reinitialises the race, and quit ends it through UIManager and clears the race state.
 */
using UnityEngine;
using DoodleServices;

namespace belviren
{
	public class UIPause : UIBase<UIPause>
	{
		private GameObject continueBtn;
        private GameObject restartBtn;
		private GameObject quitBtn;
		private GameObject pauseLabel;

		public override void Init (GameObject panel)
		{
			base.Init(panel);

			pauseLabel = panel.transform.Find("pause_prompt_pause_t1").gameObject;
			continueBtn = panel.transform.Find("pause_prompt_pause_bt_continue").gameObject;
			restartBtn = panel.transform.Find("pause_prompt_pause_bt_restart").gameObject;
			quitBtn = panel.transform.Find("pause_prompt_pause_bt_quit").gameObject;

			// The menu starts hidden right after setup.
			Hide();
		}

		public override void HandleAction(NGUIClick uiEvent)
		{
			GameObject obj = uiEvent.gameObject;
			switch (obj.name)
			{
			// The racing screen's pause button calls only OnPause(true), not Show. It skips the ad
			// subscription and the tween rewind.
			case "Racing-lauch_ybp_Pause":
                OnPause(true);
				break;
			case "pause_prompt_pause_bt_continue":
				OnPause(false);
				Hide();
				break;
			case "pause_prompt_pause_bt_quit":
				OnQuitGame();
				break;
			case "pause_prompt_pause_bt_restart":
                OnPause(false);
				Hide();
                UIRacing.Instance.Hide();
				CarManager.Instance.InitRacingCarInfo();
				break;
			}
		}

        public void ChangeBtnPos()
        {
            GameDefine.RePlayTweenAnim(continueBtn);
            GameDefine.RePlayTweenAnim(restartBtn);
            GameDefine.RePlayTweenAnim(quitBtn);
            GameDefine.RePlayTweenAnim(pauseLabel);
        }

        private void OnQuitGame()
        {
            UIManager.Instance.OnQuitGame();
            OnPause(false);
            Hide();
            UIRacing.Instance.Hide();
            CarManager.Instance.GetCarMove.RacingState = RacingState.None;
        }

        /// <summary>
        /// A timeScale of 0 freezes time-based updates and 1 restores them. The panel is forced
        /// active if SetActiveRecursively left it inactive. Sound is muted while paused and comes
        /// back on unpause only if the saved preference is 1. The preference is then written back,
        /// turning any other value into 0.
        /// </summary>
        private void OnPause(bool value)
        {
            uiPanel.SetActiveRecursively(value);
            Time.timeScale = value ? 0 : 1;
            if (value && !uiPanel.active)
            {
                uiPanel.active = true;
            }
            if (value)
            {
                DoodlePlatform.ShowExitAds();
            }
            else
            {
                DoodlePlatform.HideExitAds();
            }
            bool isOpenSound = PlayerPrefs.GetInt("IsOpenSound") == 1;
            AudioManager.Instance.SetPlaySound(!value && isOpenSound);
            PlayerPrefs.SetInt("IsOpenSound", isOpenSound ? 1 : 0);
        }

        public override void Show()
        {
            this.OnPause(true);
            base.Show();
            // Hide removes this handler. Calling Show twice without Hide would add it twice.
            UnityHandler.Instance.onHandle += HandleADSMessage;

            // The tweens are rewound and disabled so the elements wait at their start until
            // ChangeBtnPos replays them.
            pauseLabel.GetComponent<TweenAnchor>().ResetToBeginning();
            pauseLabel.GetComponent<TweenAnchor>().enabled=false ;
            continueBtn.GetComponent<TweenAnchor>().ResetToBeginning();
            continueBtn.GetComponent<TweenAnchor>().enabled = false;
            quitBtn.GetComponent<TweenAnchor>().ResetToBeginning();
            quitBtn.GetComponent<TweenAnchor>().enabled = false;
            restartBtn.GetComponent<TweenAnchor>().ResetToBeginning();
            restartBtn.GetComponent<TweenAnchor>().enabled = false;
            if (LocalDataManager.Instance.IsNotNeedShowAds || !DoodlePlatform.IsFullScreenSmallIsReady())
            {
                ChangeBtnPos();
            }
        }

        private void HandleADSMessage(Message message)
        {
            if (message == Message.onFullScreenClosed)
            {
                ChangeBtnPos();
            }
        }

        public override void Hide()
        {
            base.Hide();
            UnityHandler.Instance.onHandle -= HandleADSMessage;
        }
	}
}
