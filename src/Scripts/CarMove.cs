// The race on /myCar: the intro, the countdown, the player's car by its stats against the mode's opponent, the finish and its rewards.
using UnityEngine;
using belviren;

public class CarMove : MonoBehaviour
{
	/// <summary>
	/// Track length in metres, static and so shared by every CarMove. The first Initialization
	/// resets it to 400. Career, Regular and Daily then set their own lengths, while the course and
	/// Underground keep 400.
	/// </summary>
	public static float END_M = 400f;
	public GameObject otherCar;
	public PlayerCar m_Car;
	public RacingState RacingState { get; set; }

	private ComputerCar m_Other;
	private CarShapeBase m_Shape;
	private CameraControlContest m_Camera;
	private DataCarInfoOne m_CarInfo;
	private string m_OtherID;
	private string m_OtherName;
	private int m_Prize;
	/// <summary>
	/// True while the course applies. It switches the race mode to None, picks the course cars and
	/// zeroes every reward.
	/// </summary>
	private bool m_Course;
	/// <summary>
	/// Whether the single nitro shot is still available this race.
	/// </summary>
	private bool m_NitroLeft;
	/// <summary>
	/// Seconds since the last SetState; the StartEngine, CountDown and FinalPhase transitions all
	/// time off it.
	/// </summary>
	private float m_StateTime;
	private float m_RaceTime;
	private float m_MaxV;

