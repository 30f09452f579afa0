/*
 * Drives the racing heads-up display. Init looks up the dashboard, countdown, top-bar and prompt
 * objects under the given root and caches them in fields, so it must run before Show, which resets
 * them for a new race. During the start sequence the caller passes an RPM offset to countdown and
 * readyToGo, and that offset is sorted into a 0–5 light index through changePoint. The index, kept
 * in k_PointIndicator, then decides tutorial pauses, the gear tip and the shift rating that
 * onGearClick shows. Gas, gear and nitro presses are forwarded to CarManager's car mover, but
 * input is ignored while isAnim is set during the intro that Show starts.
 */
using belviren;
using UnityEngine;
using System.Collections;
using DoodleServices;

namespace belviren {
public class UIRacing : UIBase<UIRacing>
{
    /// <summary>
    /// One entry per RPM light, filled in setupDashBoard. changePoint lights the first index
    /// entries.
    /// </summary>
    GameObject[] point_indicator = new GameObject[5];
    /// <summary>
    /// Shift prompts in the order early, good, perfect, late. onGearClick picks one from
    /// k_PointIndicator.
    /// </summary>
    GameObject[] shift = new GameObject[4];
    /// <summary>
    /// Launch prompts: element 0 is good and element 1 is perfect, chosen by readyToGo from the RPM
    /// offset.
    /// </summary>
    GameObject[] launch = new GameObject[2];
    UILabel label_GameTime;
    UISprite progress_myCar;
    UISprite progress_otherCar;
    public GameObject label_text;
    /// <summary>
    /// Display time passed to showText for the prompt currently stored in label_text.
    /// </summary>
    public float  text_time = 0;
    /// <summary>
    /// Race time in seconds. onGameTimeChange adds to it and Show resets it to zero.
    /// </summary>
    public float gameTime = 0f;
    public UILabel label_tacho;
    public UILabel label_speed;
    public UILabel label_gear;
    public GameObject Pointer;
    public GameObject N2o;
    public GameObject N2oButton;
    public GameObject button_gas;
    public GameObject button_gears;
    GameObject top;
    GameObject pauseContainer;
    GameObject gearTip;
    UISprite dahua;
    UISprite nitro;
    GameObject screenObj;
    private Transform greenPointer;
    private Color nitroDisableColor = new Color(173f / 255, 158f / 255, 150f / 255);

    #region CountDown
    GameObject m_DashBoardGroup;
    GameObject m_CountdownGroup;
    GameObject[] m_CountdownTime = new GameObject[4];
    #endregion
    public GameObject label_ES;
    public GameObject label_GL;
    public GameObject label_GS;
    public GameObject label_LS;
    public GameObject label_PL;
    public GameObject label_PS;
    public GameObject label_EL;
    public GameObject label_LL;

    #region Prompt
    GameObject m_PromptGroup;
    #endregion

    /// <summary>
    /// Current RPM light index from 0 to 5, written only by changePoint when the index changes. A
    /// value of 4 is the perfect-shift band and 5 is over-revving.
    /// </summary>
    public int k_PointIndicator;
    /// <summary>
    /// Blocks both input handlers until OnFinishAnim clears it, after the intro tweens that Show
    /// starts.
    /// </summary>
    private bool isAnim = true;

	private Color dahuaActiveColor = new Color(181f / 255, 252f / 255, 1, 1);
	private Color dahuaDisActiveColor = new Color(124f / 255, 173f / 255, 175f / 255, 1);
	private Color nitroActiveColor = new Color(228f / 255, 247f / 255, 1, 1);
	private Color nitroDisActiveColor = new Color(185f / 255, 205f / 255, 213f / 255, 1);

