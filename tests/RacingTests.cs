/*
 * Drives races by reading the screen every tenth of a second and pressing the pedals as a player
 * would. The tests check the tutorial dialogs, the mode page, the countdown, the launch, shifting,
 * nitro, pause and the results. Race is the shared driver, also used by the workshop tests.
 * InTutorialRace and Tutored build the starting states, and Tutored plays the whole tutorial so a
 * test starts with a bought car and one career race done. Number reads an integer from a "label:
 * value" line, so money can be compared before and after a race.
 */
using Xunit;

/// <summary>Racing as a player plays it: the tutorial a new player starts with, the mode page, races, pause and results.</summary>
public class RacingTests
{
    /// <summary>Drives a race until the screen shows what is awaited: taps the gas to hold the green rev light, shifts on the green light.</summary>
    internal static string Race(Game g, bool shift = true, string until = "conclusion_next02")
    {
        // An empty start guarantees at least one turn of the loop.
        string s = "";
        // At most 600 turns of 0.1 s, one minute of game time. The last screen is returned even if
        // the awaited text never showed, so the caller's assert fails instead.
        for (int i = 0; i < 600 && !s.Contains(until); i++)
        {
            s = g.Do("wait 0.1", "show");
            // A light counts as lit when its name appears followed by " [". Green counts only
            // while red is not lit.
            bool red = s.Contains("ybplight105 ["), green = s.Contains("ybplight104 [") && !red;
            // While the launch pedal is on screen, the gas is pressed until a light turns green or
            // red and then released, which holds the revs near green. Once that pedal is gone,
            // each green light brings a press and release of the gear pedal. With shift false
            // there is no shifting after the launch.
            if (s.Contains("Racing-lauch_gas01 [")) g.Do((green || red ? "release" : "press") + " Racing-lauch_gas01");
            else if (shift && green) g.Do("press Racing-lauch_gears01", "release Racing-lauch_gears01");
        }
        return s;
    }

    static int Number(string s, string label)
    {
        // Reads the text after "label: " up to the end of that line; for example
        // "TopPanle_TopPanle_money01: 5000\n" read with "money01" gives 5000. The first occurrence
        // of the label is used.
        return int.Parse(s.Substring(s.IndexOf(label + ": ") + label.Length + 2).Split('\n')[0]);
    }

    /// <summary>A new player's first race: the tutorial, with a borrowed car.</summary>
    static Game InTutorialRace()
    {
        Game g = new Game();
        // A new player's first career race is the tutorial race. The wait gives it time to load.
        g.Do("click MainPage_race02", "click mode1_mode1_career02", "click mode2_mode2_race", "wait 3");
        return g;
    }

    /// <summary>A new player through the tutorial: the tutorial race, the dealer's Kart, the first career race.</summary>
    internal static Game Tutored()
    {
        Game g = InTutorialRace();
        // The two clicks close the opening dialogs so the race can begin.
        g.Do("click NextBtn", "click NextBtn");
        Race(g);
        // After the tutorial race this clicks through its dialogs and buys the class D car in slot
        // 02_303 with cash. It then answers the rate prompt and starts the first career race.
        g.Do("wait 1", "click conclusion_next02", "click NextBtn", "click NextBtn", "click NextBtn", "wait 3", "click NextBtn", "click NextBtn", "click NextBtn",
            "click MainPage_garage03", "click CarDealer_CarDealer_02_303", "click CarDealer_CarDealer_cash_01", "click Course_prompt_Rate_bt1",
            "click MainPage_race02", "click mode1_mode1_career02", "click mode2_mode2_race");
        Race(g);
        // Ends on the main page once the results are closed and the page has loaded.
        g.Do("wait 1", "click conclusion_next02", "wait 3");
        return g;
    }

    [Fact]
    public void ModePageShowsEachModesRaceDistanceAndPrizeAndStartsTheRace()
    {
        using (Game g = Tutored())
        {
            string s = g.Do("click MainPage_race02", "show");
            // For a tutored player, the easy race pays 300, normal pays 500 and hard pays 800.
            Assert.Contains("mode2_easy_pitchon [selected]", s);
            Assert.Contains("mode2_quarter: 1/4 mile", s);
            Assert.Contains("mode2_prize_number: 300", s);
            Assert.Contains("mode2_prize_number: 500", g.Do("click mode2_normal_button", "show"));
            Assert.Contains("mode2_prize_number: 800", g.Do("click mode2_hard_button", "show"));
            s = g.Do("click mode1_mode1_career02", "show");
            Assert.Contains("mode2_title_race: Class D", s);
            // The career race counts 2/10 because Tutored has already won the first one.
            Assert.Contains("mode2_ProcessNum: 2/10", s);
            Assert.Contains("mode2_prize_number: 440", s);
            s = g.Do("click mode2_mode2_race", "show");
            Assert.Contains("Loading_L_racingmode: Career Mode", s);
            Assert.Contains("Loading_L_ahalf: 1/4", s);
        }
    }