	public void Initialization()
	{
		DataManager dm = DataManager.Instance;
		DataPlayerInfo player = dm.dataPlayerInfo;
		GameManager gm = SingletonObject<GameManager>.Instance;
		RacingMode mode = gm.raceMode;
		// The course applies while it is unfinished and m_CourseIndex is below 8. The local mode
		// keeps the value read before raceMode becomes None.
		m_Course = !player.m_IsFinishCourse && player.m_CourseIndex < 8;
		if (m_Course)
		{
			gm.raceMode = RacingMode.None;
		}
		// Cars, camera, opponent, track length and prize are built on the first call only. Later
		// calls reuse them and just reset positions and state below.
		if (m_Car == null)
		{
			m_CarInfo = m_Course ? dm.dataCarInfo.GetPlayerCourseCarinfo() : dm.dataCarInfo.getOneCar(mode == RacingMode.Daily ? dm.dataModeDaily.m_ModeDailyNow.m_Vehicle_ID : player.m_Car_ID);
			m_Camera = transform.Find("CameraGO").GetComponent<CameraControlContest>();
			m_Shape = new CarShapeBase(gameObject, m_CarInfo.m_carShapeData, m_Camera.m_CameraTrans.gameObject, true, true);
			m_Car = new PlayerCar(gameObject, m_CarInfo);
			// The dataUAI row supplies the default opponent shape, time and name; the mode
			// branches below override what they need.
			DataUAIOne ai = dm.dataUAI.getOne();
			CarShapeData shape = ai.m_carShapeData;
			float time = ai.m_Time;
			m_OtherName = ai.m_Name;
			END_M = 400f;
			if (m_Course)
			{
				shape = dm.dataCarInfo.GetCompetitorCarinfo().m_carShapeData;
				time = gm.competitorDataCourseInfo.Time;
				m_OtherName = gm.competitorDataCourseInfo.License_txt;
			}
			else if (mode == RacingMode.Career)
			{
				DataModeCareerOne career = dm.dataModeCareer.m_ModeCareerNow;
				END_M = career.m_Mode_length;
				time = career.m_Time;
				m_Prize = career.m_Prize;
				m_OtherName = dm.dataCharacter.characterDic[career.m_Character_ID].m_Name;
			}
			else if (mode == RacingMode.Regular)
			{
				int diff = (int)Singleton<UIMode>.Instance.racingDiff;
				// The UIMode difficulty, where Easy, Normal and Hard are 0, 1 and 2, picks the
				// row, its time and its prize. Hard picks m_ModeRegularHard, r.m_Time_Hard and
				// r.m_Prize_Hard.
				DataModeRegularOne r = new DataModeRegularOne[] { dm.dataModeRegular.m_ModeRegularEasy, dm.dataModeRegular.m_ModeRegularNormal, dm.dataModeRegular.m_ModeRegularHard }[diff];
				END_M = r.m_Mode_length;
				time = new float[] { r.m_Time_Easy, r.m_Time_normal, r.m_Time_Hard }[diff];
				m_Prize = new int[] { r.m_Prize_Easy, r.m_Prize_Normal, r.m_Prize_Hard }[diff];
			}
			else if (mode == RacingMode.Daily)
			{
				END_M = dm.dataModeDaily.m_ModeDailyNow.m_Mode_Length;
				// The opponent's time comes from the player's car score. A score of 288 gives
				// 15.95 − √(88/22) = 13.95 s, and scores further from 200 in either direction make
				// the opponent faster.
				time = 15.95f - Mathf.Sqrt(Mathf.Abs(m_CarInfo.m_Vehicle.m_Score - 200) / 22f);
				m_Prize = dm.dataModeDailyReward.m_ModeDailyRewardNow.m_Count;
			}
			else if (mode == RacingMode.Underground)
			{
				// The streak count is capped at 5 before the cash for this vehicle level is looked
				// up.
				m_Prize = dm.dataModeUnderground.getCash(m_CarInfo.m_Vehicle.m_Vehicle_level, Mathf.Min(player.m_Player_underNum, 5));
				ServerManager server = SingletonObject<ServerManager>.Instance;
				// Without a matched player, the dataUAI opponent from above is raced.
				if (server.matcherRace != null)
				{
					time = server.GetMatchPlayerRacingTime();
					shape = server.GetMatchPlayerCarShapeData();
					m_OtherName = server.matcherRace.User.Name;
				}
			}
			m_OtherID = shape.m_Vehicle_ID;
			GameObject cam = m_Camera.m_CameraTrans.gameObject;
			// Regular races use the linear computer car and every other mode uses the shifting
			// one; both get the opponent's target time.
			m_Other = mode == RacingMode.Regular ? (ComputerCar)new LinearComputerCar(otherCar, cam, shape, time) : new ShiftComputerCar(otherCar, cam, shape, time);
			m_Camera.SetEndPosX(END_M);
		}
		// Runs on every call: the player goes to the origin, and the opponent goes to x 0 with its
		// z lane kept.
		transform.position = Vector3.zero;
		otherCar.transform.position = new Vector3(0f, 0f, otherCar.transform.position.z);
		m_Car.reset();
		m_Other.reset();
		m_Shape.ShowNitrogenEffect(false);
		m_Shape.ShowTireEffect(false);
		m_Camera.ResetStartInfo();
		gm.m_gameInfo.init();
		// Nitro is offered outside the course and the daily mode, when the car's part at index 3
		// is above level 0.
		m_NitroLeft = !m_Course && mode != RacingMode.Daily && m_CarInfo.m_PartNow[3] > 0;
		m_RaceTime = m_MaxV = 0f;
		SetState(RacingState.ShowTime);
		Singleton<UIRacing>.Instance.Show();
	}

	void SetState(RacingState state)
	{
		RacingState = state;
		m_StateTime = 0f;
	}

	public void onGasPressed(bool state)
	{
		m_Car.pressGas(state);
		if (state && m_Course && DataManager.Instance.dataPlayerInfo.m_CourseIndex == 3)
		{
			Singleton<UICourse>.Instance.HideGasTipIcon();
		}
	}

	public bool IsCameraEndTime()
	{
		return m_Camera.IsEndTime(transform.position, END_M);
	}

	public bool CanAccelerate()
	{
		// Accelerate does no checks of its own, so callers test this first.
		return RacingState == RacingState.Running && m_Car.canShift();
	}

	public void Accelerate()
	{
		m_Car.shiftGear();
		SingletonObject<AudioManager>.Instance.PlaychangeGear();
		Singleton<UIRacing>.Instance.onGearClick(m_Car.getCurrentGear());
	}

