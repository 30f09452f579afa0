/*
 * Plays the garage pages through the clicks a player makes and checks the screen text that comes
 * back. That text holds "label: value" lines. Each test makes its own Game in a using block, so
 * every test starts fresh and the game is disposed at its end. Eval runs a static method inside
 * the game and returns what that method passes to Game.Answer; the camera checks read the yaw this
 * way. Restart checks what is kept across a new start, such as a car bought with gold.
 */
using UnityEngine;
using Xunit;

/// <summary>Plays as a player does.</summary>
public class GarageTests
{
    [Fact]
    public void MainPageShowsMoneyAndCarAndItsButtonsOpenThePages()
    {
        using (Game g = new Game())
        {
            string s = g.Show();
            Assert.Contains("money01: 5000", s);
            Assert.Contains("money02: 20", s);
            Assert.Contains("TopPanle_car_name: Hatch R", s);
            Assert.Contains("CLASS D", s);
            // Each pair holds a main-page button and a name its page must show. After each page
            // the back button must bring back the main page, so every page is opened from the same
            // state.
            string[][] pages = { new[] { "MainPage_garage03", "CarDealer_CarDealer_03" }, new[] { "MainPage_customize03", "customize_all_c_t" },
                new[] { "MainPage_upgrade03", "Update_UF" }, new[] { "MainPage_race02", "UIMode(Clone)" }, new[] { "MainPage_TopPanle_achieve2", "Car_Properties2_info_power_n" } };
            foreach (string[] page in pages)
            {
                // The two-second wait gives the page time to open before it is read.
                Assert.Contains(page[1], g.Do("click " + page[0], "wait 2", "show"));
                Assert.Contains("MainPage_garage03", g.Do("click TopPanle_TopPanle_backbtn", "show"));
            }
            // achieve1 opens the achievement window, not a page with a back button, so it is
            // checked after the loop.
            Assert.Contains("UIAchievement(Clone)", g.Do("click MainPage_TopPanle_achieve1", "show"));
        }
    }

    [Fact]
    public void CarInfoShowsTheCurrentCarsNameClassAndStats()
    {
        using (Game g = new Game())
        {
            string s = g.Do("click MainPage_TopPanle_achieve2", "wait 2", "show");
            Assert.Contains("TopPanle_car_name: Hatch R", s);
            Assert.Contains("CLASS D", s);
            Assert.Contains("Car_Properties2_info_power_n: 1510", s);
            Assert.Contains("Car_Properties2_info_weight_n: 1250", s);
            Assert.Contains("TopPanle_TopPanle_backbtn", s);
        }
    }

    [Fact]
    public void DealerBrowsesClassesOpensTheShopWhenShortAndSellsACarThatStaysCurrent()
    {
        using (Game g = new Game())
        {
            Assert.Contains("CarDealer_CarDealer_02_105: Rally 2.0", g.Do("click MainPage_garage03", "click CarDealer_CarDealer_C_B", "show"));
            Assert.Contains("CarDealer_CarDealer_02_105: Legend X", g.Do("click CarDealer_CarDealer_L_B", "show"));
            // The class D car in slot 02_203 costs more cash than the player holds, so its cash
            // button opens the shop and the screen shows the shop's close button.
            Assert.Contains("Shop_shop_close", g.Do("click CarDealer_CarDealer_D_B", "click CarDealer_CarDealer_02_203", "click CarDealer_CarDealer_cash_01", "show"));
            string s = g.Do("click Shop_shop_close", "click CarDealer_CarDealer_02_303", "show");
            Assert.Contains("CarDealer_CarDealer_cash_02: 3000", s);
            Assert.Contains("CarDealer_CarDealer_gold_02: 15", s);
            Assert.Contains("Car_Properties_weight_number: 1300", s);
            // Buying with gold takes 15 of the 20 gold and leaves 5. The newline after "5" keeps a
            // value such as 50 from matching.
            s = g.Do("click CarDealer_CarDealer_gold_01", "wait 2", "show");
            Assert.Contains("MainPage_garage03", s);
            Assert.Contains("money02: 5\n", s);
            // After a restart the car bought with gold is still the current one.
            g.Restart();
            Assert.Contains("TopPanle_car_name: Kart", g.Show());
        }
    }

    /// <summary>
    /// Answers the garage camera's yaw as whole degrees, so two reads compare as equal strings.
    /// </summary>
    static void CameraYaw() { Game.Answer((int)SingletonObject<CameraControlGarage>.Instance.transform.eulerAngles.y); }

    /// <summary>
    /// Returns the yaw from before two drags, so the caller can compare it with a read taken
    /// afterwards.
    /// </summary>
    static string DragTurns(Game g)
    {
        // The three-second wait gives the camera time to stop. Two equal reads then show it is
        // still, so a later difference comes from the drags alone.
        g.Do("wait 3");
        string yaw = g.Eval(CameraYaw);
        Assert.Equal(yaw, g.Eval(CameraYaw));
        g.Do("drag MainPage_dragArea 40 0", "drag MainPage_dragArea 40 0");
        return yaw;
    }

    [Fact]
    public void DragTurnsTheGarageCameraBeforeAndAfterCarInfoAndBackReturnsToTheMainPage()
    {
        using (Game g = new Game())
        {
            Assert.NotEqual(DragTurns(g), g.Eval(CameraYaw));
            g.Do("click MainPage_TopPanle_achieve2", "wait 2", "click TopPanle_TopPanle_backbtn");
            Assert.NotEqual(DragTurns(g), g.Eval(CameraYaw));
            // After a drag on the dealer page, back must return to the main page and leave no
            // CarDealer object on the screen.
            string s = g.Do("click MainPage_garage03", "wait 3", "drag CarDealer_dragArea 40 0", "click TopPanle_TopPanle_backbtn", "show");
            Assert.Contains("MainPage_garage03", s);
            Assert.DoesNotContain("CarDealer", s);
        }
    }
}
