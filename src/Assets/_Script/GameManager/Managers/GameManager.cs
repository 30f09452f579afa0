/*
 * Holds game-wide state that stays alive across scene loads: device level, race mode, current and
 * target scene, and car data for the race. Scene changes always go through changeScene, which
 * records the scene, loads its Unity level in the background, and then tells AudioManager and
 * UIManager. Race and main-page transitions first store the real destination in sceneTypeWant and
 * then load the Loading scene. OnDestroy closes the database.
 */
using UnityEngine;
using DoodleServices;
using System.Collections;
using belviren;

public class GameManager : SingletonObject<GameManager> {
    public bool isShowMainPageAds;
    /// <summary>
    /// 系统版本高低
    /// </summary>
    public AndroidSysLevel androidSysLevel;


    /// <summary>
    /// 玩家车辆信息
    /// </summary>
    public PlayerCarDataForCourse playerDataCourseInfo;

    /// <summary>
    /// 竞争者车辆信息
    /// </summary>
    public CompetitorCarDataForCourse competitorDataCourseInfo;

    public RacingMode raceMode;


    /// <summary>
    /// 消息对象
    /// </summary>
    public belviren.gameInfo m_gameInfo;

    /// <summary>
    /// 场景状态类型
    /// </summary>
    public GameScene m_currentScene;

    /// <summary>
    /// The scene to reach after the Loading scene. ReturnMainPageScene and InitRacingScene set it
    /// before they switch to Loading.
    /// </summary>
    public GameScene sceneTypeWant;

    public bool item1;
    public bool item2;
    public bool item3;
    public bool item4;

    /// <summary>
    /// 速度与声音之间的的关系
    /// </summary>
    public float rotateSpeed = 13;

    /// <summary>
    /// 竞赛车辆UI摄像机排列顺序  used for camera control
    /// </summary>
    public int m_regularDegree = 1;

    

    // Use this for initialization
    void Start()
    {
        DontDestroyOnLoad(this.gameObject);
        m_gameInfo = new gameInfo();
        m_regularDegree = 1;

        androidSysLevel = GetAndroidSysLevel();
        // Counts launches: each Start adds one to the stored login count.
        SingletonObject<LocalDataManager>.Instance.LoginGameNum += 1;

    }

    AndroidSysLevel GetAndroidSysLevel() {
        if (AndroidManager.Instance.IsHigherThan23()) {
            return AndroidSysLevel.High;
        }
        return AndroidSysLevel.Low;
    }


    /// <summary>
    /// 改变场景
    /// </summary>
    /// <param name="type"></param>
    public void changeScene(GameScene type)
    {
        // Set before loading starts, so loadScene reports the new scene once the load finishes.
        m_currentScene = type;
        string mlevel = "mainPage";
        switch (type)
        {
            case GameScene.CityScene:
                mlevel = "Scene_City";
                break;
            case GameScene.DesertScene:
                mlevel = "Scene_Desert";
                break;
            case GameScene.Loading:
                mlevel = "loading";
                break;
            case GameScene.MainPage:
                mlevel = "mainPage";
                break;
            case GameScene.Start:
                mlevel = "";
                break;
        }

        // Any scene id not listed in the switch keeps the default level name, mainPage.
        AsyncOperation asy = Application.LoadLevelAsync(mlevel);
        StartCoroutine(loadScene(asy));
    }

    IEnumerator loadScene(AsyncOperation asy)
    {
        
        // Polls once per frame; audio and UI are switched only after the level has fully loaded.
        while (!asy.isDone)
        {
            yield return null;
        }
        SingletonObject<AudioManager>.Instance.onEnterScene(m_currentScene);
        SingletonObject<UIManager>.Instance.loadUI(m_currentScene);
    }

    /// <summary>
    /// 返回主界面
    /// </summary>
    public void ReturnMainPageScene()
    {

        DoodlePlatform.HideFeatureview();
        SingletonObject< GameManager>.Instance.sceneTypeWant = GameScene.MainPage;
        SingletonObject<GameManager>.Instance.changeScene(GameScene.Loading);
    }

    /// <summary>
    /// 初始化比赛场景
    /// </summary>
    public void InitRacingScene()
    {
        // Saves the player's level before the race, so it can be compared with the level
        // afterwards.
        DataManager.Instance.dataPlayerInfo.m_playerLevelBeforeRace = DataManager.Instance.dataPlayerInfo.m_Player_level;
        // Used when no mode below replaces it.
        string tmpRaceSceneName = "Scene_1";
       
        if (raceMode == RacingMode.Career)
        {
            tmpRaceSceneName = DataManager.Instance.dataModeCareer.m_ModeCareerNow.m_Mode_Scene;


        }
        if (raceMode == RacingMode.Daily)
        {
            tmpRaceSceneName = DataManager.Instance.dataModeDaily.m_ModeDailyNow.m_Mode_Scene;
        }
        if (raceMode == RacingMode.Underground)
        {

          // Picks the track from the parity of the UTC time: 1001 gives 1 and Scene_1, the city;
          // 1002 gives 0 and Scene_2, the desert.
          int randomNum = (int)(SingletonObject<LocalDataManager>.Instance.UTCTime % 2);
            
            if (randomNum == 1)
            {
                tmpRaceSceneName = "Scene_1";
            }
            else
            {
                tmpRaceSceneName = "Scene_2";
            }
        }
        if (raceMode == RacingMode.Regular)
        {
            if (Singleton<UIMode>.Instance.racingDiff == RacingDifficulty.Easy)
            {
                tmpRaceSceneName = DataManager.Instance.dataModeRegular.m_ModeRegularEasy.m_Mode_Scene;
            }
            if (Singleton<UIMode>.Instance.racingDiff == RacingDifficulty.Normal)
            {
                tmpRaceSceneName = DataManager.Instance.dataModeRegular.m_ModeRegularNormal.m_Mode_Scene;
            }
            if (Singleton<UIMode>.Instance.racingDiff == RacingDifficulty.Hard)
            {
                tmpRaceSceneName = DataManager.Instance.dataModeRegular.m_ModeRegularHard.m_Mode_Scene;
            }
        }

        // Any other scene name leaves sceneTypeWant as it was before this call.
        if (tmpRaceSceneName == "Scene_1")
        {
            sceneTypeWant = GameScene.CityScene;
        }
        if (tmpRaceSceneName == "Scene_2")
        {
            sceneTypeWant = GameScene.DesertScene;
        }
        changeScene(GameScene.Loading);
    }
    void OnDestroy(){
        DataManager.Instance.dbClose();
    }
}