	public void ChangeFov()
	{
		m_Camera.ChangeFOV();
	}

	public int GetGear()
	{
		return m_Car.getCurrentGear();
	}

	public bool IsMaxGear()
	{
		return m_Car.getCurrentGear() == (int)m_Car.GMax;
	}

	public void UseNitrogen()
	{
		// One shot per race: the flag is cleared before the effects start, so repeat calls return
		// here.
		if (!m_NitroLeft)
		{
			return;
		}
		m_NitroLeft = false;
		m_Car.useNitro();
		m_Camera.SetNitrogenEffectTime(m_CarInfo.m_NT);
		m_Shape.ShowNitrogenEffect(true);
		UIRacing ui = Singleton<UIRacing>.Instance;
		ui.N2o.SetActiveRecursively(true);
		ui.setN2o(true);
		ui.setN2oButton(false);
		SingletonObject<AudioManager>.Instance.Play_no2_1_Sound();
		DataManager.Instance.dataPlayerInfo.UpdateAddNitroUsedNum();
	}

	// The rev lights as UIRacing.countdown lights them: 4 is the perfect window around VG, 5 over it.
	static int PointIndex(float d)
	{
		// d is R − VG. R 7100 gives d 100 and index 4; R 6500 gives 3. These bands match
		// shiftGear's 0.5 and 0.75 shift-time bands.
		return d > 250f ? 5 : d > -250f ? 4 : d > -1250f ? 3 : d > -2250f ? 2 : d > -3250f ? 1 : 0;
	}

	void Update()
	{
		float dt = Time.deltaTime;
		UIRacing ui = Singleton<UIRacing>.Instance;
		AudioManager audio = SingletonObject<AudioManager>.Instance;
		m_StateTime += dt;
		switch (RacingState)
		{
			// ShowTime returns before the rpm gauge and engine sound update below, so both stay
			// idle during the intro.
			case RacingState.ShowTime:
				if (m_Camera.IsEndShowTimeUpdate(dt))
				{
					SetState(RacingState.StartEngine);
					m_Car.startEngine();
					ui.beginCountdown();
					audio.GameWaitStart();
				}
				return;
			case RacingState.StartEngine:
				m_Car.rev(dt);
				// The engine revs for at least one second before the countdown. In course steps
				// below 3 the state does not advance here.
				if (m_StateTime > 1f && !(m_Course && DataManager.Instance.dataPlayerInfo.m_CourseIndex < 3))
				{
					SetState(RacingState.CountDown);
				}
				break;
			case RacingState.CountDown:
				m_Car.rev(dt);
				// The countdown reports seconds 0, 1 and 2 with the rpm offset from VG. Launch
				// happens on the first frame at or past 3 s, using the rpm held at that moment.
				if (m_StateTime < 3f)
				{
					ui.countdown((int)m_StateTime, m_Car.R - m_Car.VG);
					break;
				}
				ui.readyToGo(m_Car.R - m_Car.VG);
				// A launch in the perfect window (grip 1) counts toward the launch bonus.
				if (m_Car.launch())
				{
					SingletonObject<GameManager>.Instance.m_gameInfo.m_perfectLaunchTime++;
				}
				ui.ActiveNitroState(m_NitroLeft);
				m_Camera.StopBreathAnim();
				audio.ContestReadyToGo();
				SetState(RacingState.Running);
				break;
			case RacingState.Running:
			case RacingState.FinalPhase:
				Race(dt, ui, audio);
				break;
			default:
				return;
		}
		audio.carRunning(m_Car.R, 3000f, 6000f);
		// The needle turns 210° over 0–9000 rpm from +15°: Rmin 1000 gives about −8.3° and Rmax
		// 8000 about −171.7°.
		ui.Pointer.transform.localEulerAngles = new Vector3(0f, 0f, 15f - m_Car.R / 9000f * 210f);
	}