    /// <summary>
    /// The setup helpers run first because the lines after them and Show rely on the fields they
    /// assign. screenObj must be found before HideScreen runs at the end.
    /// </summary>
    public override void Init(GameObject root)
    {
        uiPanel = root;

        setupDashBoard(uiPanel);
        setupCountDown(uiPanel);
        setupTopPanel(uiPanel);
        setupToast(uiPanel);

        screenObj = uiPanel.transform.Find("ScreenBG").gameObject;

        gearTip = uiPanel.transform.Find("GearTip").gameObject;

        shift[0] = uiPanel.transform.Find("Racing-lauch_lauch_prompt/Racing-lauch_early_shift").gameObject;
        shift[1] = uiPanel.transform.Find("Racing-lauch_lauch_prompt/Racing-lauch_good_shift").gameObject;
        shift[2] = uiPanel.transform.Find("Racing-lauch_lauch_prompt/Racing-lauch_perfect_shift").gameObject;
        shift[3] = uiPanel.transform.Find("Racing-lauch_lauch_prompt/Racing-lauch_late_shift").gameObject;
        launch[0] = uiPanel.transform.Find("Racing-lauch_lauch_prompt/Racing-lauch_good_launch").gameObject;
        launch[1] = uiPanel.transform.Find("Racing-lauch_lauch_prompt/Racing-lauch_perfect_launch").gameObject;
		 
		// The skid and nitro sprites start in their inactive colours. setSkid and ActiveNitroState
		// later use each sprite's UITweener enabled flag as its on/off state.
		dahua = uiPanel.transform.Find("Racing-lauch_ybp/Racing-lauch_ybp_slip").GetComponent<UISprite>();
		dahua.color = dahuaDisActiveColor;
		nitro = uiPanel.transform.Find("Racing-lauch_ybp/Racing-lauch_gas_n2obg").GetComponent<UISprite>();
		nitro.color = nitroDisActiveColor;
        HideScreen();
    }

    public void ShowScreen()
    {
        if (!screenObj.active)
        {
            screenObj.active = true;
        }
    }
    public void HideScreen()
    {
        if (screenObj.active)
        {
            screenObj.active = false;
        }
    }

    /// <summary>
    /// The tweener's enabled flag serves as the state, so repeated calls with the same value do
    /// nothing. Turning nitro on replays the sprite's tween and starts the button's tween. Turning
    /// it off stops both and also hides the nitro button.
    /// </summary>
    public void ActiveNitroState(bool state)
    {
		if (state) {
			if (!nitro.GetComponent<UITweener>().enabled) {
				nitro.color = nitroActiveColor;
				nitro.GetComponent<UITweener>().enabled = true;
				GameDefine.RePlayTweenAnim(nitro.gameObject);
				N2oButton.GetComponent<UITweener>().enabled = true;
				
			}
		} else {
			if (nitro.GetComponent<UITweener>().enabled) {
				nitro.color  = nitroDisActiveColor; 
				nitro.GetComponent<UITweener>().enabled = false;
				N2oButton.GetComponent<UITweener>().enabled = false;
                N2oButton.active = false;
			}
		}
    }