    /// <summary>Sets the race camera's swing curve as the scene would; the swing runs once the camera is back from the nitro's view.</summary>
    static void LoopingCamera() { UnityEngine.GameObject.Find("CameraGO").GetComponent<CameraControlContest>().posLoopCurve = new UnityEngine.AnimationCurve(new UnityEngine.Keyframe(0f, 1f)); }

    /// <summary>
    /// Answers the local z position of the object named camera.
    /// </summary>
    static void CameraZ() { Game.Answer(UnityEngine.GameObject.Find("camera").transform.localPosition.z); }

    [Fact]
    public void RaceCountsDownLaunchesShiftsFiresNitroAndTheFinishDecides()
    {
        using (Game g = Tutored())
        {
            // Buys a nitro upgrade and waits 125 s for it to install before the race.
            g.Do("click MainPage_upgrade03", "click Update_update_nitro_bt", "click Update_b_upgrade", "wait 125", "click TopPanle_TopPanle_backbtn",
                "click MainPage_race02", "click mode1_mode1_career02", "click mode2_mode2_race");
            // Each Race call goes on with the same race until its marker appears. The checks
            // therefore follow the race in order: countdown, perfect launch, perfect shift, then
            // the nitro tutorial.
            string s = Race(g, true, "Racing-lauch_countdown_go: GO");
            Assert.Contains("Racing-lauch_countdown_3: 3", s);
            Assert.Contains("Racing-lauch_perfect_launch: Perfect Launch", Race(g, true, "Racing-lauch_perfect_launch"));
            Assert.Contains("Racing-lauch_lauch_04: 2", Race(g, true, "Perfect Shift"));
            Assert.Contains("Fire the nitro", Race(g, true, "Course_NitroCourse"));
            // The swing curve is set before the nitro fires.
            g.Eval(LoopingCamera);
            Assert.Contains("Racing-lauch_ybp_n2o [n2o_on]", g.Do("click Racing-lauch_N2O01", "show"));
            Race(g, true, "Racing-lauch_lauch_01: 12.");
            // Once the timer reads 12 seconds, the camera's z must be greater than 4.
            Assert.True(float.Parse(g.Eval(CameraZ)) > 4f);
            s = Race(g);
            Assert.Contains("conclusion_panleyouwin: You Win", s);
            // The finish time must match 15.420 exactly.
            Assert.Contains("conclusion_otpart01: 15.420", s);
        }
    }

    [Fact]
    public void PauseFreezesTheRaceAndContinuesRestartsOrQuitsToTheMainPage()
    {
        using (Game g = InTutorialRace())
        {
            g.Do("click NextBtn", "click NextBtn");
            // With shift false, driving goes only as far as GO.
            string s = Race(g, false, "Racing-lauch_countdown_go: GO");
            s = g.Do("wait 0.5", "click Racing-lauch_ybp_Pause", "show");
            Assert.Contains("pause_prompt_pause_bt_continue: Continue", s);
            // The whole timer line is kept so it can be compared with later screens.
            string time = s.Substring(s.IndexOf("Racing-lauch_lauch_01: ")).Split('\n')[0];
            // The same timer line after two paused seconds shows the race clock stopped.
            Assert.Contains(time, g.Do("wait 2", "show"));
            s = g.Do("click pause_prompt_pause_bt_continue", "show");
            Assert.DoesNotContain("pause_prompt", s);
            // After Continue the timer line has changed, so the race runs again.
            Assert.DoesNotContain(time, s);
            Assert.Contains("Racing-lauch_lauch_01: 0.000", g.Do("click Racing-lauch_ybp_Pause", "click pause_prompt_pause_bt_restart", "show"));
            Assert.Contains("MainPage_race02", g.Do("wait 2", "click Racing-lauch_ybp_Pause", "click pause_prompt_pause_bt_quit", "wait 3", "show"));
        }
    }

    [Fact]
    public void PauseKeepsTheSoundSettingOnOrOff()
    {
        using (Game g = InTutorialRace())
        {
            g.Do("click NextBtn", "click NextBtn");
            // The race is paused and the game restarted straight away. The sound setting must
            // still read on, so pausing did not leave it off.
            Race(g, false, "Racing-lauch_countdown_go: GO");
            g.Do("wait 0.5", "click Racing-lauch_ybp_Pause");
            g.Restart();
            Assert.Contains("Promp_1_prompt_setting_bt2_on [on]", g.Do("click TopPanle_TopPanle_setbtn", "show"));
            // Turns sound off, then starts a race, pauses, continues and quits. After that the
            // setting must still read off.
            g.Do("click Promp_1_prompt_setting_bt2_b", "click Promp_1_prompt_setting_close_bt",
                "click MainPage_race02", "click mode1_mode1_career02", "click mode2_mode2_race", "wait 3", "click NextBtn", "click NextBtn");
            Race(g, false, "Racing-lauch_countdown_go: GO");
            g.Do("wait 0.5", "click Racing-lauch_ybp_Pause", "click pause_prompt_pause_bt_continue", "click Racing-lauch_ybp_Pause", "click pause_prompt_pause_bt_quit", "wait 3");
            Assert.Contains("Promp_1_prompt_setting_bt2_off [off]", g.Do("click TopPanle_TopPanle_setbtn", "show"));
        }
    }

