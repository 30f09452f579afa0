/*
 * Tests the online features against an in-process server, Game.Server, whose Players dictionary is
 * locked around every read and change. Replies arrive on the wall clock, so Until sleeps and
 * advances the game in turns of 0.1 s, at most 50 of them (about five seconds), until a condition
 * holds. Known and Me use Until to find the server record of the player whose uuid a game has
 * saved. Veteran.Start gives a player past the tutorials, which the rank and underground tests
 * need.
 */
using System;
using System.Linq;
using System.Threading;
using belviren;
using UnityEngine;
using Xunit;

public class OnlineTests
{
    /// <summary>
    /// Answers the uuid kept in PlayerPrefs. Me matches it against each server player's Uuid.
    /// </summary>
    static void Uuid() { Game.Answer(PlayerPrefs.GetString("uuid")); }

    /// <summary>Plays on, on the wall clock too (the network does not keep the game's clock), until done holds.</summary>
    static void Until(Game g, Func<bool> done)
    {
        // Stops after 50 turns without failing; the caller's asserts then report what never
        // appeared.
        for (int i = 0; i < 50 && !done(); i++)
        {
            Thread.Sleep(100);
            g.Do("wait 0.1");
        }
    }

    static string Until(Game g, string shown)
    {
        // Show is called once more after the loop, so the caller gets the latest screen even when
        // the wait ran out.
        Until(g, () => g.Show().Contains(shown));
        return g.Show();
    }

    static GameServer.Player Known(Func<GameServer.Player, bool> match)
    {
        // Only players that have reported a car are matched, and the match function reads p.Car
        // without a null check because of that. Returns null when no player matches.
        lock (Game.Server.Players) return Game.Server.Players.Values.FirstOrDefault(p => p.Car != null && match(p));
    }

    static GameServer.Player Me(Game g)
    {
        GameServer.Player me = null;
        // The uuid is read from the game again on every try. The found player is stored in me from
        // inside the condition.
        Until(g, () => (me = Known(p => p.Uuid == g.Eval(Uuid))) != null);
        return me;
    }

    [Fact]
    public void ANewPlayerSignsUpOnceWithItsNameLevelMoneyAndCar()
    {
        using (Game g = new Game())
        {
            GameServer.Player p = Me(g);
            // Joining the five fields with spaces lets one comparison check them all.
            Assert.Equal("Racer 1 5000 20 1", string.Join(" ", p.Name, p.Level, p.Cash, p.Gold, p.Car.CarID));
            g.Restart();
            // An unchanged uuid after the restart shows the game kept the same server identity.
            Assert.Equal(p.Uuid, g.Eval(Uuid));
        }
    }

    /// <summary>
    /// Opens the underground page from the main page. Skip(1) reuses these steps when the game is
    /// already on the mode page.
    /// </summary>
    static readonly string[] ToUnderground = { "click MainPage_race02", "click mode1_mode1_underground06", "wait 1", "click mode2_mode2_ticket" };

    [Fact]
    public void RankListsPlayersByRespectWithOwnRankSeasonAndPrizesAndPaysTheSeasonReward()
    {
        using (Game g = Veteran.Start())
        {
            GameServer.Player me = Me(g);
            // Setting Rp straight on the server record lifts this player to the top of the
            // ranking.
            me.Rp = 100000;
            g.Do(ToUnderground);
            // The rename to Topper lets the ranking row be found by name.
            g.Do("click ChangeName", "type Topper", "click ChangeNameOK", "click mode_underground_u3_day_bt");
            // The trailing newline makes sure the row's name ends right after Topper.
            string s = Until(g, "Table/Row(Clone)/underground_top_mup1_name: Topper\n");
            Assert.Contains("Rankmine/underground_top_mup1_ranking: 1\n", s);
            Assert.Contains("Rankmine/underground_top_mup1_rp: 100000\n", s);
            Assert.Contains("underground_top_mup_t_season: Season " + Game.Server.Season + "\n", s);
            Assert.Contains("Day Remaining\n", s);
            Assert.Contains("underground_top_prize_t01: 100\n", s);
            Assert.Contains("underground_top_mup_mark1 [mark1]", s);
            // Ending the season moves the server to the next season number. After the restart the
            // game reports the reward for the season just ended, which is why Season - 1 is
            // expected.
            Game.Server.EndSeason();
            g.Restart();
            Until(g, "You got Rank 1 in Season " + (Game.Server.Season - 1) + ".");
            g.Do("click Promp_1_prompt_rankp_bt");
            // Rank 1's prize of 100 gold takes gold from 20 to 120. Cash stays at 5000.
            Assert.Equal("5000 120", g.Eval(Veteran.Money));
            // The server clears Prize once the reward is paid; Until waits for that to arrive.
            Until(g, () => me.Prize == null);
            Assert.Null(me.Prize);
        }
    }

