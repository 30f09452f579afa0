/*
 * Drives an exit-confirmation panel. Show pauses the game by setting Time.timeScale to 0 while the
 * platform exit ads are up, and Hide hides those ads and restores scale 1. The Yes, No and
 * MoreGame buttons quit the application, close the panel or open the platform's more-games page.
 */
using System.Runtime.CompilerServices;
using System.Timers;
using UnityEngine;
using DoodleServices;

namespace belviren
{
	public class UIExitGame:UIBase<UIExitGame>
	{
		public UIExitGame()
		{
		}

		public override void Init(GameObject panel)
		{
			base.Init(panel);
			// The panel starts hidden and is only displayed through Show.
			panel.SetActiveRecursively(false);
		}

		/// <summary>
		/// Dispatches on the clicked object's name; any name other than the three buttons is
		/// ignored.
		/// </summary>
		public override void HandleAction(NGUIClick uiEvent)
		{
			switch (uiEvent.gameObject.name)
			{
			case "Yes":
			{
				Application.Quit();
				break;
			}
			case "No":
			{
				this.Hide();
				break;
			}
			case "MoreGame":
			{
				DoodlePlatform.MoreGames();
				break;
			}
			}
		}

		public void ChangeBtnPos()
		{
			GameDefine.RePlayTweenAnim(this.uiPanel.transform.Find("MoreGame").gameObject);
			GameDefine.RePlayTweenAnim(this.uiPanel.transform.Find("No").gameObject);
			GameDefine.RePlayTweenAnim(this.uiPanel.transform.Find("Yes").gameObject);
			GameDefine.RePlayTweenAnim(this.uiPanel.transform.Find("Statement").gameObject);
		}

		/// <summary>
		/// Each of the four tweened children is rewound and disabled first, so its TweenAnchor
		/// plays again only when ChangeBtnPos replays it. That happens only when ads are switched
		/// off or the small full-screen ad is not ready.
		/// </summary>
		public override void Show()
		{
			base.Show();
			this.uiPanel.transform.Find("MoreGame").GetComponent<TweenAnchor>().ResetToBeginning();
			this.uiPanel.transform.Find("MoreGame").GetComponent<TweenAnchor>().enabled = false;
			this.uiPanel.transform.Find("No").GetComponent<TweenAnchor>().ResetToBeginning();
			this.uiPanel.transform.Find("No").GetComponent<TweenAnchor>().enabled = false;
			this.uiPanel.transform.Find("Yes").GetComponent<TweenAnchor>().ResetToBeginning();
			this.uiPanel.transform.Find("Yes").GetComponent<TweenAnchor>().enabled = false;
			this.uiPanel.transform.Find("Statement").GetComponent<TweenAnchor>().ResetToBeginning();
			this.uiPanel.transform.Find("Statement").GetComponent<TweenAnchor>().enabled = false;
			if (SingletonObject<LocalDataManager>.Instance.IsNotNeedShowAds || !DoodlePlatform.IsFullScreenSmallIsReady())
			{
				this.ChangeBtnPos();
			}
			DoodlePlatform.ShowExitAds();
			Time.timeScale = 0f;
		}

		public override void Hide()
		{
			base.Hide();
			DoodlePlatform.HideExitAds();
			Time.timeScale = 1f;
		}
	}
}
