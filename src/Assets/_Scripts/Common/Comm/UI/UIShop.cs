/*
 * Runs the shop panel: four content pages (gold, cash and two limited-time offer layouts) chosen
 * through three tabs, plus a video-ad reward strip. Show hides platform ads, records whether
 * Vehicle_13 is owned to pick the offer layout, subscribes to the UI manager's update event and
 * opens the page in contentIndex. Each update recomputes the offer state: while an offer runs the
 * third tab is shown with a countdown; once it ends or is bought the tab is hidden and paging
 * wraps over the first two pages. Button clicks are dispatched by object name to paging, purchase
 * or ad calls.
 */
using UnityEngine;
using DoodleServices;

namespace belviren
{
    public class UIShop : UIBase<UIShop>
    {
        /// <summary>
        /// Page index that ShowNext and ShowPrevious move, wrapping between 0 and maxContentIndex.
        /// </summary>
        int contentIndex = 0;

        GameObject videoAds;


        GameObject[] topTips = new GameObject[3];
        /// <summary>
        /// Slot 3 is the alternate offer page; it has no tab of its own and highlights tab 2 when
        /// shown.
        /// </summary>
        GameObject[] shopContents = new GameObject[4];
        /// <summary>
        /// Refreshed by InitLimitTimeData on each Show and used to pick between offer pages 2 and
        /// 3.
        /// </summary>
        bool isHaveVehicle_13 = false;

        public override void Init(GameObject panel)
        {
            uiPanel = panel;
            topTips[0] = uiPanel.transform.Find("Shop_shoptop/Shop_shoptop_g").gameObject;
            topTips[1] = uiPanel.transform.Find("Shop_shoptop/Shop_shoptop_c").gameObject;
            topTips[2] = uiPanel.transform.Find("Shop_shoptop/Shop_shoptop_l").gameObject;
            shopContents[0] = uiPanel.transform.Find("Shop_shop_gcl/Shop_shop_g").gameObject;
            shopContents[1] = uiPanel.transform.Find("Shop_shop_gcl/Shop_shop_c").gameObject;
            shopContents[2] = uiPanel.transform.Find("Shop_shop_gcl/Shop_shop_l").gameObject;
            shopContents[3] = uiPanel.transform.Find("Shop_shop_gcl/Shop_shop_l2").gameObject;
            videoAds = uiPanel.transform.Find("VideoAD").gameObject;

            // The panel starts hidden until Show.
            uiPanel.SetActiveRecursively(false);
        }

        /// <summary>
        /// Ignored while the panel or ad strip is inactive; otherwise both ad buttons follow the
        /// helper's ready flag.
        /// </summary>
        public void VideoAdsReady()
        {
            if (!uiPanel.active)
            {
                return;
            }
            if (!videoAds.active)
            {
                return;
            }
            videoAds.transform.Find("VideoAdsShopF").gameObject.active = SingletonObject<UnityAdsHelper>.Instance.isReady;
            videoAds.transform.Find("VideoF").gameObject.active = SingletonObject<UnityAdsHelper>.Instance.isReady;
        }

        /// <summary>
        /// Unlike VideoAdsReady, this acts even when the ad strip itself is inactive, as long as
        /// the panel is shown.
        /// </summary>
        public void VideoAdsError()
        {
            if (!uiPanel.active)
            {
                return;
            }
            videoAds.transform.Find("VideoAdsShopF").gameObject.active = false;
            videoAds.transform.Find("VideoF").gameObject.active = false;
        }

        public void VideoAdsPlayFinish()
        {
            RefreshVideoAdsState();
        }

        void InitVideoState()
        {
            // When this version check fails the whole ad strip is hidden; otherwise the reward
            // label is refreshed and both ad buttons are hidden if no ad is ready.
            if (!AndroidManager.Instance.IsHigherThan23())
            {
                videoAds.SetActiveRecursively(false);
            }
            else
            {
                RefreshVideoAdsState();

                if (!SingletonObject<UnityAdsHelper>.Instance.isReady)
                {
                    videoAds.transform.Find("VideoAdsShopF").gameObject.active = false;
                    videoAds.transform.Find("VideoF").gameObject.active = false;
                }

            }
        }
        public void RefreshVideoAdsState()
        {
            if (!uiPanel.active)
            {
                return;
            }
            // While FreeGold is below 3 the strip offers +1 gold; from 3 upward it offers +200
            // cash, e.g. FreeGold 2 shows gold.
            if (SingletonObject<LocalDataManager>.Instance.FreeGold < 3)
            {
                videoAds.transform.Find("Cash").GetComponent<UISprite>().spriteName = "icon_gold";
                videoAds.transform.Find("nob").GetComponent<UILabel>().text = "+1";
            }
            else
            {
                videoAds.transform.Find("Cash").GetComponent<UISprite>().spriteName = "icon_cash";
                videoAds.transform.Find("nob").GetComponent<UILabel>().text = "+200";
            }
        }


