/*
 * Starts a new game and checks that the main page shows 5000 cash, 20 gold, the Hatch R car and
 * the garage button.
 */
using Xunit;

public class StartTests
{
    [Fact]
    public void StartsOnTheMainPageWithMoneyAndCurrentCarFromTheDatabase()
    {
        using (Game game = new Game())
        {
            string screen = game.Show();
            Assert.Contains("TopPanle_TopPanle_money01: 5000\n", screen);
            Assert.Contains("TopPanle_TopPanle_money02: 20\n", screen);
            Assert.Contains("TopPanle_car_name: Hatch R\n", screen);
            Assert.Contains("MainPage_garage03 []", screen);
        }
    }
}
