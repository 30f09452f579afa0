/*
 * Veteran writes the save of a player past the tutorial and the mode guides through Eval, then
 * restarts so the game loads it. Money answers cash and then gold, so "5000 20" is the starting
 * balance. ShopTests check the shop, video ads, the daily bonus, achievements, sound settings and
 * the back key. A purchase is credited only after Pay sets Billing.Pay. Offer and TenHoursLater
 * shift stored times instead of waiting for real time to pass.
 */
using belviren;
using UnityEngine;
using Xunit;

/// <summary>A player past the tutorial and the mode guides (written to the save as playing them would).</summary>
public static class Veteran
{
    public static Game Start()
    {
        Game g = new Game();
        // Save runs inside the game, and Restart makes the game start from what it wrote.
        g.Eval(Save);
        g.Restart();
        return g;
    }

    static void Save()
    {
        DataPlayerInfo p = DataManager.Instance.dataPlayerInfo;
        // Course index 16, written with both update calls, marks the tutorial as finished.
        p.m_CourseIndex = 16;
        p.UpdateCourseIndex();
        p.UpdateIsFinishCourse();
        LocalDataManager l = SingletonObject<LocalDataManager>.Instance;
        // All three mode-guide fields are set to 3 at once.
        l.IsFinishRegularModeGuid = l.IsFinishDailyModeGuid = l.IsFinishUndergroundModeGuid = 3;
    }

    public static void Money() { Game.Answer(DataManager.Instance.dataPlayerInfo.m_Player_cash, DataManager.Instance.dataPlayerInfo.m_Player_gold); }
}

public class ShopTests
{
    /// <summary>
    /// While Billing.Pay is false, buying a pack credits nothing.
    /// </summary>
    static void Pay() { com.unity3d.player.Billing.Pay = true; }

    static void Offer()
    {
        // Sets the offer to end two hours from now: 7200 s times 10,000,000, read as ticks of 100
        // ns each.
        DataManager.Instance.dataPlayerInfo.m_LimitTime = SingletonObject<LocalDataManager>.Instance.UTCTime + 7200 * 10000000L;
        DataManager.Instance.dataPlayerInfo.UpdateLimitTime();
    }

    [Fact]
    public void ShopTabsListThePacksAndOnlyAPaidPurchaseIsCredited()
    {
        using (Game g = Veteran.Start())
        {
            string s = g.Do("click TopPanle_moneyGoldBtn", "show");
            Assert.Contains("Shop_shopbuy_gold_2_n1: 60\n", s);
            Assert.Contains("Shop_shopbuy_gold_2_n3: $4.99\n", s);
            s = g.Do("click Cash_bt", "show");
            Assert.Contains("Shop_shopbuy_cash_3_n1: 70000\n", s);
            Assert.Contains("Shop_shopbuy_cash_3_n3: $9.99\n", s);
            g.Eval(Offer);
            Assert.Contains("Shop_LimitTime_buy_n: 1.99\n", g.Do("wait 0.1", "click Limit_bt", "show"));
            // Before Pay, buying a cash pack leaves the balance at 5000 20.
            g.Do("click Cash_bt", "click Shop_shopbuy_cash_3_b", "wait 1");
            Assert.Equal("5000 20", g.Eval(Veteran.Money));
            g.Eval(Pay);
            // After Pay, the cash pack adds 70000 (5000 + 70000 = 75000) and the gold pack adds 60
            // (20 + 60 = 80).
            g.Do("click Shop_shopbuy_cash_3_b", "click Gold_bt", "click Shop_shopbuy_gold_2_b", "wait 1");
            Assert.Equal("75000 80", g.Eval(Veteran.Money));
        }
    }

    [Fact]
    public void VideoAdsOnMainPageShopAndModePageGiveGoldWhileFreeGoldLastsThenCash()
    {
        using (Game g = Veteran.Start())
        {
            // Each ad runs through a 16-second wait. The three ads on the main page, shop and mode
            // page pay one gold each, taking gold from 20 to 23.
            Assert.Contains("Promp_1_VideoAD/num: X1\n", g.Do("click VideoAdsMainPageF", "wait 16", "show"));
            g.Do("click adsRewardBtn", "click TopPanle_moneyGoldBtn", "click VideoAdsShopF", "wait 16", "click adsRewardBtn", "click Shop_shop_close",
                "click MainPage_race02", "click VideoAdsModeF", "wait 16", "click adsRewardBtn");
            Assert.Equal("5000 23", g.Eval(Veteran.Money));
            // The fourth ad pays 200 cash instead: 5000 + 200 = 5200.
            Assert.Contains("Promp_1_VideoAD/num: X200\n", g.Do("click VideoAdsModeF", "wait 16", "show"));
            g.Do("click adsRewardBtn");
            Assert.Equal("5200 23", g.Eval(Veteran.Money));
        }
    }

    /// <summary>
    /// Moves the stored daily-bonus time back by 10 hours.
    /// </summary>
    static void TenHoursLater() { SingletonObject<LocalDataManager>.Instance.DailyBonusLocalTime -= 10 * 3600; }

