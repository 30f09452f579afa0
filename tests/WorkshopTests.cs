/*
 * Checks the customize, upgrade and mechanic pages, the maintenance prompt, the one-time offer,
 * the agent and the after-loss prompts by clicking and reading the screen text. Tests that need a
 * raced car start from RacingTests.Tutored, and those that need finished guides start from
 * Veteran.Start. The static helpers write save values through Eval, and a Restart then loads them.
 * A restart after a purchase checks what was saved.
 */
using Xunit;

public class WorkshopTests
{
    /// <summary>
    /// {0} is the paint slot and {1} the word shown on it.
    /// </summary>
    const string Marks = "customize_all_started_owned_{0}/customize_all_started_owned_t1: {1}";

    [Fact]
    public void CustomizeBuysAndInstallsPaintAndKeepsTheLicenceText()
    {
        using (Game g = new Game())
        {
            string s = g.Do("click MainPage_customize03", "click customize_all_paint", "click customize_all_customizepart_b2", "show");
            // The second paint costs 800 cash.
            Assert.Contains("customize_all_paint_buy_t: 800", s);
            Assert.Contains("customize_all_paint_buy_cash [icon_cash]", s);
            s = g.Do("click customize_all_paint_buy_b", "click customize_all_customizepart_b1", "show");
            Assert.Contains(string.Format(Marks, 1, "Own"), s);
            Assert.Contains(string.Format(Marks, 2, "Equip"), s);
            Assert.Contains("customize_all_customize_install_t: Install", s);
            // Types FAST1 as the licence text and leaves the tab. The restart then checks that the
            // text was kept.
            g.Do("click customize_all_customize_install_b", "click customize_all_licence", "click customize_all_license_imput_t", "type FAST1", "click customize_all_paint");
            g.Restart();
            s = g.Do("click MainPage_customize03", "click customize_all_paint", "show");
            Assert.Contains(string.Format(Marks, 1, "Equip"), s);
            Assert.Contains(string.Format(Marks, 2, "Own"), s);
            // 5000 - 800 = 4200 shows the paint was paid for once.
            Assert.Contains("money01: 4200", s);
            Assert.Contains("customize_all_license_imput_t: FAST1", g.Do("click customize_all_licence", "show"));
        }
    }

    [Fact]
    public void SpoilerTabOfACarWithoutASpoilerOffersNothingToBuy()
    {
        using (Game g = new Game())
        {
            // Showing a buy panel on the paint tab first means the missing panel on the spoiler
            // tab comes from that tab.
            Assert.Contains("customize_all_paint_buy_t: 800", g.Do("click MainPage_customize03", "click customize_all_customizepart_b2", "show"));
            string s = g.Do("click customize_all_spoiler", "show");
            Assert.DoesNotContain("customize_all_paint_buy", s);
            Assert.DoesNotContain("customize_all_customize_install", s);
        }
    }

    [Fact]
    public void UpgradeInstallsOverTimeOrAtOnceForGoldAndTheCarGains()
    {
        using (Game g = new Game())
        {
            string s = g.Do("click MainPage_upgrade03", "click Update_update_engine_bt", "show");
            // The engine upgrade adds 120 power for 500 cash.
            Assert.Contains("Car_Properties_power_a: +120", s);
            Assert.Contains("Update_t_UF: 500", s);
            s = g.Do("click Update_b_upgrade", "show");
            // Installing takes under two minutes, and finishing it at once costs 1 gold.
            Assert.Contains("Update_t_InstalEngineTime: 00:01:5", s);
            Assert.Contains("Update_t_UF: 1\n", s);
            s = g.Do("wait 120", "show");
            // After 120 s the upgrade is in: 1510 + 120 = 1630. The next level costs 1000.
            Assert.Contains("Car_Properties_power_number: 1630", s);
            Assert.Contains("Update_t_UF: 1000", s);
            // The next level is finished at once for gold, reaching 1750 power. Cash is 5000 - 500
            // - 1000 = 3500 and gold is 20 - 1 = 19.
            s = g.Do("click Update_b_upgrade", "click Update_b_finishnow", "wait 2", "show");
            Assert.Contains("Car_Properties_power_number: 1750", s);
            Assert.Contains("money01: 3500", s);
            Assert.Contains("money02: 19\n", s);
        }
    }

    [Fact]
    public void MechanicRepairsForCashOverTimeFinishesNowOrRepairsForGoldAtOnce()
    {
        using (Game g = RacingTests.Tutored())
        {
            string s = g.Do("click DamageInfo", "show");
            // The tutored car has 2.0% damage, and repairing it costs 150 cash.
            Assert.Contains("mode_assistant_e90: 2.0%", s);
            Assert.Contains("mode_assistant_mechanic_cash_t: 150", s);
            s = g.Do("click mode_assistant_mechanic_cash_bt", "wait 30", "show");
            Assert.Contains("FixTimeContainer/Fixtime: 00:01:", s);
            Assert.Contains("Fixtime_btn/mode_assistant_mechanic_gold_t: 1\n", s);
            // FixNow costs 1 gold: damage goes to 0.0% and gold to 19.
            s = g.Do("click FixNow", "wait 2", "show");
            Assert.Contains("Damage:0.0%", s);
            Assert.Contains("money02: 19\n", s);
            g.Do("click mode_assistant_mechanic_close", "click MainPage_race02", "click mode2_mode2_race");
            RacingTests.Race(g);
            g.Do("wait 1", "click conclusion_next02", "wait 3");
            // The gold repair after another race costs 2 gold: 19 to 17.
            s = g.Do("click DamageInfo", "click mode_assistant_mechanic_gold_bt", "wait 2", "show");
            Assert.Contains("Damage:0.0%", s);
            Assert.Contains("money02: 17\n", s);
        }
    }

