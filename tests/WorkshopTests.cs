using Xunit;

public class WorkshopTests
{
    /// <summary>Races to the results and goes on (as RacingTests.Race): taps the gas to hold the green rev light, shifts on the green light.</summary>
    static void Race(Game g, params string[] then)
    {
        string s = "";
        for (int i = 0; i < 600 && !s.Contains("conclusion_next02"); i++)
        {
            s = g.Do("wait 0.1", "show");
            bool red = s.Contains("ybplight105 ["), green = s.Contains("ybplight104 [") && !red;
            if (s.Contains("Racing-lauch_gas01 [")) g.Do((green || red ? "release" : "press") + " Racing-lauch_gas01");
            else if (green) g.Do("press Racing-lauch_gears01", "release Racing-lauch_gears01");
        }
        g.Play("wait 1", "click conclusion_next02");
        g.Play(then);
    }

    /// <summary>A new player through the tutorial (as RacingTests.Tutored): two races, the Kart bought, back on the main page.</summary>
    static Game Tutored()
    {
        Game g = new Game();
        g.Play("click MainPage_race02", "click mode1_mode1_career02", "click mode2_mode2_race", "wait 3", "click NextBtn", "click NextBtn");
        Race(g, "click NextBtn", "click NextBtn", "click NextBtn", "wait 3", "click NextBtn", "click NextBtn", "click NextBtn", "click MainPage_garage03",
            "click CarDealer_CarDealer_02_303", "click CarDealer_CarDealer_cash_01", "click Course_prompt_Rate_bt1", "click MainPage_race02", "click mode1_mode1_career02", "click mode2_mode2_race");
        Race(g, "wait 3");
        return g;
    }

    const string Marks = "customize_all_started_owned_{0}/customize_all_started_owned_t1: {1}";

    [Fact]
    public void CustomizeBuysAndInstallsPaintAndKeepsTheLicenceText()
    {
        using (Game g = new Game())
        {
            string s = g.Play("click MainPage_customize03", "click customize_all_paint", "click customize_all_customizepart_b2", "show");
            Assert.Contains("customize_all_paint_buy_t: 800", s);
            Assert.Contains("customize_all_paint_buy_cash [icon_cash]", s);
            s = g.Play("click customize_all_paint_buy_b", "click customize_all_customizepart_b1", "show");
            Assert.Contains(string.Format(Marks, 1, "Own"), s);
            Assert.Contains(string.Format(Marks, 2, "Equip"), s);
            Assert.Contains("customize_all_customize_install_t: Install", s);
            g.Play("click customize_all_customize_install_b", "click customize_all_licence", "click customize_all_license_imput_t", "type FAST1", "click customize_all_paint");
            g.Restart();
            s = g.Play("click MainPage_customize03", "click customize_all_paint", "show");
            Assert.Contains(string.Format(Marks, 1, "Equip"), s);
            Assert.Contains(string.Format(Marks, 2, "Own"), s);
            Assert.Contains("money01: 4200", s);
            Assert.Contains("customize_all_license_imput_t: FAST1", g.Play("click customize_all_licence", "show"));
        }
    }

    [Fact]
    public void UpgradeInstallsOverTimeOrAtOnceForGoldAndTheCarGains()
    {
        using (Game g = new Game())
        {
            string s = g.Play("click MainPage_upgrade03", "click Update_update_engine_bt", "show");
            Assert.Contains("Car_Properties_power_a: +120", s);
            Assert.Contains("Update_t_UF: 500", s);
            s = g.Play("click Update_b_upgrade", "show");
            Assert.Contains("Update_t_InstalEngineTime: 00:01:5", s);
            Assert.Contains("Update_t_UF: 1\n", s);
            s = g.Play("wait 120", "show");
            Assert.Contains("Car_Properties_power_number: 1630", s);
            Assert.Contains("Update_t_UF: 1000", s);
            s = g.Play("click Update_b_upgrade", "click Update_b_finishnow", "wait 2", "show");
            Assert.Contains("Car_Properties_power_number: 1750", s);
            Assert.Contains("money01: 3500", s);
            Assert.Contains("money02: 19\n", s);
        }
    }

    [Fact]
    public void MechanicRepairsForCashOverTimeFinishesNowOrRepairsForGoldAtOnce()
    {
        using (Game g = Tutored())
        {
            string s = g.Play("click DamageInfo", "show");
            Assert.Contains("mode_assistant_e90: 2.0%", s);
            Assert.Contains("mode_assistant_mechanic_cash_t: 150", s);
            s = g.Play("click mode_assistant_mechanic_cash_bt", "wait 30", "show");
            Assert.Contains("FixTimeContainer/Fixtime: 00:01:", s);
            Assert.Contains("Fixtime_btn/mode_assistant_mechanic_gold_t: 1\n", s);
            s = g.Play("click FixNow", "wait 2", "show");
            Assert.Contains("Damage:0.0%", s);
            Assert.Contains("money02: 19\n", s);
            g.Play("click mode_assistant_mechanic_close", "click MainPage_race02", "click mode2_mode2_race");
            Race(g, "wait 3");
            s = g.Play("click DamageInfo", "click mode_assistant_mechanic_gold_bt", "wait 2", "show");
            Assert.Contains("Damage:0.0%", s);
            Assert.Contains("money02: 17\n", s);
        }
    }

    [Fact]
    public void MaintenancePromptStopsARaceDuringARepairAndOffersAnotherCar()
    {
        using (Game g = Tutored())
        {
            string s = g.Play("click DamageInfo", "click mode_assistant_mechanic_cash_bt", "click mode_assistant_mechanic_close", "click MainPage_race02", "click mode2_mode2_race", "show");
            Assert.Contains("Maintain/Maintain_time: 00:01:", s);
            Assert.DoesNotContain("Loading", s);
            Assert.Contains("CarDealer_CarDealer_03", g.Play("click MaintainChange_bt", "show"));
        }
    }
}