	/// <summary>
	/// Called with state true on press and false on release. Gas forwards both edges to the car
	/// mover. Gears only act on a press while the race is Running and the camera end time has not
	/// been reached.
	/// </summary>
	public void HandleActionPressed(GameObject button, bool state)
	{
		 if (isAnim) return;

		 switch(button.name)
		 {
		 	case "Racing-lauch_gas01":
				SingletonObject<CarManager>.Instance.GetCarMove.onGasPressed(state);
			break;
			case "Racing-lauch_gears01":
				// Gear presses are swallowed while the nitro guide from UICourse is showing.
				if (Singleton<UICourse>.Instance.IsNtoRacingGuidShow) return;
				if (SingletonObject<CarManager>.Instance.GetCarMove.RacingState == RacingState.Running
					 && SingletonObject<CarManager>.Instance.GetCarMove.IsCameraEndTime() == false && state) {
					// The first valid gear press dismisses the gear tip that changePoint may have
					// shown.
					if (gearTip.active) {
						gearTip.SetActiveRecursively(false);
					} 

					// While the course is unfinished and its index is 5 or lower, an accelerate is
					// allowed only in the perfect band (light 4), or above it in first gear. It
					// also resets Time.timeScale to 1 and hides the course panel.
					if (DataManager.Instance.dataPlayerInfo.m_IsFinishCourse == false)
					{
						if (DataManager.Instance.dataPlayerInfo.m_CourseIndex <= 5)
						{
							if (Singleton<UICourse>.Instance.IsCurrentCourseActive())
							{
								if (k_PointIndicator == 4)
								{
									if (SingletonObject<CarManager>.Instance.GetCarMove.CanAccelerate()) {
										SingletonObject<CarManager>.Instance.GetCarMove.Accelerate();
										SingletonObject<CarManager>.Instance.GetCarMove.ChangeFov();
									}
							       Time.timeScale = 1f;
							       Singleton<UICourse>.Instance.Hide();
						        }
								if (SingletonObject<CarManager>.Instance.GetCarMove.GetGear() == 1 && k_PointIndicator > 4)
								{
									if (SingletonObject<CarManager>.Instance.GetCarMove.CanAccelerate()) {
										SingletonObject<CarManager>.Instance.GetCarMove.Accelerate();
										SingletonObject<CarManager>.Instance.GetCarMove.ChangeFov();
									}
									Time.timeScale = 1f;
									Singleton<UICourse>.Instance.Hide();
								}
							}
							else
							{
									// With no course step active, only an over-rev index (above 4)
									// accelerates here.
									if (k_PointIndicator > 4 && SingletonObject<CarManager>.Instance.GetCarMove.CanAccelerate()) {
										SingletonObject<CarManager>.Instance.GetCarMove.Accelerate();
										SingletonObject<CarManager>.Instance.GetCarMove.ChangeFov();
									}
							}
						}

						// From course index 5 onward, any press that CanAccelerate allows goes
						// through, whatever the light index is.
						if (DataManager.Instance.dataPlayerInfo.m_CourseIndex >= 5)
						{
							 if (SingletonObject<CarManager>.Instance.GetCarMove.CanAccelerate())
							 {
								SingletonObject<CarManager>.Instance.GetCarMove.Accelerate();
								SingletonObject<CarManager>.Instance.GetCarMove.ChangeFov();
							 }
						}
					}
					else
					{
						if (SingletonObject<CarManager>.Instance.GetCarMove.CanAccelerate()) {
							SingletonObject<CarManager>.Instance.GetCarMove.Accelerate();
							SingletonObject<CarManager>.Instance.GetCarMove.ChangeFov();
						}
					}
				}
			break;
		 }
	}

    /// <summary>
    /// Click handler for nitro, suspend and pause. Like HandleActionPressed, it returns early while
    /// isAnim is set.
    /// </summary>
    public override void HandleAction(NGUIClick uiEvent)
    {
		if (isAnim) return;
		       switch (uiEvent.gameObject.name)
			{
				case "Racing-lauch_N2O01":
					// When the nitro guide is at state 3, this press closes the guide, resets
					// timeScale to 1 and marks it FINISH. Because of that, the check below can
					// fire nitro on the same click.
					if (SingletonObject<LocalDataManager>.Instance.IsFinishNtoGuid == 3) {
						Singleton<UICourse>.Instance.Hide();
						Time.timeScale = 1f;
						SingletonObject<LocalDataManager>.Instance.IsFinishNtoGuid = (int)GUIDState.FINISH;
					}

					// Nitro is used only after the guide is finished, while Running, before camera
					// end time, and never in Daily mode. Show also hides the button in Daily mode.
					if (SingletonObject<LocalDataManager>.Instance.IsFinishNtoGuid == (int)GUIDState.FINISH && SingletonObject<CarManager>.Instance.GetCarMove.RacingState == RacingState.Running
					&& SingletonObject<CarManager>.Instance.GetCarMove.IsCameraEndTime() == false 
					&& SingletonObject<GameManager>.Instance.raceMode != RacingMode.Daily)
					{
						SingletonObject<CarManager>.Instance.GetCarMove.UseNitrogen();
					}
				break;
			case "Racing-lauch_suspend01":
				SingletonObject<GameManager>.Instance.ReturnMainPageScene();
				break;
			case "Racing-lauch_ybp_Pause":
				Singleton<UIPause>.Instance.Show();
                break;
			default:
				break;
			}
    }