    [Fact]
    public void ResultsPayCashAndExperienceAddDamageAndOfferNextRestartAndUpgrade()
    {
        using (Game g = Tutored())
        {
            string s = g.Show();
            // Cash before the race, compared with the cash shown afterwards.
            int cash = Number(s, "money01");
            Assert.Contains("Damage:2.0%", s);
            // Starts the race already selected on the mode page, whose cash prize the results show
            // as 300.
            g.Do("click MainPage_race02", "click mode2_mode2_race");
            s = Race(g);
            Assert.Contains("conclusion_itotalcash01: 300", s);
            Assert.Contains("Level up to Lv.2!", s);
            int total = Number(s, "conclusion_itotalcash06");
            s = g.Do("wait 1", "click conclusion_next02", "wait 3", "show");
            Assert.Equal(cash + total, Number(s, "money01"));
            // Another race raises the damage from 2.0% to 4.0%.
            Assert.Contains("Damage:4.0%", s);
            s = g.Do("click MainPage_race02", "show");
            // After the level-up the mode page shows Vehicle_02 and a prize of 1000.
            Assert.Contains("mode2_carPhotos [Vehicle_02]", s);
            Assert.Contains("mode2_prize_number: 1000", s);
            g.Do("click mode1_mode1_career02", "click mode2_mode2_race");
            // Without shifting, this career race is lost.
            Assert.Contains("conclusion_panleyoulose: You Lose", Race(g, false));
            Assert.Contains("Racing-lauch_lauch_01: 0.000", g.Do("wait 1", "click conclusion_restart01", "show"));
            Race(g, false);
            // The results' upgrade button opens the upgrade page.
            Assert.Contains("Update_update_nitro_bt", g.Do("wait 1", "click conclusion_upgradebtn", "wait 3", "show"));
        }
    }

    [Fact]
    public void TutorialGuidesANewPlayerStepByStepWithTheCareerDialogs()
    {
        using (Game g = InTutorialRace())
        {
            Assert.Contains("Course_Basic_2/DialogContainer/Content: Welcome to the strip!", g.Do("show"));
            Assert.Contains("Course_Basic_3/DialogContainer/Content: Keep the revs up", g.Do("click NextBtn", "show"));
            Assert.Contains("Course_Basic_4/DialogContainer/Content: [87CEFA]Tap[-] the gas pedal", g.Do("click NextBtn", "show"));
            Assert.Contains("Course_Basic_5/DialogContainer/Content: [87CEFA]Tap [-]the shift pedal", Race(g, false, "Course_Basic_5"));
            Assert.Contains("conclusion_panleyouwin: You Win", Race(g));
            Assert.Contains("Course_Basic_7/DialogContainer/Content: Nice run!", g.Do("wait 1", "click conclusion_next02", "show"));
            Assert.Contains("Course_Basic_8/DialogContainer/Content: That car was borrowed.", g.Do("click NextBtn", "show"));
            Assert.Contains("Course_Basic_9/DialogContainer/Content: Back to the garage", g.Do("click NextBtn", "show"));
            // The hand_dealer sprite points the player to the dealer.
            Assert.Contains("Course_Shop_1_Course [hand_dealer]", g.Do("click NextBtn", "wait 3", "show"));
            Assert.Contains("Course_Shop_2_Course/DialogContainer/Content: This is the dealer.", g.Do("click NextBtn", "show"));
            // The two clicks pass Shop_3 and reach Shop_4.
            Assert.Contains("Course_Shop_4_Course/DialogContainer/Content: Buy this class D car", g.Do("click NextBtn", "click NextBtn", "show"));
            Assert.Contains("Course_Rate: Rate us?", g.Do("click MainPage_garage03", "click CarDealer_CarDealer_02_303", "click CarDealer_CarDealer_cash_01", "show"));
            Assert.Contains("Course_Race/DialogContainer/Content: Time to race!", g.Do("click Course_prompt_Rate_bt1", "show"));
            Assert.Contains("Course_CareerMode/DialogContainer/Content: Career: beat ten rivals", g.Do("click MainPage_race02", "show"));
            // The first career race opens with the rival's dialog; a single NextBtn closes it.
            Assert.Contains("CommonDialogRight/DialogContainer/Content: New face in class D?", g.Do("click mode1_mode1_career02", "click mode2_mode2_race", "wait 3", "show"));
            Assert.DoesNotContain("CommonDialogRight", g.Do("click NextBtn", "show"));
        }
    }

    [Fact]
    public void DebugPanelShowsTheCarsPhysicsOnAHighLevelDevice()
    {
        using (Game g = InTutorialRace())
        {
            // The eight-second wait lets the car get moving, so the speed entry V no longer reads
            // 0.
            string s = g.Do("click NextBtn", "click NextBtn", "wait 8", "show");
            Assert.Contains("Mask/P/Content: 582000", s);
            Assert.Contains("Mask/M/Content: 915", s);
            Assert.Contains("Mask/GearMax/Content: 5", s);
            Assert.Contains("Mask/VG/Content: 7000", s);
            Assert.DoesNotContain("Mask/V/Content: 0\n", s);
        }
    }
}