    /// <summary>
    /// Writes the save as it would be after two underground wins: no item1, an underNum of 2 and
    /// 500 underground cash. Each field is set in memory and also through DataPlayerInfoUpdate.
    /// </summary>
    static void AfterTwoWins()
    {
        DataPlayerInfo p = DataManager.Instance.dataPlayerInfo;
        p.m_Player_item1 = 0;
        p.m_Player_underNum = 2;
        p.m_Player_underCash = 500;
        p.DataPlayerInfoUpdate("Player_item1", "0");
        p.DataPlayerInfoUpdate("Player_underNum", "2");
        p.DataPlayerInfoUpdate("Player_underCash", "500");
    }

    [Fact]
    public void UndergroundMatchesServerPlayersSellsBuffsAndRefreshesForGoldBanksAndStartsARace()
    {
        // A rival game signs up first and is then disposed, so the server holds another player to
        // be matched.
        using (Game rival = new Game()) Me(rival);
        using (Game g = Veteran.Start())
        {
            g.Eval(AfterTwoWins);
            g.Do(ToUnderground);
            string s = Until(g, "mode_underground_u1_sf1: RP");
            Assert.Contains("mode_underground_u1_car1 [Vehicle_", s);
            Assert.Contains("mode_underground_u2_free05: Free", s);
            // After the buffs and the paid refresh, gold falls from 20 to 18 and the refresh limit
            // timer appears.
            s = g.Do("click ChangeNameOK", "click mode_underground_u2_bt01", "click mode_underground_u2_bt05", "click mode_underground_refresh", "show");
            Assert.Contains("mode_underground_u2_pitchon01 [on]", s);
            Assert.Contains("mode_underground_u2_limits: 23:59:", s);
            Assert.Equal("5000 18", g.Eval(Veteran.Money));
            Assert.Contains("Promp_bank/CashNow: 500\n", g.Do("click mode_underground_u3_bank_bt", "show"));
            // Banking moves the 500 underground cash into cash: 5000 + 500 = 5500.
            g.Do("click BankNow");
            Assert.Equal("5500 18", g.Eval(Veteran.Money));
            g.Do(ToUnderground.Skip(1).ToArray());
            Until(g, "mode_underground_u1_sf1: RP");
            Assert.Contains("UIRacing(Clone)", g.Do("click mode_underground_u1_bt1", "click mode_underground_u2_race_bt", "wait 4", "show"));
        }
    }

    static void StartRequestTest() { new GameObject("RequestTest").AddComponent<RequestTest>(); }

    /// <summary>
    /// Answers the matched opponent's car score and its race time rounded to two decimals.
    /// </summary>
    static void MatchTime() { ServerManager s = SingletonObject<ServerManager>.Instance; Game.Answer(s.matcherRace.Car.Score, s.GetMatchPlayerRacingTime().ToString("F2")); }

    /// <summary>
    /// Reports a car with score 178 to the server under this game's player uuid.
    /// </summary>
    static void ReportSlowCar() { ServerManager s = SingletonObject<ServerManager>.Instance; s.request.updateCar(s.playerUuid, new RacingClient.CarInfo(1, 1, "SLOW", 178, 1, 1, 1, new int[5])); }

    [Fact]
    public void AnOpponentScoringBelow200DrivesSlowerThanTheBaseTime()
    {
        using (Game rival = new Game())
        {
            Me(rival);
            rival.Eval(ReportSlowCar);
            // Waits until the server holds the 178 car before the rival game is disposed.
            Until(rival, () => Known(u => u.Car.Score == 178) != null);
        }
        // Removes every player without that car, so the next game's only match is the 178 car.
        // ToList copies the matches first so the dictionary is not changed while it is being
        // enumerated.
        lock (Game.Server.Players) foreach (var p in Game.Server.Players.Values.Where(p => p.Car == null || p.Car.Score != 178).ToList()) Game.Server.Players.Remove(p.Uuid);
        using (Game g = Veteran.Start())
        {
            g.Do(ToUnderground);
            Until(g, "mode_underground_u1_power1: [D]178");
            // A score of 178 is expected to give the opponent a time of 16.95 seconds.
            Assert.Equal("178 16.95", g.Eval(MatchTime));
        }
    }

    static void Payment() { UnityEngine.Object.FindObjectOfType<RequestTest>().testPayment(); }

    [Fact]
    public void RequestTestSignsUpReportsAndItsPaymentReachesTheServer()
    {
        using (Game g = new Game())
        {
            g.Eval(StartRequestTest);
            GameServer.Player p = null;
            // RequestTest signs up a player named kun1; Until waits for it to appear on the
            // server.
            Until(g, () => (p = Known(u => u.Name == "kun1")) != null);
            // Removing kun1 once it is found keeps later server lookups from matching it.
            lock (Game.Server.Players) Game.Server.Players.Remove(p.Uuid);
            Assert.Equal("2 23 8 16 10", string.Join(" ", p.Level, p.Rp, p.Cash, p.Gold, p.Car.CarID));
            g.Eval(Payment);
            // The payment shows up as a purchase stored under the key "Unity Runner".
            Until(g, () => Game.Server.Purchases.ContainsKey("Unity Runner"));
            var b = Game.Server.Purchases["Unity Runner"];
            Assert.Equal("Really? 499", b.OrderID + " " + b.Dollar);
        }
    }
}