    void OnQuitGame()
    {
        SingletonObject<UIManager>.Instance.OnQuitGame();
        OnPause(false);
        Hide();
    }

    /// <summary>
    /// true freezes game time with timeScale 0, makes sure the panel is visible, shows the pause
    /// container and shows exit ads. false restores a timeScale of 1 and hides them.
    /// </summary>
    public void OnPause(bool value)
    {
        Time.timeScale = value ? 0 : 1;
        if (value && !uiPanel.active)
        {
            uiPanel.active = true;
        }
        pauseContainer.SetActiveRecursively(value);
        if (value)
        {
            DoodlePlatform.ShowExitAds();
        }
        else
        {
            DoodlePlatform.HideExitAds();
        }

    }

    /// <summary>
    /// Runs as a coroutine on UIManager, started from Show. It first queues course and career
    /// dialog prompts, then after 1.3 seconds clears isAnim to enable input. WaitForSeconds uses
    /// scaled time, so a timeScale of 0 holds the wait.
    /// </summary>
    IEnumerator OnFinishAnim()
    {
        if(DataManager.Instance.dataPlayerInfo.m_IsFinishCourse == false)
        {
            if (DataManager.Instance.dataPlayerInfo.m_CourseIndex == 0) {
                DoodlePlatform.ShowAds();
            }
            // Course prompts continue only while the course index is below 8 and the course is not
            // finished.
            if (DataManager.Instance.dataPlayerInfo.m_CourseIndex < 8) {
                Singleton<UICourse>.Instance.ShowNextCourse(); 
            }
        }

        if (SingletonObject<GameManager>.Instance.raceMode == RacingMode.Career)
        {          
            // The career dialog is offered only for a career race not yet raced, and only if the
            // refreshed dialog list is not empty.
            if (DataManager.Instance.dataModeCareer.m_ModeCareerNow.m_IsRaced == 0)
            {
                DataManager.Instance.dataDialog.RefreshDialogNowForCareerMode();
                if (DataManager.Instance.dataDialog.dialogNowForCareerModeNow.Count > 0)
                {
                    DataDialogOne dialogOne = DataManager.Instance.dataDialog.GetDialogDataInList();
                    Singleton<UICourse>.Instance.ShowDialog(dialogOne);
                }
            }
        }
        yield return new WaitForSeconds(1.3f);
        isAnim = false;
    }

