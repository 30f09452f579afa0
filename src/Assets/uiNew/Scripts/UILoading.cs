/*
 * Fills a loading screen with the upcoming race's car level, mode name, distance label and a
 * random tip. Init caches the labels and sprites by child path and fills them straight away
 * through InitRacingInfoData. HideRacingInfo and ShowRacingInfo then toggle the info block and the
 * whole panel.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace belviren
{
	public class UILoading:UIBase<UILoading>
	{
		private UILabel _carLevel;

		private UILabel _modeLength;

		private UISprite _progressBar;

		private UISprite _progressBarBack;

		private UILabel _tips;

		private UILabel _modeTypeLabel;

		private GameObject _statementObj;

		public UILoading()
		{
		}

		/// <summary>
		/// Sets uiPanel itself instead of calling base.Init, and leaves the panel in whatever
		/// active state it already has.
		/// </summary>
		public override void Init(GameObject panel)
		{
			this.uiPanel = panel;
			this._carLevel = panel.transform.Find("Loading_L_RM/Loading_L_levelS").GetComponent<UILabel>();
			this._modeLength = panel.transform.Find("Loading_L_RM/Loading_L_miles/Loading_L_ahalf").GetComponent<UILabel>();
			this._tips = panel.transform.Find("Loading_L_RM/Loading_L_tips").GetComponent<UILabel>();
			this._progressBar = panel.transform.Find("Loading_L_RM/Loading_L_miles/Loading_L_progressbar").GetComponent<UISprite>();
			this._progressBarBack = panel.transform.Find("Loading_L_RM/Loading_L_miles/Loading_L_progressbar_b").GetComponent<UISprite>();
			this._modeTypeLabel = panel.transform.Find("Loading_L_RM/Loading_L_racingmode").GetComponent<UILabel>();
			this._statementObj = panel.transform.Find("Loading_L_RM").gameObject;
			this.InitRacingInfoData();
		}

		/// <summary>
		/// Each race mode reads its own length. A length of exactly 400 gives a black progress-bar
		/// back and the label "1/4", and any other value gives a white back and "1/2". A mode other
		/// than the four listed leaves the mode and length labels as they were.
		/// </summary>
		public void InitRacingInfoData()
		{
			this._carLevel.text = DataManager.Instance.dataModeCareer.m_ModeCareerNow.m_Mode_level;
			if (SingletonObject<GameManager>.Instance.raceMode == RacingMode.Career)
			{
				this._modeTypeLabel.text = "Career Mode";
				if (DataManager.Instance.dataModeCareer.m_ModeCareerNow.m_Mode_length == 400)
				{
					this._progressBarBack.color = Color.black;
					this._modeLength.text = "1/4";
				}
				else
				{
					this._progressBarBack.color = Color.white;
					this._modeLength.text = "1/2";
				}
			}
			if (SingletonObject<GameManager>.Instance.raceMode == RacingMode.Underground)
			{
				this._modeTypeLabel.text = "Underground Mode";
				this._modeLength.text = "1/4";
				this._progressBarBack.color = Color.black;
			}
			if (SingletonObject<GameManager>.Instance.raceMode == RacingMode.Regular)
			{
				this._modeTypeLabel.text = "Regular Mode";
				// Starts at 400, so a difficulty other than Easy, Normal or Hard shows the 1/4
				// layout; for example, Hard with a stored length of 800 ends as white and "1/2".
				int modeLength = 400;
				if (Singleton<UIMode>.Instance.racingDiff == RacingDifficulty.Easy)
				{
					modeLength = DataManager.Instance.dataModeRegular.m_ModeRegularEasy.m_Mode_length;
				}
				if (Singleton<UIMode>.Instance.racingDiff == RacingDifficulty.Normal)
				{
					modeLength = DataManager.Instance.dataModeRegular.m_ModeRegularNormal.m_Mode_length;
				}
				if (Singleton<UIMode>.Instance.racingDiff == RacingDifficulty.Hard)
				{
					modeLength = DataManager.Instance.dataModeRegular.m_ModeRegularHard.m_Mode_length;
				}
				if (modeLength == 400)
				{
					this._progressBarBack.color = Color.black;
					this._modeLength.text = "1/4";
				}
				else
				{
					this._progressBarBack.color = Color.white;
					this._modeLength.text = "1/2";
				}
			}
			if (SingletonObject<GameManager>.Instance.raceMode == RacingMode.Daily)
			{
				this._modeTypeLabel.text = "Daily Mode";
				if (DataManager.Instance.dataModeDaily.m_ModeDailyNow.m_Mode_Length == 400)
				{
					this._progressBarBack.color = Color.black;
					this._modeLength.text = "1/4";
				}
				else
				{
					this._progressBarBack.color = Color.white;
					this._modeLength.text = "1/2";
				}
			}
			// The integer overload of Random.Range excludes its upper bound, so tipIndex is 1 to 5
			// and each of the five tip texts can be picked.
			int tipIndex = UnityEngine.Random.Range(1, 6);
			string text = string.Empty;
			if (tipIndex == 1)
			{
				text = Singleton<GameContext>.Instance.txt_tips_1;
			}
			if (tipIndex == 2)
			{
				text = Singleton<GameContext>.Instance.txt_tips_2;
			}
			if (tipIndex == 3)
			{
				text = Singleton<GameContext>.Instance.txt_tips_3;
			}
			if (tipIndex == 4)
			{
				text = Singleton<GameContext>.Instance.txt_tips_4;
			}
			if (tipIndex == 5)
			{
				text = Singleton<GameContext>.Instance.txt_tips_5;
			}
			this._tips.text = text;
		}

		/// <summary>
		/// Deactivates only the Loading_L_RM subtree; ShowRacingInfo reactivates the whole panel
		/// recursively, which brings that subtree back.
		/// </summary>
		public void HideRacingInfo()
		{
			this._statementObj.SetActiveRecursively(false);
		}

		public void ShowRacingInfo()
		{
			this.uiPanel.SetActiveRecursively(true);
		}
	}
}