	void Race(float dt, UIRacing ui, AudioManager audio)
	{
		// Both cars keep moving in FinalPhase, with the player's car braking, until Finish runs.
		m_Car.updateCar(dt);
		m_Other.updateCar(dt);
		m_Shape.RotateTire(m_Car.V);
		m_Shape.ShowTireEffect(m_Car.isSkidding());
		ui.setSkid(m_Car.isSkidding());
		m_Camera.UpdateCameraRotation(dt, transform.position, otherCar.transform.position, END_M);
		m_Camera.UpdateCameraShark(m_Car.V, 100f);
		m_MaxV = Mathf.Max(m_MaxV, m_Car.V);
		ui.label_speed.text = ((int)(m_Car.V * 3.6f)).ToString();
		if (ui.text_time > 0f && (ui.text_time -= dt) <= 0f)
		{
			ui.label_text.SetActiveRecursively(false);
		}
		if (!m_Car.isNitro() && ui.N2o.active)
		{
			m_Shape.ShowNitrogenEffect(false);
			ui.setN2o(false);
			ui.N2o.SetActiveRecursively(false);
			ui.ActiveNitroState(false);
		}
		// After the line the race clock has stopped; the result shows once 2 s have passed in
		// FinalPhase.
		if (RacingState == RacingState.FinalPhase)
		{
			if (m_StateTime > 2f)
			{
				Finish(ui, audio);
			}
			return;
		}
		m_RaceTime += dt;
		ui.onGameTimeChange(dt);
		ui.changePoint(PointIndex(m_Car.R - m_Car.VG));
		// The nitro guide shows at most once. It needs unused nitro, second gear or higher, a
		// shift available and the flag below 3, and it then sets the flag to 3.
		if (m_NitroLeft && m_Car.getCurrentGear() > 1 && m_Car.canShift() && SingletonObject<LocalDataManager>.Instance.IsFinishNtoGuid < 3)
		{
			SingletonObject<LocalDataManager>.Instance.IsFinishNtoGuid = 3;
			Singleton<UICourse>.Instance.ShowNitroCourse();
		}
		float over = m_Car.getDistance() - END_M;
		ui.onMyCarProgress(Mathf.Min(1f, m_Car.getDistance() / END_M));
		if (over >= 0f)
		{
			// The frame overshoots the line, so the time spent past it is removed: 3 m over at 30
			// m/s takes off 0.1 s. The speed is floored at 1 m/s for this division.
			m_RaceTime -= over / Mathf.Max(m_Car.V, 1f);
			m_Car.brake();
			audio.PlayCrossLineSound();
			ui.ShowScreen();
			SetState(RacingState.FinalPhase);
		}
	}

	void Finish(UIRacing ui, AudioManager audio)
	{
		SetState(RacingState.Concllusion);
		float otherTime = m_Other.getRaceTime();
		// A tie goes to the opponent, since only a strictly lower time wins.
		RacingConclusion result = m_RaceTime < otherTime ? RacingConclusion.Win : RacingConclusion.Lose;
		bool win = result == RacingConclusion.Win;
		DataPlayerInfo player = DataManager.Instance.dataPlayerInfo;
		gameInfo info = SingletonObject<GameManager>.Instance.m_gameInfo;
		int prize = win ? m_Prize : 0;
		// Bonuses outside the course are 100 for a perfect launch, 50 per perfect shift and 20 per
		// good shift, paid win or lose.
		int launch = info.m_perfectLaunchTime * 100;
		int perfect = info.m_perfectShiftTime * 50;
		int good = info.m_goodShiftTime * 20;
		int assist = 0;
		if (m_Course)
		{
			prize = launch = perfect = good = 0;
		}
		else
		{
			// The extra prize applies to wins only and is added to the bonuses, so it is paid in
			// cash even when the prize itself is gold.
			assist = win ? player.GetExtraPrize(prize) : 0;
			PayRace(player, win, prize, launch + perfect + good + assist);
		}
		ui.Hide();
		audio.playShowConclusionSound();
		audio.PlayFX_UI_Conclusion();
		UIConclusion conclusion = Singleton<UIConclusion>.Instance;
		conclusion.SetPlayerCarID(m_CarInfo.m_Vehicle.m_Vehicle_ID);
		conclusion.SetOtherCarID(m_OtherID);
		conclusion.SetName(result, player.m_Player_name, m_OtherName);
		conclusion.Show(m_RaceTime, otherTime, m_MaxV * 3.6f, m_Other.getMaxSpeed(), (int)SingletonObject<GameManager>.Instance.raceMode, result);
		conclusion.RefreshRewardData(prize, launch, perfect, good, assist);
		if (!m_Course)
		{
			player.RefreshAchievementAfterRace();
		}
	}