    /// <summary>
    /// Three spent speed-ups make the maintenance prompt offer Wait instead of the video ad.
    /// </summary>
    static void AllRepairSpeedUpsUsed() { SingletonObject<LocalDataManager>.Instance.FixSpeedCount = 3; }

    [Fact]
    public void MaintenancePromptStopsARaceDuringARepairAndOffersAnotherCar()
    {
        using (Game g = RacingTests.Tutored())
        {
            // Starting a race while the repair runs shows the Maintain prompt instead of the
            // loading page.
            string s = g.Do("click DamageInfo", "click mode_assistant_mechanic_cash_bt", "click mode_assistant_mechanic_close", "click MainPage_race02", "click mode2_mode2_race", "show");
            Assert.Contains("Maintain/Maintain_time: 00:01:", s);
            Assert.DoesNotContain("Loading", s);
            Assert.Contains("Maintain/VideoAD/VideoAdsPromptAssitF", s);
            g.Eval(AllRepairSpeedUpsUsed);
            s = g.Do("click Promp_1_prompt_Maintain_close_bt", "click mode2_mode2_race", "show");
            Assert.Contains("Maintain/Wait_bt", s);
            Assert.DoesNotContain("Maintain/VideoAD", s);
            // Choosing another car opens the dealer.
            Assert.Contains("CarDealer_CarDealer_03", g.Do("click MaintainChange_bt", "show"));
        }
    }

    static void ClassCCareerWith40Gold()
    {
        belviren.DataPlayerInfo p = belviren.DataManager.Instance.dataPlayerInfo;
        // Chapter 10 with refreshChapter makes the career need a class C car, and 20 more gold
        // makes 40.
        p.m_Player_chapter = 10;
        p.refreshChapter();
        p.AddGold(20);
    }

    static void ThirtyGoldMore() { belviren.DataManager.Instance.dataPlayerInfo.AddGold(30); }

    [Fact]
    public void OneTimeOfferSellsTheNeededClassCarForGoldOrOpensTheShop()
    {
        using (Game g = new Game())
        {
            g.Eval(ClassCCareerWith40Gold);
            string s = g.Do("click MainPage_race02", "click mode1_mode1_career02", "show");
            Assert.Contains("Need: Need High Level Car", s);
            s = g.Do("click Enter", "show");
            Assert.Contains("OnetimeOffer_OnetimeOffer_gold2: 49\n", s);
            Assert.Contains("OnetimeOffer_n1: 59%OFF", s);
            // The offer costs 49 gold, more than the 40 held, so buying opens the shop.
            Assert.Contains("Shop_shop_close", g.Do("click OnetimeOfferPurchase", "show"));
            g.Eval(ThirtyGoldMore);
            // With 30 more gold the balance is 70, and 70 - 49 leaves 21.
            s = g.Do("click Shop_shop_close", "click OnetimeOfferPurchase", "wait 2", "show");
            Assert.Contains("MainPage_garage03", s);
            Assert.Contains("money02: 21\n", s);
            g.Restart();
            // After the restart the car from the offer is the current one.
            Assert.Contains("TopPanle_car_name: Turbo Coupe", g.Show());
        }
    }

    /// <summary>
    /// Sets Vehicle_01's damage to 60.
    /// </summary>
    static void WornCar() { belviren.DataManager.Instance.dataCarInfo.UpdateCarDamageInfo(60f, "Vehicle_01"); }

    [Fact]
    public void AgentIsHiredForGoldForItsRacesAndStaysHired()
    {
        using (Game g = Veteran.Start())
        {
            g.Eval(WornCar);
            g.Restart();
            string s = g.Do("click MainPage_race02", "click mode1_mode1_repairman01", "click mode_assistant_agent_bt", "click mode_assistant_agent_gold2_bt", "show");
            Assert.Contains("agent_hire2: Sponsor will offer you abonus for another 5 races.", s);
            // Hiring the agent for 5 races costs 5 gold: 20 to 15.
            Assert.Contains("money02: 15\n", s);
            g.Restart();
            // After a restart the agent is still hired for the same 5 races.
            Assert.Contains("another 5 races", g.Do("click MainPage_race02", "click mode1_mode1_repairman01", "click mode_assistant_agent_bt", "show"));
        }
    }

    static void BrokenCarAfterALostRace()
    {
        // 95% damage plus the failure-count refresh write the save as it would be after a lost
        // race.
        belviren.DataManager.Instance.dataCarInfo.UpdateCarDamageInfo(95f, "Vehicle_01");
        belviren.DataManager.Instance.dataPlayerInfo.RefreshCareerModeConstantFailureNum();
    }

    [Fact]
    public void PromptsTipAnUpgradeAfterALossAndWarnOfDamageBeforeARace()
    {
        using (Game g = Veteran.Start())
        {
            g.Eval(BrokenCarAfterALostRace);
            g.Restart();
            string s = g.Show();
            Assert.Contains("Promp_1_prompt_upgrade_t2: Your cash is enough to Upgrade Tire", s);
            Assert.Contains("Update_update_tire_bt", g.Do("click Promp_1_prompt_upgrade_bt", "show"));
            s = g.Do("click TopPanle_TopPanle_backbtn", "click MainPage_race02", "click mode1_mode1_career02", "click mode2_mode2_race", "show");
            // Starting a race with the damaged car warns that it has 95.0% damage. The first
            // button opens the mechanic.
            Assert.Contains("Promp_1_prompt_warning_n1: 95.0%", s);
            Assert.Contains("mode_assistant_mechanic_cash_bt", g.Do("click Promp_1_prompt_warning_bt1", "show"));
        }
    }
}