    //Dashing
    private void setupDashBoard(GameObject uiRoot)
    {
        Transform dashBoard = uiRoot.transform.Find("Racing-lauch_ybp");
        m_DashBoardGroup = dashBoard.gameObject;
        label_tacho = dashBoard.Find("Racing-lauch_lauch_02").gameObject.GetComponent<UILabel>();

		// The tacho label is hidden at setup, and Show hides it again.
		label_tacho.gameObject.active = false;

        label_speed = dashBoard.Find("Racing-lauch_lauch_03").gameObject.GetComponent<UILabel>();
        label_gear = dashBoard.Find("Racing-lauch_lauch_04").gameObject.GetComponent<UILabel>();

		N2oButton = uiRoot.transform.Find("N2O/Racing-lauch_N2O01").gameObject;
        // Local variable that shadows the dahua field. The field itself is assigned in Init.
        GameObject dahua = dashBoard.Find("Racing-lauch_ybp_slip").gameObject;
        N2o = dashBoard.Find("Racing-lauch_ybp_n2o").gameObject;
        Pointer = dashBoard.Find("Racing-lauch_ybp02").gameObject;
        greenPointer = dashBoard.Find("Racing-lauch_ybp03");
		button_gas = uiRoot.transform.Find("Racing-lauch_gas01").gameObject;
        button_gears = dashBoard.Find("Racing-lauch_gears01").gameObject;
        // The lights sit two levels down. Array order 0–4 matches the light number suffix 101–105.
        Transform pointbg = dashBoard.Find("Racing-lauch_ybplight").Find("Racing-lauch_ybplight1");
        point_indicator[0] = pointbg.Find("Racing-lauch_ybplight101").gameObject;
        point_indicator[1] = pointbg.Find("Racing-lauch_ybplight102").gameObject;
        point_indicator[2] = pointbg.Find("Racing-lauch_ybplight103").gameObject;
        point_indicator[3] = pointbg.Find("Racing-lauch_ybplight104").gameObject;
        point_indicator[4] = pointbg.Find("Racing-lauch_ybplight105").gameObject;
    }

    //Countdown_321
    private void setupCountDown(GameObject uiRoot)
    {
        Transform countdown = uiRoot.transform.Find("Racing-lauch_countdown321");
        m_CountdownGroup = countdown.gameObject;
        m_CountdownTime[0] = countdown.Find("Racing-lauch_countdown_1").gameObject;
        m_CountdownTime[1] = countdown.Find("Racing-lauch_countdown_2").gameObject;
        m_CountdownTime[2] = countdown.Find("Racing-lauch_countdown_3").gameObject;
        m_CountdownTime[3] = countdown.Find("Racing-lauch_countdown_go").gameObject;
    }

    //Notice
    private void setupToast(GameObject uiRoot)
    {
        m_PromptGroup = uiRoot.transform.Find("Racing-lauch_lauch_prompt").gameObject;
    }

    /// <summary>
    /// Shows the gas button and countdown group, then hides every countdown digit and RPM light so
    /// countdown can reveal them one at a time.
    /// </summary>
    public void beginCountdown()
    {
        button_gas.SetActiveRecursively(true);
        m_CountdownGroup.SetActiveRecursively(true);
        foreach (GameObject go in m_CountdownTime)
        {
            go.active = false;
        }
        foreach (GameObject go in point_indicator)
        {
            go.active = false;
        }
    }

    /// <summary>
    /// t counts down from 2 to 0 and shows countdown element 2 - t, so t = 2 reveals element 0 and
    /// t = 0 reveals element 2. The sound and tween play once per element because of the active
    /// check.
    /// </summary>
    public void countdown(int t, float rpmOffset)
    {
        if (t < 3)
        {
            if (m_CountdownTime[2 - t].active == false)
            {
                m_CountdownTime[2 - t].active = true;
                SingletonObject<AudioManager>.Instance.PlayFX_race_startlight1();
                GameDefine.RePlayTweenAnim(m_CountdownTime[2 - t]);
            }
        }

		// Thresholds are tested from high to low, and the first one the offset exceeds gives light
		// index 5 minus its position. For example, 300 gives 5, 0 gives 4 (the perfect band),
		// -1000 gives 3, -3000 gives 1 and -4000 gives 0.
		int[] rpmThresholds = new int[] {250, -250, -1250, -2250, -3250, int.MinValue};

        for (int index = 0; index < rpmThresholds.Length; index++)
        {
            if (rpmOffset > rpmThresholds[index]) {
                changePoint(rpmThresholds.Length - 1 - index);
                break;  
            }    
        }
    }