	void PayRace(DataPlayerInfo player, bool win, int prize, int bonus)
	{
		DataManager dm = DataManager.Instance;
		RacingMode mode = SingletonObject<GameManager>.Instance.raceMode;
		// Only a daily race whose reward type is not "Cash" pays the prize in gold; the bonuses
		// stay cash.
		bool gold = mode == RacingMode.Daily && dm.dataModeDailyReward.m_ModeDailyRewardNow.m_Reward_type != "Cash";
		if (gold)
		{
			player.AddGold(prize);
		}
		if (mode == RacingMode.Underground)
		{
			// A win extends the underground streak and adds the prize to m_Player_underCash; a
			// loss resets both to 0. The prize is then zeroed, so AddCash below pays only the
			// bonuses.
			player.m_Player_underNum = win ? player.m_Player_underNum + 1 : 0;
			player.m_Player_underCash = win ? player.m_Player_underCash + prize : 0;
			player.refreshUnderground();
			prize = 0;
			if (SingletonObject<LocalDataManager>.Instance.IsFinishUndergroundModeGuid == 2)
			{
				SingletonObject<LocalDataManager>.Instance.IsFinishUndergroundModeGuid = 3;
			}
		}
		player.AddCash((gold ? 0 : prize) + bonus);
		player.m_expAdd = win ? 60 : 20;
		player.UpdatePlayerLevel();
		player.m_RaceCount++;
		player.m_RaceWinCount += win ? 1 : 0;
		player.UpdateWinCountAndRacingCount();
		// Miles are counted at 1600 m each, so a 400 m race adds 0.25.
		player.m_RaceMile += END_M / 1600f;
		player.UpdateRaceMile();
		// Races under 800 m update the 1/4 records and longer ones the 1/2 records. A negative
		// best time means none is set yet, so it is replaced outright.
		if (END_M < 800f)
		{
			player.m_TopSpeed_1_4 = Mathf.Max(player.m_TopSpeed_1_4, m_MaxV * 3.6f);
			player.m_BestTime_1_4 = player.m_BestTime_1_4 < 0f ? m_RaceTime : Mathf.Min(player.m_BestTime_1_4, m_RaceTime);
			player.UpdateTopSpeed_1_4();
			player.UpdateBestTime_1_4();
		}
		else
		{
			player.m_TopSpeed_1_2 = Mathf.Max(player.m_TopSpeed_1_2, m_MaxV * 3.6f);
			player.m_BestTime_1_2 = player.m_BestTime_1_2 < 0f ? m_RaceTime : Mathf.Min(player.m_BestTime_1_2, m_RaceTime);
			player.UpdateTopSpeed_1_2();
			player.UpdateBestTime_1_2();
		}
		if (mode == RacingMode.Daily)
		{
			// A daily race sets its next target time one day ahead on the LocalDataManager clock.
			// It then returns before the damage step, so daily races add no damage.
			player.UpdateDailyTargetCDTime(SingletonObject<LocalDataManager>.Instance.UTCTime + System.TimeSpan.TicksPerDay);
			player.m_DailyMode_7_Win_Constant = win ? player.m_DailyMode_7_Win_Constant + 1 : 0;
			player.UpdateDailyMode_7_Win_Constant();
			if (win)
			{
				player.UpdateWinDailyModeProcess();
			}
			return;
		}
		// The damage step adds DamageNeed to the current damage, capped at 100.
		dm.dataCarInfo.UpdateCarDamageInfo(Mathf.Min(100f, m_CarInfo.m_Damage + m_CarInfo.DamageNeed), m_CarInfo.m_Vehicle_ID);
		// The race is marked as run either way. A win advances the chapter and resets failure
		// counts; a loss raises the career failure streak.
		if (mode == RacingMode.Career)
		{
			dm.dataModeCareer.m_ModeCareerNow.m_IsRaced = 1;
			if (win)
			{
				player.m_Player_chapter++;
				player.refreshChapter();
				player.ResetFailureNum();
			}
			else
			{
				player.RefreshCareerModeConstantFailureNum();
			}
		}
		else if (mode == RacingMode.Regular && !win)
		{
			player.RefreshRegularModeConstantFailureNum();
		}
		else if (mode == RacingMode.Regular)
		{
			// A regular win adds one to the chosen difficulty's counter and resets the failure
			// streaks; a regular loss takes the branch above and raises the regular failure
			// streak.
			RacingDifficulty diff = Singleton<UIMode>.Instance.racingDiff;
			player.m_Player_easy += diff == RacingDifficulty.Easy ? 1 : 0;
			player.m_Player_normal += diff == RacingDifficulty.Normal ? 1 : 0;
			player.m_Player_hard += diff == RacingDifficulty.Hard ? 1 : 0;
			player.refreshEasy();
			player.refreshNormal();
			player.refreshHard();
			player.ResetFailureNum();
		}
	}
}

