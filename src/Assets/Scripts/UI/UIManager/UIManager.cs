/*
 * Builds each scene's UI and routes NGUI input to it. loadUI clears the registry and loads the
 * scene's panel prefabs through Add. Add instantiates each panel from Resources, lets its page
 * singleton initialise it, and records that page's click, drag and press handlers. Input events
 * arrive through HandleActionClick, HandleActionPressed and HandleDrag, which find the registered
 * panel containing the object and call its handler. OpenPage and HidePage switch main-scene pages
 * around currentPage. The purchase methods ask the Android activity to buy, and OnPurchaseSuccess
 * credits the pack.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using belviren;

/// <summary>
/// 界面管理：加载场景的界面，分发按钮事件，切换页面
/// </summary>
public class UIManager : SingletonObject<UIManager>
{
    public delegate void OnUiUpdate();

    /// <summary>
    /// 每帧刷新界面
    /// </summary>
    public OnUiUpdate k_onUiUpdate;

    /// <summary>
    /// 比赛结束后回到主界面时打开升级页面
    /// </summary>
    public bool isNeedUpgrade;

    /// <summary>
    /// Holds the page OpenPage last showed. OpenPage hides this page before showing the next one,
    /// so it has to name the page actually on screen.
    /// </summary>
    private UIPage currentPage;

    /// <summary>
    /// One loaded panel and the handlers its page registered. Every Add call here supplies click;
    /// drag and press may be null.
    /// </summary>
    private class Screen
    {
        public GameObject panel;
        public Action<NGUIClick> click;
        public Action<Vector2> drag;
        public Action<GameObject, bool> press;
    }

    /// <summary>
    /// Holds the current scene's panels in load order. loadUI clears them before the next scene's
    /// panels are added.
    /// </summary>
    private List<Screen> screens = new List<Screen>();

    public UIPage CurrentPage
    {
        get { return currentPage; }
    }

    void Start()
    {
        // Purchase results arrive through this event rather than from Purchase, so the credit step
        // is subscribed once at start.
        SingletonObject<UnityHandler>.Instance.onPurchaseSuccess += OnPurchaseSuccess;
        SingletonObject<GameManager>.Instance.changeScene(GameScene.MainPage);
    }

    void Update()
    {
        if (k_onUiUpdate != null)
        {
            k_onUiUpdate();
        }
        // The exit dialog opens only when its panel exists. LoadCommonUI creates that panel in
        // both the main page and racing scenes.
        if (Input.GetKeyDown(KeyCode.Escape) && Singleton<UIExitGame>.Instance.uiPanel != null)
        {
            Singleton<UIExitGame>.Instance.Show();
        }
    }

    /// <summary>
    /// 加载界面的面板，交给界面初始化，并登记它的按钮事件
    /// </summary>
    private void Add(string name, Action<GameObject> init, Action<NGUIClick> click, Action<Vector2> drag = null, Action<GameObject, bool> press = null)
    {
        // The prefab must exist under Resources/UI/ with exactly this name. init runs before the
        // panel is registered, so input routed through FindScreen cannot reach it during Init.
        GameObject panel = (GameObject)Instantiate(Resources.Load("UI/" + name));
        init(panel);
        screens.Add(new Screen { panel = panel, click = click, drag = drag, press = press });
    }

    /// <summary>
    /// 加载场景的界面
    /// </summary>
    public void loadUI(GameScene scene)
    {
        // Dropping the old registry and per-frame callback stops input and updates from reaching
        // the previous scene's pages. Scenes not listed below load no panels.
        screens.Clear();
        k_onUiUpdate = null;
        switch (scene)
        {
            case GameScene.MainPage:
                LoadMainPageUI();
                break;
            case GameScene.Loading:
                LoadLoadingUI();
                break;
            case GameScene.CityScene:
            case GameScene.DesertScene:
                LoadRacingUI();
                break;
        }
    }

    private void LoadMainPageUI()
    {
        SingletonObject<CarManager>.Instance.InitGarageCarInfo();

        UITop top = Singleton<UITop>.Instance;
        Add("UITop", top.Init, top.HandleAction);
        UIMainPage mainPage = Singleton<UIMainPage>.Instance;
        Add("UIMainPage", mainPage.Init, mainPage.HandleAction, mainPage.HandleDrag);
        UIGarage garage = Singleton<UIGarage>.Instance;
        Add("UIGarage", garage.Init, garage.HandleAction);
        UICarInfo carInfo = Singleton<UICarInfo>.Instance;
        Add("UICarInfo", carInfo.Init, carInfo.HandleAction);
        UICarProperties carProperties = UICarProperties.Instance;
        Add("UICarProperties", carProperties.Init, carProperties.HandleAction);
        UICarDealer carDealer = Singleton<UICarDealer>.Instance;
        Add("UICarDealer", carDealer.Init, carDealer.HandleAction, carDealer.HandleDrag);
        UICustomize customize = Singleton<UICustomize>.Instance;
        Add("UICustomize", customize.Init, customize.HandleAction, customize.HandleDrag);
        UIUpdate update = UIUpdate.Instance;
        Add("UIUpdate", update.Init, update.HandleAction, update.HandleDrag);
        UIOnetimeOffer onetimeOffer = Singleton<UIOnetimeOffer>.Instance;
        Add("UIOnetimeOffer", onetimeOffer.Init, onetimeOffer.HandleAction, onetimeOffer.HandleDrag);
        UIMode mode = Singleton<UIMode>.Instance;
        Add("UIMode", mode.Init, mode.HandleAction);
        UIUnderground underground = Singleton<UIUnderground>.Instance;
        Add("UIUnderground", underground.Init, underground.HandleAction);
        UIRank rank = Singleton<UIRank>.Instance;
        Add("UIRank", rank.Init, rank.HandleAction);
        UIAchievement achievement = Singleton<UIAchievement>.Instance;
        Add("UIAchievement", achievement.Init, achievement.HandleAction);
        UIAssistant assistant = Singleton<UIAssistant>.Instance;
        Add("UIAssistant", assistant.Init, assistant.HandleAction);
        UIShop shop = Singleton<UIShop>.Instance;
        Add("UIShop", shop.Init, shop.HandleAction);
        LoadCommonUI();

        top.Show();
        // currentPage is set first so that OpenPage's HidePage step targets the main page.
        // isNeedUpgrade opens the upgrade page instead.
        currentPage = UIPage.MainPage;
        OpenPage(isNeedUpgrade ? UIPage.UpGradePage : UIPage.MainPage);
        ShowRaceTips();
    }

    /// <summary>
    /// 比赛失败后，钱够升级时提示升级
    /// </summary>
    private void ShowRaceTips()
    {
        DataPlayerInfo player = DataManager.Instance.dataPlayerInfo;
        // Runs only after at least one career or regular loss in a row; either counter being
        // nonzero is enough.
        if (player.m_CareerModeConstantFailureNum + player.m_RegularModeConstantFailureNum == 0)
        {
            return;
        }
        DataCarInfoOne car = DataManager.Instance.dataCarInfo.carInfoNow;
        // Checks parts 1 to 5 in order and tips the first part that meets three conditions: its
        // m_PartTime is 0, its next level has an upgrade entry for this vehicle level, and the
        // player's cash covers the price. A missing entry skips that part.
        for (int i = 1; i <= 5; i++)
        {
            car_part_level next = new car_part_level(car.m_Vehicle.m_Vehicle_level, GameDefine.partName[i], car.m_PartNow[i] + 1);
            DataUpgradOne upgrade;
            if (car.m_PartTime[i] == 0L && DataManager.Instance.dataUpgrad.upgradInfo.TryGetValue(next, out upgrade) && upgrade.m_Price_cash <= player.m_Player_cash)
            {
                Singleton<UIPrompt>.Instance.ShowUpgradeTip(GameDefine.partName[i]);
                return;
            }
        }
    }

    private void LoadCommonUI()
    {
        UIPrompt prompt = Singleton<UIPrompt>.Instance;
        Add("UIPrompt", prompt.Init, prompt.HandleAction);
        UIExitGame exitGame = Singleton<UIExitGame>.Instance;
        Add("UIExitGame", exitGame.Init, exitGame.HandleAction);
        UICourse course = Singleton<UICourse>.Instance;
        Add("UICourse", course.Init, course.HandleAction);
    }

    private void LoadLoadingUI()
    {
        UILoading loading = Singleton<UILoading>.Instance;
        Add("UILoading", loading.Init, loading.HandleAction);
        // Racing info is shown for any target scene other than the main page.
        if (SingletonObject<GameManager>.Instance.sceneTypeWant == GameScene.MainPage)
        {
            loading.HideRacingInfo();
        }
        else
        {
            loading.ShowRacingInfo();
        }
        StartCoroutine(LoadWantScene());
    }

    private IEnumerator LoadWantScene()
    {
        // Waits one second of scaled time with the loading panel up, then loads the scene stored
        // in sceneTypeWant.
        yield return new WaitForSeconds(1f);
        SingletonObject<GameManager>.Instance.changeScene(SingletonObject<GameManager>.Instance.sceneTypeWant);
    }

    private void LoadRacingUI()
    {
        UIRacing racing = Singleton<UIRacing>.Instance;
        // Racing is the only page here with a press handler, and it has no drag handler.
        Add("UIRacing", racing.Init, racing.HandleAction, null, racing.HandleActionPressed);
        UIPause pause = Singleton<UIPause>.Instance;
        Add("UIPause", pause.Init, pause.HandleAction);
        UIConclusion conclusion = Singleton<UIConclusion>.Instance;
        Add("UIConclusion", conclusion.Init, conclusion.HandleAction);
        UIDebugInfo debugInfo = Singleton<UIDebugInfo>.Instance;
        Add("UIDebugInfo", debugInfo.Init, debugInfo.HandleAction);
        LoadCommonUI();

        SingletonObject<CarManager>.Instance.InitRacingCarInfo();
    }

    private Screen FindScreen(GameObject go)
    {
        // Walks from the event's object up through its parents, so a widget nested anywhere under
        // a panel resolves to that panel, and the nearest registered ancestor wins. Objects
        // outside every registered panel give null, so their events are dropped.
        for (Transform t = go.transform; t != null; t = t.parent)
        {
            foreach (Screen screen in screens)
            {
                if (screen.panel == t.gameObject)
                {
                    return screen;
                }
            }
        }
        return null;
    }

    public void HandleActionClick(NGUIClick uiEvent)
    {
        Screen screen = FindScreen(uiEvent.gameObject);
        if (screen != null)
        {
            screen.click(uiEvent);
        }
    }

    public void HandleActionPressed(GameObject go, bool state)
    {
        Screen screen = FindScreen(go);
        if (screen != null && screen.press != null)
        {
            screen.press(go, state);
        }
    }

    public void HandleDrag(GameObject go, Vector2 delta)
    {
        Screen screen = FindScreen(go);
        if (screen != null && screen.drag != null)
        {
            screen.drag(delta);
        }
    }

    public void OpenPage(UIPage page)
    {
        // Because the current page is hidden first, opening the page already current hides it and
        // shows it again.
        HidePage(currentPage);
        currentPage = page;
        // A page value not listed here still becomes currentPage, but nothing is shown.
        switch (page)
        {
            case UIPage.MainPage: Singleton<UIMainPage>.Instance.Show(); break;
            case UIPage.CarDealerPage: Singleton<UICarDealer>.Instance.Show(); break;
            case UIPage.CustomizePage: Singleton<UICustomize>.Instance.Show(); break;
            case UIPage.UpGradePage: UIUpdate.Instance.Show(); break;
            case UIPage.RacingModePage: Singleton<UIMode>.Instance.Show(); break;
            case UIPage.AchievementPage: Singleton<UIAchievement>.Instance.Show(); break;
            case UIPage.OneTimeOfferPage: Singleton<UIOnetimeOffer>.Instance.Show(); break;
            case UIPage.UnderGroundPage: Singleton<UIUnderground>.Instance.Show(); break;
        }
    }

    public void HidePage(UIPage page)
    {
        switch (page)
        {
            // Each page is hidden only if it is active, so hiding a page that is not on screen
            // does nothing.
            case UIPage.MainPage: if (Singleton<UIMainPage>.Instance.active) Singleton<UIMainPage>.Instance.Hide(); break;
            case UIPage.CarDealerPage: if (Singleton<UICarDealer>.Instance.active) Singleton<UICarDealer>.Instance.Hide(); break;
            case UIPage.CustomizePage: if (Singleton<UICustomize>.Instance.active) Singleton<UICustomize>.Instance.Hide(); break;
            case UIPage.UpGradePage: if (UIUpdate.Instance.active) UIUpdate.Instance.Hide(); break;
            case UIPage.RacingModePage: if (Singleton<UIMode>.Instance.active) Singleton<UIMode>.Instance.Hide(); break;
            case UIPage.AchievementPage: if (Singleton<UIAchievement>.Instance.active) Singleton<UIAchievement>.Instance.Hide(); break;
            case UIPage.OneTimeOfferPage: if (Singleton<UIOnetimeOffer>.Instance.active) Singleton<UIOnetimeOffer>.Instance.Hide(); break;
            case UIPage.UnderGroundPage: if (Singleton<UIUnderground>.Instance.active) Singleton<UIUnderground>.Instance.Hide(); break;
        }
    }

    public bool IsInRotationCarPage()
    {
        // True in the main page scene on every page except the mode, achievement and underground
        // pages.
        return SingletonObject<GameManager>.Instance.m_currentScene == GameScene.MainPage
            && currentPage != UIPage.RacingModePage && currentPage != UIPage.AchievementPage && currentPage != UIPage.UnderGroundPage;
    }

    public void ShowTopBackBtn()
    {
        Singleton<UITop>.Instance.ShowBackBtnIcon();
    }

    public void HideTopBackBtn()
    {
        Singleton<UITop>.Instance.HideBackBtnIcon();
    }

    public void ShowCarInfoOnTopPanel(string vehicleId)
    {
        Singleton<UITop>.Instance.ShowSelectCarInfo(vehicleId);
    }

    public void ShowSelectCarInfo(string vehicleId)
    {
        UICarProperties.Instance.ShowSelectCarInfo(vehicleId);
    }

    public void ShowShopPanel(Zone zone)
    {
        Singleton<UIShop>.Instance.Show((int)zone);
    }

    public void ShowSettingPanel()
    {
        Singleton<UIPrompt>.Instance.ShowSettingPanel();
    }

    public void ShowAssistantPanel()
    {
        // Opening the assistant marks its guide as finished before the panel shows.
        SingletonObject<LocalDataManager>.Instance.IsFinishAssistGuid = true;
        Singleton<UIAssistant>.Instance.Show();
    }

    public void RefreshTips()
    {
        if (Singleton<UIMainPage>.Instance.active)
        {
            Singleton<UIMainPage>.Instance.updateUI();
        }
    }

    public void OnQuitGame()
    {
        SingletonObject<GameManager>.Instance.ReturnMainPageScene();
    }

    #region 支付
    /// <summary>
    /// Both cash and gold hand the PurchaseType value to Purchase as the store id.
    /// OnPurchaseSuccess maps ids back using the same numbering.
    /// </summary>
    public void PurchaseCash(PurchaseType type)
    {
        Purchase((int)type);
    }

    public void PurchaseGold(PurchaseType type)
    {
        Purchase((int)type);
    }

    public void PurchaseLto()
    {
        Purchase(LTO_ID);
    }

    /// <summary>
    /// OnPurchaseSuccess tests for this id first, before the cash and gold mapping.
    /// </summary>
    private const int LTO_ID = 12;

    private void Purchase(int id)
    {
        try
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            // This call only starts the purchase; the pack is credited in OnPurchaseSuccess when
            // UnityHandler raises onPurchaseSuccess. Any exception is logged and the request is
            // dropped.
            jo.Call("purchase", id);
        }
        catch (Exception ex)
        {
            Debug.Log(ex);
        }
    }

    private void OnPurchaseSuccess(int id)
    {
        // The limited offer updates the shop and records the gold purchase state, but adds no cash
        // or gold here.
        if (id == LTO_ID)
        {
            Singleton<UIShop>.Instance.PurchaseLTOSuccess();
            DataManager.Instance.SetGoldPurchaseStateSuccess(id);
            return;
        }
        // Ids below Gold1_99 are cash packs and the rest are gold packs, each mapped to a shop key
        // by offset. For example, id 0 gives "CASH_01" and id Gold1_99 gives "Golds_01".
        bool isCash = id < (int)PurchaseType.Gold1_99;
        DataShopOne pack = DataManager.Instance.dataShop.shopDic[isCash ? "CASH_0" + (id + 1) : "Golds_0" + (id - (int)PurchaseType.Gold1_99 + 1)];
        // An ad-free pack also switches ads off persistently through LocalDataManager, on top of
        // its currency.
        if (pack.m_Adfree)
        {
            SingletonObject<LocalDataManager>.Instance.IsNotNeedShowAds = true;
        }
        if (isCash)
        {
            DataManager.Instance.dataPlayerInfo.AddCash(pack.m_Count);
            DataManager.Instance.SetCashPurchaseStateSuccess(id);
        }
        else
        {
            DataManager.Instance.dataPlayerInfo.AddGold(pack.m_Count);
            DataManager.Instance.SetGoldPurchaseStateSuccess(id);
        }
    }
    #endregion
}