    /// <summary>
    /// Shows the go element once, with sound and tween, and hides the green pointer. It then
    /// enables the nitro collider and swaps the gas button for the gear button.
    /// </summary>
    public void readyToGo(float rpmOffset)
    {
        if (m_CountdownTime[3].active == false)
        {
            m_CountdownTime[3].active = true;
            SingletonObject<AudioManager>.Instance.PlayFX_race_startlight2();
            GameDefine.RePlayTweenAnim(m_CountdownTime[3]);
			if (greenPointer.gameObject.active) {
				greenPointer.gameObject.SetActiveRecursively(false);
			}
        }

		setN2oButton(true);

		button_gas.SetActiveRecursively(false);
        button_gears.active = true;

        // These bands match countdown's thresholds. An offset in (-250, 250] gives a perfect
        // launch and one in (-1250, -250] gives a good launch. Offsets above 250 or at -1250 and
        // below show no launch prompt.
        if (rpmOffset > 250f) {
        }else if (rpmOffset > -250f) { //perfect
            showText(launch[1], 3f);
        }else if (rpmOffset > -1250f) { //good
            showText(launch[0], 3f);
        }else {
        } 
    }

    private void setupTopPanel(GameObject root)
    {
        top = uiPanel.transform.Find("Racing-lauch_lauch_top").gameObject;
        label_GameTime = top.transform.Find("Racing-lauch_lauch_01").gameObject.GetComponent<UILabel>();
        progress_myCar = top.transform.Find("Racing-lauch_jdt01").gameObject.GetComponent<UISprite>();
        progress_otherCar = top.transform.Find("Racing-lauch_jdt03").gameObject.GetComponent<UISprite>();
    }

    public void onGameTimeChange(float time)
    {
        gameTime += time;
        // f3 keeps three decimals, so 12.3456 seconds shows as 12.346.
        label_GameTime.text = "" + gameTime.ToString("f3");
	}

	public void onMyCarProgress(float progress)
    {
        // Expects a fill fraction from 0 to 1. Show resets both bars to 0.
        progress_myCar.fillAmount = progress;
    }

	public void onMatchCarProgress(float progress)
    {
        progress_otherCar.fillAmount = progress;
    }

    /// <summary>
    /// Starts the input lock and intro coroutine, then resets prompts, lights, skid and nitro
    /// states, race time, gear label and progress bars for a fresh race.
    /// </summary>
    public override void Show()
    {
        base.Show();
        isAnim = true;
        SingletonObject<UIManager>.Instance.StartCoroutine(OnFinishAnim());

        for (int i = 0; i < point_indicator.Length; i++)
        {
            point_indicator[i].active = false;
        }
        label_GameTime.text = "" + 0f.ToString("f3");
        m_CountdownGroup.SetActiveRecursively(false);
        for (int i = 0; i < shift.Length; i++)
        {
            shift[i].SetActiveRecursively(false);
        }
		for (int i = 0; i < launch.Length; i++)
		{
			launch[i].SetActiveRecursively(false);
		}
        setSkid(false);
        setN2o(false);
		N2o.SetActiveRecursively(false);
		top.active = true;
        gameTime = 0f;
        label_gear.text = "1";
        progress_myCar.fillAmount = 0f;
        progress_otherCar.fillAmount = 0f;
        gearTip.SetActiveRecursively(false);
        ReplayTweenAnimation();
        N2oButton.GetComponent<UITweener>().enabled = false;
        if (point_indicator[4].GetComponent<TweenAlpha>().enabled)
        {
            point_indicator[4].GetComponent<TweenAlpha>().enabled = false;
        }
        HideScreen();
        ActiveNitroState(false);

        // The nitro button is greyed out and hidden when the current car's part entry at index 3
        // is zero or the race is Daily mode. Otherwise it is shown in white.
        if (DataManager.Instance.dataCarInfo.carInfoNow.m_PartNow[3] == 0 
        || SingletonObject<GameManager>.Instance.raceMode == RacingMode.Daily)
        {
            N2oButton.GetComponent<UISprite>().color = nitroDisableColor;
            N2oButton.active = false;
        }
        else
        {
			N2oButton.GetComponent<UISprite>().color = Color.white;
            N2oButton.active = true;
        }

		float rotateY = 15f;
		if (!greenPointer.gameObject.active) {
			greenPointer.gameObject.SetActiveRecursively(true);
		}
		// The pointer rotates clockwise by 210 degrees per 9000 units of the car physics VG value,
		// starting from 15 degrees. For example, VG 4500 gives 15 - 105 = -90 degrees on Z.
		greenPointer.localEulerAngles = new Vector3(0f, 0f, rotateY - SingletonObject<CarManager>.Instance.GetCarMove.m_Car.getPhysics().VG / 9000f * 210f);

        label_tacho.gameObject.active = false;
    }