/// <summary>
/// The player's car: engine rpm through the gears, power and grip against weight and drag, shift and nitro timing.
/// The fields are the values the debug panel shows (getPhysics).
/// </summary>
public class PlayerCar : CarMovementBase
{
	/// <summary>
	/// Rpm per km/h for gears one to five; in first, 50 km/h gives 120 × 50 = 6000 rpm. GMax is the
	/// number of entries.
	/// </summary>
	private static readonly float[] GEARS = { 120f, 75f, 47f, 32f, 23f };
	public float A, Amin, C, ChangeGTime, F, f, GMax, K, K1, K4, M, P, R, Rmax, Rmin, S, V, VG;
	private int m_Gear;
	/// <summary>
	/// During nitro the drive force is multiplied by 1 + m_N.
	/// </summary>
	private float m_N;
	private float m_NT;
	/// <summary>
	/// Seconds left in the current shift. While it is positive there is no drive force and no new
	/// shift.
	/// </summary>
	private float m_Shift;
	private float m_Nitro;
	/// <summary>
	/// Seconds left of the 1.5 s after launch, during which the traction limit is scaled by m_Grip.
	/// </summary>
	private float m_Launch;
	private float m_Grip;

	public PlayerCar(GameObject carBodyParent, DataCarInfoOne car) : base(carBodyParent)
	{
		M = car.m_M;
		P = car.m_P;
		S = car.m_S;
		C = car.m_C;
		K4 = car.m_k;
		m_N = car.m_N;
		m_NT = car.m_NT;
		K1 = GEARS[0];
		GMax = GEARS.Length;
		Rmin = 1000f;
		Rmax = 8000f;
		// VG is the target rpm for launching and shifting; the ±250 rpm band around it is the
		// perfect window.
		VG = 7000f;
	}

	public PlayerCar getPhysics()
	{
		return this;
	}

	public int getCurrentGear()
	{
		return m_Gear;
	}

	public override void reset()
	{
		base.reset();
		m_Gear = 1;
		K = K1;
		R = Rmin;
		// Starts from gear 1 at Rmin with all motion and timers at zero.
		V = A = F = f = Amin = ChangeGTime = m_Shift = m_Nitro = m_Launch = 0f;
	}

	public override void startEngine()
	{
		m_EngineStarted = true;
	}

	public override bool isEngineStarted()
	{
		return m_EngineStarted;
	}

	public override void pressGas(bool state)
	{
		m_GasPressed = state;
	}

	public void rev(float dt)
	{
		// Holding gas with the engine started raises rpm by 2500 a second; otherwise it falls by
		// 1000 a second, within 1000–8000. Rising from Rmin to VG takes 2.4 s.
		R = Mathf.Clamp(R + (m_GasPressed && m_EngineStarted ? 2500f : -1000f) * dt, Rmin, Rmax);
	}