        void InitCashData()
        {
            UnityEngine.Transform contentTransform = shopContents[1].transform;
            for (int i = 1; i <= 6; i++)
            {
                // Keys CASH_01 to CASH_06 must exist in shopDic or the lookup throws
                // KeyNotFoundException; the loop index also builds the matching child names.
                DataShopOne data = DataManager.Instance.dataShop.shopDic["CASH_0" + i.ToString()];
                contentTransform.Find("Shop_shopbuy_cash_" + i + "/Shop_cash_adfree" + i).gameObject.SetActiveRecursively(data.m_Adfree);
                contentTransform.Find("Shop_shopbuy_cash_" + i + "/Shop_shopbuy_cash_" + i + "_n1").GetComponent<UILabel>().text = data.m_Count.ToString();
                contentTransform.Find("Shop_shopbuy_cash_" + i + "/Shop_shopbuy_cash_" + i + "_b2/Shop_shopbuy_cash_" + i + "_n3").GetComponent<UILabel>().text = "$" + data.m_Price_Dollar.ToString();
            }
        }

        void InitGoldData()
        {
            UnityEngine.Transform contentTransform = shopContents[0].transform;
            for (int i = 1; i <= 6; i++)
            {
                DataShopOne data = DataManager.Instance.dataShop.shopDic["Golds_0" + i.ToString()];
                // Shows the ad-free badge only for packs flagged m_Adfree.
                contentTransform.Find("Shop_shopbuy_gold_" + i + "/Shop_gold_adfree" + i).gameObject.SetActiveRecursively(data.m_Adfree);
                contentTransform.Find("Shop_shopbuy_gold_" + i + "/Shop_shopbuy_gold_" + i + "_n1").GetComponent<UILabel>().text = data.m_Count.ToString();
                contentTransform.Find("Shop_shopbuy_gold_" + i + "/Shop_shopbuy_gold_" + i + "_b2/Shop_shopbuy_gold_" + i + "_n3").GetComponent<UILabel>().text = "$" + data.m_Price_Dollar.ToString();
            }
        }
        void InitLimitTimeData()
        {
            // Any nonzero m_have counts as owned.
            isHaveVehicle_13 = !(DataManager.Instance.dataCarInfo.getOneCar("Vehicle_13").m_have == 0);

            // Owners of Vehicle_13 get page 2, others page 3; the labels below are fixed text.
            UnityEngine.Transform tfm = isHaveVehicle_13 ? shopContents[2].transform : shopContents[3].transform;
            tfm.Find("Shop_LimitTime_3/Shop_LimitTime_buy/Shop_LimitTime_buy_n").GetComponent<UILabel>().text = "1.99";
            tfm.Find("Shop_LimitTime_1/Shop_LimitTime_1_n").GetComponent<UILabel>().text = "60";
            tfm.Find("Shop_LimitTime_2/Shop_LimitTime_2_n").GetComponent<UILabel>().text = "7000";
            tfm.Find("Off/BG2").GetComponent<UILabel>().text = "62% OFF";
        }