    /// <summary>
    /// Replays the intro tweens on the same four objects whose TweenAnchors RepositionTweenAnchor
    /// rewinds.
    /// </summary>
    private void ReplayTweenAnimation()
    {
		GameDefine.RePlayTweenAnim(m_DashBoardGroup);
		GameDefine.RePlayTweenAnim(button_gas);
		GameDefine.RePlayTweenAnim(top);
		GameDefine.RePlayTweenAnim(N2oButton.transform.parent.gameObject);
    }

    public void RepositionTweenAnchor()
    {
        TweenAnchor TA_DashingGroup = m_DashBoardGroup.GetComponent<TweenAnchor>();
        TA_DashingGroup.ResetToBeginning();

        TweenAnchor TA_button_gas = button_gas.GetComponent<TweenAnchor>();
        TA_button_gas.ResetToBeginning();

        TweenAnchor TA_top = top.GetComponent<TweenAnchor>();
        TA_top.ResetToBeginning();

		TweenAnchor TA_N2OButton = N2oButton.transform.parent.GetComponent<TweenAnchor>();
		TA_N2OButton.ResetToBeginning();
    }

    /// <summary>
    /// Only one prompt is visible at a time. The previous label_text is hidden before the new one
    /// is stored, shown and tweened.
    /// </summary>
    public void showText(GameObject lt,float time)
    {
        if (label_text != null)
        {
            label_text.SetActiveRecursively(false);
        }
        label_text = lt;
        lt.SetActiveRecursively(true);
        GameDefine.RePlayTweenAnim(lt);
        text_time = time;
    }

    /// <summary>
    /// The gear-tip check runs before k_PointIndicator is updated, because it compares the new
    /// index with the old one. The tip appears only when the index rises into 4 from below, or goes
    /// above 4 while in first gear.
    /// </summary>
    public void changePoint(int index)
    {
        // Set Gear Tip 
        if (SingletonObject<CarManager>.Instance.GetCarMove.RacingState == RacingState.Running
            &&  DataManager.Instance.dataPlayerInfo.m_CourseIndex >= 5) {
            if (SingletonObject<CarManager>.Instance.GetCarMove.IsMaxGear() == false) {
                if (index == 4 && gearTip.active == false && k_PointIndicator < index) {
                    gearTip.SetActiveRecursively(true);
                }

                if (SingletonObject<CarManager>.Instance.GetCarMove.GetGear() == 1 && index > 4 && gearTip.active == false)
                {
                    gearTip.SetActiveRecursively(true);
                }
            }

            // Index 5 makes the fifth light blink through its TweenAlpha. Outside Running or
            // before course 5, the blink is turned off.
            if (index == 5 &&  point_indicator[4].GetComponent<TweenAlpha>().enabled == false) {
                point_indicator[4].GetComponent<TweenAlpha>().enabled = true;
            }
        } else {
			if (point_indicator[4].GetComponent<TweenAlpha>().enabled) {
            	point_indicator[4].GetComponent<TweenAlpha>().enabled = false;
			}
        }

        //转速指示器
        if (k_PointIndicator != index)
        {
            k_PointIndicator = index;
            if (SingletonObject<CarManager>.Instance.GetCarMove.RacingState == RacingState.Running && SingletonObject<CarManager>.Instance.GetCarMove.IsCameraEndTime() == false) {
                // The tutorial pauses when the index enters 4 on course 4, or reaches 4 or more on
                // course 3. On course 3 the else branch also fires when the index stays at 4 or
                // more.
                if (index == 4 && DataManager.Instance.dataPlayerInfo.m_CourseIndex == 4) {
                    Singleton<UICourse>.Instance.ShowNextCourseAndPauseGame();
                }
                if (index >= 4 && DataManager.Instance.dataPlayerInfo.m_CourseIndex == 3) {
                    Singleton<UICourse>.Instance.ShowNextCourseAndPauseGame();
                }
            }
			
        }else if (SingletonObject<CarManager>.Instance.GetCarMove.RacingState == RacingState.Running 
        && index >= 4 && DataManager.Instance.dataPlayerInfo.m_CourseIndex == 3) {
			Singleton<UICourse>.Instance.ShowNextCourseAndPauseGame();
		}

        // Lights below the index are turned on. At index 5 the fourth light is turned off, so
        // lights 0, 1, 2 and 4 end up lit.
        for (int i = 0; i < point_indicator.Length; i++)
        {
            if (i < index)
            {
                point_indicator[i].active = true;
            }
            else
            {
                point_indicator[i].active = false;
            }
			if (index >= 5) {
				point_indicator[3].active = false;
			}
        }
    }