    [Fact]
    public void DailyBonusPaysTodaysRewardOnceAndTheNextDayAfterADay()
    {
        using (Game g = Veteran.Start())
        {
            string s = g.Do("click MainPage_TopPanle_achieve3", "show");
            Assert.Contains("Promp_1_prompt_daily_01_b1 [claimed]", s);
            Assert.Contains("Promp_1_prompt_daily_02_t2: +1500\n", s);
            // Today's button pays 1000 cash (5000 to 6000). Reopening the window pays nothing
            // more.
            g.Do("click Promp_1_prompt_daily_01_bt", "click Promp_1_prompt_daily_close_bt", "click MainPage_TopPanle_achieve3");
            Assert.Equal("6000 20", g.Eval(Veteran.Money));
            // Twenty hours back is not yet a day, so the restart pays nothing.
            g.Eval(TenHoursLater);
            g.Eval(TenHoursLater);
            g.Restart();
            g.Do("click MainPage_TopPanle_achieve3");
            Assert.Equal("6000 20", g.Eval(Veteran.Money));
            // Thirty hours back passes a day, and day 2 pays 1500: 6000 + 1500 = 7500.
            g.Eval(TenHoursLater);
            g.Restart();
            Assert.Contains("Promp_1_prompt_daily_02_b1 [claimed]", g.Do("click MainPage_TopPanle_achieve3", "show"));
            Assert.Equal("7500 20", g.Eval(Veteran.Money));
        }
    }

    [Fact]
    public void AchievementsShowProgressPayAFinishedOneOnceAndTheKeyboardRenamesThePlayer()
    {
        using (Game g = Veteran.Start())
        {
            string s = g.Do("click MainPage_TopPanle_achieve1", "wait 1", "show");
            // Progress reads 5000 toward 50000, and no claim button is shown.
            Assert.Contains("AchievementItem8/Achievement_Ach2_01/Achievement_Ach2_01_2: Have 50000 cash (5000)\n", s);
            Assert.DoesNotContain("Achievement_Ach2_01_bt", s);
            g.Eval(Pay);
            // The 70000 cash pack lifts cash to 75000, past the achievement's 50000.
            s = g.Do("click Achievement_Ach_close", "click TopPanle_moneyCashBtn", "click Shop_shopbuy_cash_3_b", "wait 1", "click Shop_shop_close",
                "click MainPage_TopPanle_achieve1", "wait 1", "show");
            Assert.Contains("AchievementItem8/Achievement_Ach2_01/Achievement_Ach2_01_bt [claim]", s);
            Assert.Contains("Achievement_Achievement_p: 1\n", s);
            s = g.Do("click AchievementItem8/Achievement_Ach2_01/Achievement_Ach2_01_bt", "show");
            Assert.Contains("AchievementItem8/Achievement_Ach2_01/Achievement_Ach2_01_1: Tycoon\n", s);
            // Claiming pays 5 gold (20 to 25), and the cash stays at 75000.
            Assert.Equal("75000 25", g.Eval(Veteran.Money));
            Assert.Contains("Achievement_Ach_name: Speedy\n", g.Do("click Achievement_Ach_rename", "type Speedy", "show"));
        }
    }

    /// <summary>
    /// Plays the buy sound, then answers whether the music source and the buy-sound source are
    /// playing.
    /// </summary>
    static void Audio()
    {
        SingletonObject<AudioManager>.Instance.PlayFX_UI_buy();
        Game.Answer(GameObject.Find("outgame").GetComponent<AudioSource>().isPlaying, GameObject.Find("FX_UI_buy").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void MusicAndSoundSwitchOffStayOffAfterARestartAndMusicComesBack()
    {
        using (Game g = Veteran.Start())
        {
            Assert.Equal("True True", g.Eval(Audio));
            g.Do("click TopPanle_TopPanle_setbtn", "click Promp_1_prompt_setting_bt1_b", "click Promp_1_prompt_setting_bt2_b");
            g.Restart();
            // After the restart, both switches are still off, so neither source plays.
            Assert.Equal("False False", g.Eval(Audio));
            string s = g.Do("click TopPanle_TopPanle_setbtn", "show");
            Assert.Contains("Promp_1_prompt_setting_bt1_off [off]", s);
            Assert.Contains("Promp_1_prompt_setting_bt2_off [off]", s);
            g.Do("click Promp_1_prompt_setting_bt1_b");
            // Turning music back on plays it again while sound effects stay off.
            Assert.Equal("True False", g.Eval(Audio));
        }
    }

    /// <summary>
    /// Answers Application.hasQuit.
    /// </summary>
    static void Quit() { Game.Answer(Application.hasQuit); }

    [Fact]
    public void BackKeyOpensTheExitDialogNoClosesItAndYesQuits()
    {
        using (Game g = Veteran.Start())
        {
            Assert.Contains("UIExitGame(Clone)/Yes []", g.Do("key Escape", "show"));
            Assert.DoesNotContain("UIExitGame", g.Do("click No", "show"));
            g.Do("key Escape", "click Yes");
            Assert.Equal("True", g.Eval(Quit));
        }
    }
}