        public override void HandleAction(NGUIClick uiEvent)
        {

            switch (uiEvent.gameObject.name)
            {
                case "VideoAdsShopF":
                    {
                        // Plays a shop-reward ad only when the helper reports an ad ready.
                        if (UnityAdsHelper.IsUnityAdsReady())
                        {
                            SingletonObject<UnityAdsHelper>.Instance.ShowUnityAds(UnityAdsHelper.Type_GoldOrCashShop);
                        }
                    }
                    break;
                case "VideoAdsUnFShop":
                    {
                        // This button only reacts when no ad is ready, showing the helper's
                        // message instead.
                        if (!SingletonObject<UnityAdsHelper>.Instance.isReady)
                        {
                            UnityAdsHelper.ShowUnityAdsText();
                        }
                    }
                    break;
                case "Shop_shop_close"://关闭购买窗口
                    Hide();
                    break;

                case "Gold_bt":
                    ShowContent(0);
                    break;
                case "Cash_bt":
                    ShowContent(1);
                    break;
                case "Limit_bt":
                    ShowContent(2);
                    break;
                case "Shop_sign_R_3":
                    ShowNext();
                    break;
                case "Shop_sign_L_3":
                    ShowPrevious();
                    break;
                case "Shop_LimitTime_buy":
                    SingletonObject<UIManager>.Instance.PurchaseLto();
                    break;
                case "Shop_shopbuy_cash_1_b":
                    // Type 1 is cash and 2 is gold; the index is the 1-based pack number from the
                    // button name.
                    Purchase(uiEvent.gameObject, 1, 1);
                    break;
                case "Shop_shopbuy_cash_2_b":
                    Purchase(uiEvent.gameObject, 1, 2);
                    break;
                case "Shop_shopbuy_cash_3_b":
                    Purchase(uiEvent.gameObject, 1, 3);
                    break;
                case "Shop_shopbuy_cash_4_b":
                    Purchase(uiEvent.gameObject, 1, 4);
                    break;
                case "Shop_shopbuy_cash_5_b":
                    Purchase(uiEvent.gameObject, 1, 5);
                    break;
                case "Shop_shopbuy_cash_6_b":
                    Purchase(uiEvent.gameObject, 1, 6);
                    break;

                case "Shop_shopbuy_gold_1_b":
                    Purchase(uiEvent.gameObject, 2, 1);
                    break;
                case "Shop_shopbuy_gold_2_b":
                    Purchase(uiEvent.gameObject, 2, 2);
                    break;
                case "Shop_shopbuy_gold_3_b":
                    Purchase(uiEvent.gameObject, 2, 3);
                    break;
                case "Shop_shopbuy_gold_4_b":
                    Purchase(uiEvent.gameObject, 2, 4);
                    break;
                case "Shop_shopbuy_gold_5_b":
                    Purchase(uiEvent.gameObject, 2, 5);
                    break;
                case "Shop_shopbuy_gold_6_b":
                    Purchase(uiEvent.gameObject, 2, 6);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Replays the tween on the button's parent, then maps the pack number to a purchase type;
        /// any other type or index only plays the tween.
        /// </summary>
        void Purchase(UnityEngine.GameObject obj, int type, int index)
        {
            GameDefine.RePlayTweenAnim(obj.transform.parent.gameObject);

            if (type == 1)
            {
                switch (index)
                {
                    case 1:
                        SingletonObject<UIManager>.Instance.PurchaseCash(PurchaseType.Cash1_99);
                        break;
                    case 2:
                        SingletonObject<UIManager>.Instance.PurchaseCash(PurchaseType.Cash4_99);
                        break;
                    case 3:
                        SingletonObject<UIManager>.Instance.PurchaseCash(PurchaseType.Cash9_99);
                        break;
                    case 4:
                        SingletonObject<UIManager>.Instance.PurchaseCash(PurchaseType.Cash19_99);
                        break;
                    case 5:
                        SingletonObject<UIManager>.Instance.PurchaseCash(PurchaseType.Cash49_99);
                        break;
                    case 6:
                        SingletonObject<UIManager>.Instance.PurchaseCash(PurchaseType.Cash99_99);
                        break;
                    default:
                        break;
                }
            }
            if (type == 2)
            {
                switch (index)
                {
                    case 1:
                        SingletonObject<UIManager>.Instance.PurchaseGold(PurchaseType.Gold1_99);
                        break;
                    case 2:
                        SingletonObject<UIManager>.Instance.PurchaseGold(PurchaseType.Gold4_99);
                        break;
                    case 3:
                        SingletonObject<UIManager>.Instance.PurchaseGold(PurchaseType.Gold9_99);
                        break;
                    case 4:
                        SingletonObject<UIManager>.Instance.PurchaseGold(PurchaseType.Gold19_99);
                        break;
                    case 5:
                        SingletonObject<UIManager>.Instance.PurchaseGold(PurchaseType.Gold49_99);
                        break;
                    case 6:
                        SingletonObject<UIManager>.Instance.PurchaseGold(PurchaseType.Gold99_99);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Grants Vehicle_13 only if it was not owned. If paging still reaches the offer page,
        /// paging is limited to the first two pages, ShowNext moves on (from page 2 it wraps to 0),
        /// and the offer end time is cleared so the next update hides the offer tab.
        /// </summary>
        public void PurchaseLTOSuccess()
        {
            if (!this.isHaveVehicle_13)
            {
                DataManager.Instance.dataCarInfo.buyCar("Vehicle_13");
            }
            if (this.maxContentIndex == 2)
            {
                this.maxContentIndex = 1;
                ShowNext();
                DataManager.Instance.dataPlayerInfo.m_LimitTime = 0;
                DataManager.Instance.dataPlayerInfo.UpdateLimitTime();
            }
        }

        /// <summary>
        /// With maxContentIndex 2 the order is 0, 1, 2, 0; with 1 it is 0, 1, 0.
        /// </summary>
        void ShowNext()
        {
            contentIndex++;
            if (contentIndex > maxContentIndex)
            {
                contentIndex = 0;
            }
            ShowContent(contentIndex);
        }
        void ShowPrevious()
        {
            contentIndex--;
            if (contentIndex < 0)
            {
                // Stepping back from page 0 wraps to the last reachable page.
                contentIndex = maxContentIndex;
            }
            ShowContent(contentIndex);
        }

        public override void Hide()
        {
            base.Hide();
            SingletonObject<UIManager>.Instance.k_onUiUpdate -= updateUI;
            // Restores the feature view only when UIMode is active.
            if (Singleton<UIMode>.Instance.active)
            {
                DoodlePlatform.ShowFeatureviewRect(DoodlePlatform.LAND_BOTTOM);
            }
        }
        /// <summary>
        /// Index 2 logs the offer opening and, when Vehicle_13 is not owned, is redirected to page
        /// 3 while tab 2 is highlighted. All tabs and pages are cleared first so exactly one of
        /// each is shown; only the gold and cash pages reload their data.
        /// </summary>
        void ShowContent(int index)
        {
            if (index == 2)
            {
                OpenLimitTime();
                if (!isHaveVehicle_13)
                {
                    index = 3;
                }
            }

            for (int i = 0; i < topTips.Length; i++)
            {
                topTips[i].transform.Find("Shop_shoptop_select_state").gameObject.SetActiveRecursively(false);
            }

            for (int i = 0; i < shopContents.Length; i++)
            {
                shopContents[i].SetActiveRecursively(false);
            }

            if (index == 3)
            {
                topTips[2].transform.Find("Shop_shoptop_select_state").gameObject.SetActiveRecursively(true);
            }
            else
            {
                topTips[index].transform.Find("Shop_shoptop_select_state").gameObject.SetActiveRecursively(true);
            }

            shopContents[index].SetActiveRecursively(true);
            if (index == 0)
            {
                InitGoldData();
            }
            if (index == 1)
            {
                InitCashData();
            }
        }

        public void Show(int index)
        {
            // Sets the page before Show so ShowContent opens it directly.
            this.contentIndex = index;
            this.Show();
        }

        public override void Show()
        {
            base.Show();
            InitVideoState();
            // Platform views are hidden while the shop is open; Hide brings back only the feature
            // view.
            DoodlePlatform.HideFeatureview();
            DoodlePlatform.HideAds();
            DoodlePlatform.HideExitAds();

            // Runs before ShowContent so the page 2 or 3 choice uses current ownership.
            InitLimitTimeData();

            SingletonObject<UIManager>.Instance.k_onUiUpdate += updateUI;
            ShowContent(contentIndex);
        }
        void OpenLimitTime()
        {
            long endTime = DataManager.Instance.dataPlayerInfo.m_LimitTime;
            long nowTime = SingletonObject<LocalDataManager>.Instance.UTCTime;
            // The remaining time divided by 10,000,000 is split into hours the same way
            // RefreshLimitTime does, and only the hour count is logged.
            long value = (endTime - nowTime) / 10000000;
            int hour = (int)value / 60 / 60;

            Singleton<FlurryLogger>.Instance.LimitedOffer_Open(hour);
        }
        void updateUI()
        {
            RefreshLimitTime();
        }

        /// <summary>
        /// Highest page reachable by paging: 2 while an offer runs, 1 otherwise; RefreshLimitTime
        /// resets it each update.
        /// </summary>
        int maxContentIndex = 2;
        void RefreshLimitTime()
        {
            long endTime = DataManager.Instance.dataPlayerInfo.m_LimitTime;

            // A positive end time means an offer exists, even if it has already expired.
            if (endTime > 0)
            {
                maxContentIndex = 2;
                if (!topTips[2].active)
                {
                    topTips[2].SetActiveRecursively(true);
                }
                long nowTime = SingletonObject<LocalDataManager>.Instance.UTCTime;
                // An expired offer is zeroed and saved; the next update then hides the offer tab.
                if (endTime - nowTime <= 0)
                {
                    DataManager.Instance.dataPlayerInfo.m_LimitTime = 0;
                    DataManager.Instance.dataPlayerInfo.UpdateLimitTime();
                }
                else
                {
                    // Hours are not capped at 24, e.g. 90061 seconds gives 25 hours, 1 minute and
                    // 1 second.
                    long value = (endTime - nowTime) / 10000000;
                    int hour = (int)value / 60 / 60;
                    int min = (int)(value / 60) % 60;
                    int second = (int)value % 60;

                    string s = GameDefine.getTimeHMS(hour, min, second);
                    // The countdown goes to whichever offer page matches the ownership recorded at
                    // Show.
                    if (!isHaveVehicle_13)
                    {
                        shopContents[3].transform.Find("BG4").GetComponent<UILabel>().text = s;
                    }
                    else
                    {
                        shopContents[2].transform.Find("BG4").GetComponent<UILabel>().text = s;
                    }
                }
            }
            else
            {
                // No offer: paging skips page 2 and the offer tab is hidden.
                maxContentIndex = 1;
                if (topTips[2].active)
                {
                    topTips[2].SetActiveRecursively(false);
                }
            }
        }
    }
}