    /// <summary>
    /// Rates the shift by the light index at the moment of the click. 4 is perfect and 3 is good,
    /// and both increment game statistics. 2 is early and 5 is late. Indices 0 and 1 show nothing.
    /// </summary>
    public void onGearClick(int current_gear)
    {
        label_gear.text = "" + current_gear;
        switch (k_PointIndicator) {
            case 4:
                showText(shift[2], 3f);      
                SingletonObject<GameManager>.Instance.m_gameInfo.m_perfectShiftTime++;
                break;
            case 3:
                showText(shift[1], 3f);
                SingletonObject<GameManager>.Instance.m_gameInfo.m_goodShiftTime++;
                break;
            case 2:
                showText(shift[0], 3f);
                break;
            case 5:
                showText(shift[3], 3f);
                break;
            default:
                break;
        }
    }

	public void setSkid(bool state)
	{
		if (state == true) {
			if (!dahua.GetComponent<UITweener>().enabled) {
				dahua.color = dahuaActiveColor;
				dahua.GetComponent<UITweener>().enabled = true;
				GameDefine.RePlayTweenAnim(dahua.gameObject);
			}
		}
		else {
			if (dahua.GetComponent<UITweener>().enabled) {
				dahua.color = dahuaDisActiveColor;
				dahua.GetComponent<UITweener>().enabled = false;
			}
		}
	}

	public void setN2o(bool state)
	{
        if (state == true)
        {
			// The nitro gauge is tinted orange while active and reset to white otherwise.
			N2o.GetComponent<UISprite>().color = new Color(1f, 144f / 255f, 0f);
        }
        else { 
			N2o.GetComponent<UISprite>().color = new Color(1f, 1f, 1f);
        }
	}

    /// <summary>
    /// Toggles only the collider, so the button stays visible but ignores clicks when false.
    /// </summary>
    public void setN2oButton(bool state)
    {
		N2oButton.GetComponent<BoxCollider>().enabled = state;
    }

    void OnUpdate()
    {
              switch (SingletonObject<CarManager>.Instance.GetCarMove.RacingState)
        {
            case RacingState.ShowTime:
                break;
            case RacingState.StartEngine:
                break;

            case RacingState.CountDown:
                break;

            case RacingState.Running:
             break;

            case RacingState.FinalPhase:
                break;

            case RacingState.Concllusion:

                break;
        }
    }


}
}
