using System.Globalization;
using System.IO;
using belviren;
using Xunit;

public class DataTests
{
    /// <summary>
    /// Every call below runs inside the game's domain through Game.Eval, so this reads that
    /// domain's DataManager, which each restart rebuilds from the saved data.
    /// </summary>
    static DataPlayerInfo Player { get { return DataManager.Instance.dataPlayerInfo; } }

    static void Money() { Game.Answer(Player.m_Player_cash, Player.m_Player_gold); }

    static void Spend()
    {
        // Asking one more than the balance must be refused. Both checks run before any spending,
        // so they test the starting 5000 cash and 20 gold.
        bool shortCash = Player.costCash(Player.m_Player_cash + 1), shortGold = Player.costGold(Player.m_Player_gold + 1);
        // With 1000 and 5 spent and then 300 and 2 added, 5000 20 becomes 4300 17.
        bool cash = Player.costCash(1000), gold = Player.costGold(5);
        Player.AddCash(300);
        Player.AddGold(2);
        Game.Answer(shortCash, shortGold, cash, gold, Player.m_Player_cash, Player.m_Player_gold);
    }

    [Fact]
    public void MoneyIsRefusedWhenShortPaidWhenEnoughAndKept()
    {
        using (Game game = new Game())
        {
            Assert.Equal("5000 20", game.Eval(Money));
            Assert.Equal("False False True True 4300 17", game.Eval(Spend));
            // The restart keeps the DataPath, so the expected 4300 17 can only come from what was
            // saved.
            game.Restart();
            Assert.Equal("4300 17", game.Eval(Money));
        }
    }

    static void GainExp()
    {
        int toLevel2 = DataManager.Instance.dataLevel.levelDic[1];
        // One past the sum of the thresholds at keys 1 and 2, so the level must go up twice, to 3.
        Player.m_expAdd = toLevel2 + DataManager.Instance.dataLevel.levelDic[2] + 1;
        Player.UpdatePlayerLevel();
        Game.Answer(Player.m_Player_level);
    }

    static void Level() { Game.Answer(Player.m_Player_level); }

    [Fact]
    public void ExperienceRaisesTheLevelByTheLevelTable()
    {
        using (Game game = new Game())
        {
            Assert.Equal("3", game.Eval(GainExp));
            game.Restart();
            Assert.Equal("3", game.Eval(Level));
        }
    }

    static void BuyCar()
    {
        DataManager.Instance.dataCarInfo.buyCar("Vehicle_02");
        Player.UpdateAddOneVehicle_Collection();
        Owned();
    }

    /// <summary>
    /// A new player does not have Vehicle_02, and the collection count starts at 1.
    /// </summary>
    static void Owned() { Game.Answer(DataManager.Instance.dataCarInfo.getOneCar("Vehicle_02").m_have, Player.m_Vehicle_Collection); }

    [Fact]
    public void ABoughtCarIsOwnedAndCountedAfterARestart()
    {
        using (Game game = new Game())
        {
            Assert.Equal("0 1", game.Eval(Owned));
            Assert.Equal("1 2", game.Eval(BuyCar));
            game.Restart();
            Assert.Equal("1 2", game.Eval(Owned));
        }
    }

    static void Workshop()
    {
        DataManager dm = DataManager.Instance;
        DataUpgradOne tire = dm.dataUpgrad.upgradInfo[new car_part_level("D", "Tire", 1)];
        onePart part = dm.partManager.getOnePart("D", "Tire", 1);
        // Only the order of costs is checked: 95 damage must cost more cash and time than 20.
        oneDamage light = dm.dataDamage.getInfo("D", 20f), heavy = dm.dataDamage.getInfo("D", 95f);
        Game.Answer(tire.m_Price_cash > 0, part.m_Instal_time > 0, heavy.cash > light.cash, heavy.time > light.time,
            dm.dataCoolDown.GetCoolDownCost(3000) > dm.dataCoolDown.GetCoolDownCost(60));
    }

    [Fact]
    public void UpgradeRepairAndCoolDownCostsComeFromTheirTables()
    {
        using (Game game = new Game())
        {
            Assert.Equal("True True True True True", game.Eval(Workshop));
        }
    }

    static void Modes()
    {
        DataManager dm = DataManager.Instance;
        DataModeCareerOne career = dm.dataModeCareer.m_ModeCareerNow;
        DataModeRegular regular = dm.dataModeRegular;
        Game.Answer(career.m_Mode_ID, career.m_Mode_level, dm.dataModeDaily.m_ModeDailyNow.m_Mode_Length,
            dm.dataModeDailyReward.m_ModeDailyRewardAll.Count,
            regular.m_ModeRegularEasy.m_Time_Easy > regular.m_ModeRegularHard.m_Time_Hard,
            dm.dataModeUnderground.m_ModeUndergroundAll["D"].m_Ticket_Cash > 0, dm.dataModeUnderground.getCash("D", 5) > dm.dataModeUnderground.getCash("D", 0));
    }

    [Fact]
    public void ANewPlayersModesComeFromTheModeTables()
    {
        using (Game game = new Game())
        {
            Assert.Equal("1 D 400 7 True True True", game.Eval(Modes));
        }
    }

    /// <summary>
    /// Under de-DE, float.ToString writes "12,5". The invariant culture keeps the expected answer
    /// "12.5".
    /// </summary>
    static string Invariant(float f) { return f.ToString(CultureInfo.InvariantCulture); }

    static void SetRecords()
    {
        Player.m_RaceMile = 12.5f;
        Player.UpdateRaceMile();
        Player.m_BestTime_1_4 = 11.25f;
        Player.UpdateBestTime_1_4();
        DataManager.Instance.dataCarInfo.UpdateCarDamageInfo(2.5f, "Vehicle_01");
    }

    static void Records()
    {
        Game.Answer(Invariant(Player.m_RaceMile), Invariant(Player.m_BestTime_1_4), Invariant(DataManager.Instance.dataCarInfo.getOneCar("Vehicle_01").m_Damage),
            Invariant(DataManager.Instance.dataUpgrad.upgradInfo[new car_part_level("D", "Nitro", 1)].m_powerup[4]),
            Invariant(DataManager.Instance.partManager.getOnePart("D", "Nitro", 1).m_powerup[4]));
    }

    [Fact]
    public void FractionsAreKeptAndReadUnderACommaLocale()
    {
        // German formatting uses a comma as the decimal separator. Values saved and read back
        // under it must keep their fractions.
        using (Game game = new Game(null, "de-DE"))
        {
            game.Eval(SetRecords);
            game.Restart();
            // The same 0.05 must come out of both the upgrade table and the part manager.
            Assert.Equal("12.5 11.25 2.5 0.05 0.05", game.Eval(Records));
        }
    }

    [Fact]
    public void AnEmptyDatabaseLeftByAFailedCopyIsCopiedAgain()
    {
        string path = Path.Combine(Path.GetTempPath(), "racing-test-" + System.Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(path);
        // A zero-length racing.db is what a failed copy leaves. The game must replace it, shown by
        // the starting 5000 20.
        File.WriteAllBytes(Path.Combine(path, "racing.db"), new byte[0]);
        using (Game game = new Game(path))
        {
            Assert.Equal("5000 20", game.Eval(Money));
        }
    }
}