	// The launch at the green light: the rpm from the perfect window gives full grip, too high spins the wheels.
	public bool launch()
	{
		float d = R - VG;
		// Example: R 6500 gives d −500 and grip 0.9. R 7400 gives d 400 and grip 0.6, which
		// isSkidding reports.
		m_Grip = Mathf.Abs(d) <= 250f ? 1f : d > 250f ? 0.6f : d > -1250f ? 0.9f : 0.75f;
		m_Launch = 1.5f;
		startRunning();
		return m_Grip == 1f;
	}

	public void brake()
	{
		m_Running = false;
	}

	public bool isSkidding()
	{
		// Only an over-revved launch (grip 0.6) falls under 0.7, and only during the 1.5 s launch
		// window.
		return m_Launch > 0f && m_Grip < 0.7f;
	}

	public bool canShift()
	{
		return m_Running && m_Shift <= 0f && m_Gear < GMax;
	}

	// A shift in the perfect window takes half the car's shift time, a good one three quarters.
	public override void shiftGear()
	{
		float d = R - VG;
		// Example: C 600 at R 7100 (d 100) gives 0.6 × 0.5 = 0.3 s. Over-revving, or being 1250
		// rpm or more short, costs the full C/1000.
		ChangeGTime = C / 1000f * (d > 250f ? 1f : d > -250f ? 0.5f : d > -1250f ? 0.75f : 1f);
		m_Shift = ChangeGTime;
		// K takes the next gear's ratio before m_Gear increments; canShift keeps the index inside
		// GEARS.
		K = GEARS[m_Gear++];
	}

	public void useNitro()
	{
		m_Nitro = m_NT;
	}

	public bool isNitro()
	{
		return m_Nitro > 0f;
	}

	// Power and grip count by their square roots (scaled on a class D car), which keeps the classes' times as close as the modes' times are.
	public override void updateCar(float time)
	{
		float kmh = V * 3.6f;
		F = 0f;
		if (m_Shift > 0f)
		{
			m_Shift -= time;
			// While shifting, rpm falls 5000 a second but not below the new gear's rpm at the
			// current speed, and only resistance acts.
			R = Mathf.Max(R - 5000f * time, K * kmh);
		}
		else
		{
			// First gear holds at least 3000 rpm even at standstill. At Rmax the limiter gives no
			// drive force.
			R = Mathf.Max(K * kmh, m_Gear == 1 ? 3000f : Rmin);
			if (R >= Rmax)
			{
				R = Rmax;
			}
			else if (m_Running)
			{
				// Torque curve: below VG it rises from 0.35 at Rmin to 1 at VG, so R 4000 gives
				// 0.35 + 0.65 × 3000/6000 = 0.675. Above VG it falls to 0.5 at Rmax.
				float c = R < VG ? 0.35f + 0.65f * (R - Rmin) / (VG - Rmin) : 1f - 0.5f * (R - VG) / (Rmax - VG);
				// Drive force is power over speed, with speed floored at 3 m/s. It is capped by
				// the traction limit, which the launch grip scales for 1.5 s.
				F = Mathf.Min(Mathf.Sqrt(136000f * P) * c * (m_Nitro > 0f ? 1f + m_N : 1f) / Mathf.Max(V, 3f), Mathf.Sqrt(8000f * S) * (m_Launch > 0f ? m_Grip : 1f));
			}
		}
		// Resistance is speed-squared drag plus rolling resistance of 0.015 g. After brake(), a
		// further 8 m/s² of deceleration is added.
		f = K4 * 4f * V * V + 0.015f * M * 9.81f + (m_Running ? 0f : 8f * M);
		A = (F - f) / M;
		Amin = -f / M;
		V = Mathf.Max(0f, V + A * time);
		m_Launch -= time;
		m_Nitro -= time;
		m_CarBodyParent.transform.position += new Vector3(V * time, 0f, 0f);
	}
}
