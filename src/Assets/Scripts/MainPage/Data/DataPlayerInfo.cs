/*
 * Loads the one PlayerInfo row into public fields when constructed, then keeps those fields and
 * the table in step. Callers either change a field and call the matching Update or refresh method,
 * or call a method that both changes and writes. Each write passes a column name and a
 * ready-formatted value text to UpdateIntoOne or UpdateInto on PlayerInfo, then closes the
 * returned reader. Timestamps are stored as quoted text ending in L, which the constructor strips
 * off again. Cash, gold, race and level changes also copy values into GameContext achievement
 * fields and refresh top-bar UI singletons.
 */
using System.Globalization;
using System.Linq;
namespace belviren
{
    public class DataPlayerInfo : DataBase
    {
        public string m_Player_ID;
        public string m_Player_name;
        public string m_Car_ID;
        public string m_Car_ID_Select;
        public int m_Player_cash;
        public int m_Player_gold;
        /// <summary>
        /// Cash before the last AddCash call; m_Player_cash minus this is the size of that change,
        /// and at load the two are equal.
        /// </summary>
        public int m_Player_cashOrigin;
        public int m_Player_goldOrigin;
        public int m_Player_exp;
        public int m_Player_level;
        public int m_Player_day;
        public long m_Player_dayTime;
        public int m_Player_chapter;
        public int m_Player_easy;
        public int m_Player_normal;
        public int m_Player_hard;
        public int m_Player_item1;
        public int m_Player_item2;
        public int m_Player_item3;
        public int m_Player_item4;
        public int m_Player_itemAll;
        public long m_Player_itemTime;
        public int m_Player_underNum;
        public int m_Player_underCash;
        public int m_Player_underTicket;
        public long m_EngineDamageFinishTime;
        public int m_AgentType;
        public int m_RacingCount;
        public int m_IsEngineInFix;
        public int m_Daily_Mode_Process;
        public long m_Daily_Mode_TargetCDTime;
        public float m_RaceMile;
        public int m_RaceWinCount;
        public int m_RaceCount;
        public int m_Vehicle_Collection;
        public float m_TopScore;
        public float m_TopSpeed_1_2;
        public float m_TopSpeed_1_4;
        public float m_BestTime_1_2;
        public float m_BestTime_1_4;
        public int m_Under_6_Win_Num;
        public int m_NitroUsedNum;
        public int m_DailyMode_7_Win_Constant;

        public int m_Score;
        public bool m_IsFinishCourse;
        /// <summary>
        /// This default of 15 is replaced by the constructor with the CourseIndex column.
        /// </summary>
        public int m_CourseIndex = 15;
        public bool m_IsRacingCareerMode;
        public bool m_IsRacingRegularMode;
        public bool m_IsRacingDailyMode;
        public long m_LimitTime;
        public int m_CareerModeConstantFailureNum;
        public int m_RegularModeConstantFailureNum;

        /// <summary>
        /// Not loaded from the table. RefreshAchievementAfterRace compares the level against it and
        /// raises it to the current level once the level-up prompt has been shown.
        /// </summary>
        public int m_playerLevelBeforeRace;
        /// <summary>
        /// Step set by AddCash from the last cash change divided by 60; after any AddCash call it
        /// is never 0.
        /// </summary>
        public int cashNumAddPerFrame;
        public int goldNumAddPerFrame;
        public int m_expAdd;

        /// <summary>
        /// Seven per-day reward states kept in one comma-separated column; they stay 0 when that
        /// column is empty.
        /// </summary>
        public int[] m_PerDay_Reward_States = new int[7];
        public DataPlayerInfo(DbAccess db) : base(db)
        {

            // Only the first row is read, so PlayerInfo is used as a single-row table. Columns are
            // cast directly to int, float or string by name.
            var data = _db.SelectAll("PlayerInfo");
            data.Read();
            m_RegularModeConstantFailureNum = (int)data["RegularModeConstantFailureNum"];
            m_CareerModeConstantFailureNum = (int)data["CareerModeConstantFailureNum"];
            var reward = (string)data["PerDay_Reward_State"];
            if (reward != string.Empty)
            {
                var reward_states = reward.Split(',');
                for (var i = 0; i < m_PerDay_Reward_States.Length; i++)
                {
                    // Each of the seven entries is parsed in order, so the stored text must hold
                    // at least seven numbers.
                    m_PerDay_Reward_States[i] = int.Parse(reward_states[i]);
                }
            }
            // Timestamp columns hold text such as 12345L; dropping the last character leaves 12345
            // to parse.
            var lt = (string)data["LimitTime"];
            m_LimitTime = long.Parse(lt.Substring(0, lt.Length - 1));
            m_CourseIndex = (int)data["CourseIndex"];
            // Flag columns store 1 for true, and any other integer reads as false.
            m_IsFinishCourse = (int)data["IsFinishCourse"] == 1 ? true : false;
            m_IsRacingCareerMode = (int)data["IsRacingCareerMode"] == 1 ? true : false;
            m_IsRacingRegularMode = (int)data["IsRacingRegularMode"] == 1 ? true : false;
            m_IsRacingDailyMode = (int)data["IsRacingDailyMode"] == 1 ? true : false;
            m_RaceMile = (float)data["RaceMile"];
            m_Daily_Mode_Process = (int)data["Daily_Mode_Process"];
            var tg = (string)data["Daily_Mode_TargetCDTime"];
            m_Daily_Mode_TargetCDTime = long.Parse(tg.Substring(0, tg.Length - 1));
            m_Player_ID = (string)data["Player_ID"];
            m_Player_name = (string)data["Player_name"];
            m_Car_ID = (string)data["Car_ID"];
            m_Player_cash = (int)data["Player_cash"];
            m_Player_gold = (int)data["Player_gold"];
            m_Player_cashOrigin = m_Player_cash;
            m_Player_goldOrigin = m_Player_gold;
            m_Player_exp = (int)data["Player_exp"];
            m_Player_level = (int)data["Player_level"];
            m_Player_day = (int)data["Player_day"];
            var dt = (string)data["Player_dayTime"];

            m_Player_dayTime = long.Parse(dt.Substring(0, dt.Length - 1));
            m_Player_chapter = (int)data["Player_chapter"];
            m_Player_easy = (int)data["Player_easy"];
            m_Player_normal = (int)data["Player_normal"];
            m_Player_hard = (int)data["Player_hard"];
            m_Player_item1 = (int)data["Player_item1"];
            m_Player_item2 = (int)data["Player_item2"];
            m_Player_item3 = (int)data["Player_item3"];
            m_Player_item4 = (int)data["Player_item4"];
            m_Player_itemAll = (int)data["Player_itemAll"];
            var pit = (string)data["Player_itemTime"];
            m_Player_itemTime = long.Parse(pit.Substring(0, pit.Length - 1));
            m_Player_underNum = (int)data["Player_underNum"];
            m_Player_underCash = (int)data["Player_underCash"];
            m_Player_underTicket = (int)data["Player_underTicket"];

            var ed = (string)data["EngineDamageFinishTime"];
            // Unlike the other timestamps, this column may be null or empty, which leaves the
            // finish time at 0.
            if (!string.IsNullOrEmpty(ed))
            {
                m_EngineDamageFinishTime = long.Parse(ed.Substring(0, ed.Length - 1));
            }

            m_AgentType = (int)data["AgentType"];
            m_RacingCount = (int)data["RacingCount"];

            m_IsEngineInFix = (int)data["IsEngineInFix"];

            m_RaceWinCount = (int)data["RaceWinCount"];
            m_RaceCount = (int)data["RaceCount"];
            m_Vehicle_Collection = (int)data["Vehicle_Collection"];

            m_TopScore = (float)data["TopScore"];
            m_TopSpeed_1_2 = (float)data["TopSpeed_1_2"];
            m_TopSpeed_1_4 = (float)data["TopSpeed_1_4"];
            m_BestTime_1_2 = (float)data["BestTime_1_2"];
            m_BestTime_1_4 = (float)data["BestTime_1_4"];

            m_Under_6_Win_Num = (int)data["Under_6_Win_Num"];

            m_NitroUsedNum = (int)data["NitroUsedNum"];
            m_DailyMode_7_Win_Constant = (int)data["DailyMode_7_Win_Constant"];
            m_Score = (int)data["Score"];
            data.Close();

            // The selected car starts equal to Car_ID; it is not read from its own column.
            m_Car_ID_Select = m_Car_ID;
        }

        /// <summary>
        /// Marks all seven days with state 1 and writes the joined string back.
        /// </summary>
        public void RestartDailyReward()
        {
            for (var i = 0; i < m_PerDay_Reward_States.Length; i++)
                m_PerDay_Reward_States[i] = 1;
            UpdatePerDay_Reward_State();
        }

        /// <summary>
        /// Builds text such as 1,1,0,0,0,0,0 by adding a comma after indices 0 to 5 only, so seven
        /// entries come out for the constructor's parse. The text is quoted before it is written.
        /// </summary>
        public void UpdatePerDay_Reward_State()
        {
            var states = string.Empty;
            for (var i = 0; i < m_PerDay_Reward_States.Length; i++)
                states += m_PerDay_Reward_States[i]+ (i<6?",":string.Empty);
            var data = _db.UpdateIntoOne("PlayerInfo", "PerDay_Reward_State", "'" + states + "'");
            data.Close();
        }

        public void UpdatePlayerItemTimeAll()
        {
            var data = _db.UpdateIntoOne("PlayerInfo", "Player_itemTime", "'" + m_Player_itemTime + "L'");
            data.Close();
        }

        public void UpdatePlayerName()
        {
            // Doubling each single quote keeps the name one quoted literal, so it's becomes
            // 'it''s'; a null name is stored as empty.
            var data = _db.UpdateIntoOne("PlayerInfo", "Player_name", "'" + (m_Player_name ?? string.Empty).Replace("'", "''") + "'");
            data.Close();
        }

        /// <summary>
        /// Career and regular failure streaks exclude each other. A career failure adds one to the
        /// career count and clears the regular one, and RefreshRegularModeConstantFailureNum does
        /// the reverse.
        /// </summary>
        public void RefreshCareerModeConstantFailureNum()
        {
            m_CareerModeConstantFailureNum++;
            m_RegularModeConstantFailureNum = 0;
            RefreshFailureNum();
        }

        public void ResetFailureNum()
        {
            m_RegularModeConstantFailureNum = 0;
            m_CareerModeConstantFailureNum = 0;
            RefreshFailureNum();
        }
        private void RefreshFailureNum()
        {
            // Both streak counters go out in one UpdateInto call, with cols and values paired by
            // position.
            string[] cols = { "CareerModeConstantFailureNum", "RegularModeConstantFailureNum" };
            string[] values = { m_CareerModeConstantFailureNum.ToString(), m_RegularModeConstantFailureNum.ToString() };
            var data = _db.UpdateInto("PlayerInfo", cols, values);
            data.Close();
        }
        public void RefreshRegularModeConstantFailureNum()
        {
            m_CareerModeConstantFailureNum = 0;
            m_RegularModeConstantFailureNum++;
            RefreshFailureNum();
        }

        public float RacingWinRate
        {
            get
            {
                // Wins over races, or 0 when no race is recorded; for example 3 wins in 4 races
                // gives 0.75.
                return m_RaceCount == 0 ? 0 : m_RaceWinCount / (float)m_RaceCount;
            }
            
        }
        public void RefreshAchievementAfterRace()
        {

            // Copies current totals into the GameContext achievement fields. Mileage is scaled by
            // 4 and truncated, so 2.6 becomes 10.
            Singleton<GameContext>.Instance.ac_cash = m_Player_cash;
            Singleton<GameContext>.Instance.ac_win_count = m_RaceWinCount;
            Singleton<GameContext>.Instance.ac_mile_played = (int)(m_RaceMile * 4);

            var ch = m_Player_chapter;

            // Chapters 10, 20, 30, 40 and 50 each set one class achievement field to 10; other
            // chapters, including other multiples of 10, set none.
            if (ch % 10 == 0)
            {
                if (ch == 10)
                {
                    Singleton<GameContext>.Instance.ac_class_d = 10;
                }
                if (ch == 20)
                {
                    Singleton<GameContext>.Instance.ac_class_c = 10;
                }
                if (ch == 30)
                {
                    Singleton<GameContext>.Instance.ac_class_b = 10;
                }
                if (ch == 40)
                {
                    Singleton<GameContext>.Instance.ac_class_a = 10;
                }
                if (ch == 50)
                {
                    Singleton<GameContext>.Instance.ac_class_s = 10;
                }
            }
            Singleton<GameContext>.Instance.ac_nitro = m_NitroUsedNum;
            // The level achievement and prompt are skipped at level 1. The prompt appears once per
            // rise above m_playerLevelBeforeRace, which is then moved up, so a second call shows
            // nothing.
            if (m_Player_level > 1)
            {
                Singleton<GameContext>.Instance.ac_level = m_Player_level;

                if (m_playerLevelBeforeRace < m_Player_level)
                {
                    Singleton<UIPrompt>.Instance.ShowTopInfo(string.Format(Singleton<GameContext>.Instance.txt_levelup, m_Player_level));
                    m_playerLevelBeforeRace = m_Player_level;
                }
            }
        }

        /// <summary>
        /// Stores the new balance at once, then sets a step that spreads the change over 60 steps:
        /// +150 gives 2. A change smaller than 60 in size truncates to 0 and becomes 1 if positive,
        /// otherwise -1.
        /// </summary>
        public void AddCash(int num)
        {
            m_Player_cashOrigin = m_Player_cash;
            m_Player_cash += num;
            refreshCash();

            cashNumAddPerFrame = (m_Player_cash - m_Player_cashOrigin) / 60;

            if (cashNumAddPerFrame == 0)
            {
                cashNumAddPerFrame = (m_Player_cash - m_Player_cashOrigin) > 0 ? 1 : -1;
            }
        }

        /// <summary>
        /// Same scheme as AddCash, applied to gold: -120 gives a step of -2. Gold has no
        /// achievement copy.
        /// </summary>
        public void AddGold(int gold)
        {
            m_Player_goldOrigin = m_Player_gold;
            m_Player_gold += gold;
            refreshGold();
            goldNumAddPerFrame = (m_Player_gold - m_Player_goldOrigin) / 60;
            if (goldNumAddPerFrame == 0)
            {
                goldNumAddPerFrame = (m_Player_gold - m_Player_goldOrigin) > 0 ? 1 : -1;
            }
        }
        public void UpdateLimitTime()
        {
            // Writes the limit time with the L suffix that the constructor strips.
            var data = _db.UpdateIntoOne("PlayerInfo", "LimitTime", "'" + m_LimitTime.ToString() + "L'");
            data.Close();
        }
        public void UpdateIsFinishCourse()
        {
            // Always stores 1.
            var data = _db.UpdateIntoOne("PlayerInfo", "IsFinishCourse", "'1'");
            data.Close();
        }
        /// <summary>
        /// Reports the index just completed, then advances it. The new index stays only in memory
        /// until UpdateCourseIndex is called.
        /// </summary>
        public void CourseIndexAddOne()
        {
            Singleton<FlurryLogger>.Instance.Tutorial_Complete(m_CourseIndex.ToString());
            m_CourseIndex++;
        }
        public void UpdateCourseIndex()
        {
            var data = _db.UpdateIntoOne("PlayerInfo", "CourseIndex", "'" + m_CourseIndex.ToString() + "'");
            data.Close();
        }
        public void UpdateIsRacingCareerMode()
        {
            // Booleans are written as '1' or '0', matching the constructor's check for 1.
            var data = _db.UpdateIntoOne("PlayerInfo", "IsRacingCareerMode", "'" + (m_IsRacingCareerMode ? 1 : 0) + "'");
            data.Close();
        }
        public void UpdateIsRacingRegularMode()
        {
            var data = _db.UpdateIntoOne("PlayerInfo", "IsRacingRegularMode", "'" + (m_IsRacingRegularMode ? 1 : 0) + "'");
            data.Close();
        }
        public void UpdateIsRacingDailyMode()
        {
            var data = _db.UpdateIntoOne("PlayerInfo", "IsRacingDailyMode", "'" + (m_IsRacingDailyMode ? 1 : 0) + "'");
            data.Close();
        }
        public void UpdateScore()
        {
            var data = _db.UpdateIntoOne("PlayerInfo", "Score", "'" + m_Score.ToString() + "'");
            data.Close();
        }

        /// <summary>
        /// Counts one nitro use and persists it; RefreshAchievementAfterRace later copies the total
        /// into GameContext.
        /// </summary>
        public void UpdateAddNitroUsedNum()
        {
            m_NitroUsedNum++;
            var data = _db.UpdateIntoOne("PlayerInfo", "NitroUsedNum", "'" + m_NitroUsedNum.ToString() + "'");
            data.Close();
        }
        public void RefreshDay()
        {
            // The day is written unquoted, while RefreshLoginTime wraps its timestamp in quotes
            // with the L suffix.
            DataPlayerInfoUpdate("Player_day", m_Player_day.ToString());
        }
        public void RefreshLoginTime()
        {
            DataPlayerInfoUpdate("Player_dayTime", "'" + m_Player_dayTime.ToString() + "L'");
        }
        public void RefreshLoginDay()
        {
            // Moves the login day round a seven-day cycle: 3 becomes 4 and 7 goes back to 1. The
            // current UTC time from LocalDataManager is then recorded as the login time.
            m_Player_day = (m_Player_day % 7) + 1;
            DataPlayerInfoUpdate("Player_day", m_Player_day.ToString());
            m_Player_dayTime = SingletonObject<LocalDataManager>.Instance.UTCTime;
            DataPlayerInfoUpdate("Player_dayTime", "'" + m_Player_dayTime.ToString() + "L'");
        }

        public float GetPlayerLevelUpProcess()
        {
            // Share of the current level's requirement already earned, so 30 of 200 gives 0.15.
            // levelDic must hold an entry for m_Player_level.
            return m_Player_exp / (float)DataManager.Instance.dataLevel.levelDic[m_Player_level];
        }

        public void UpdatePlayerLevel()
        {
            // Adds m_expAdd and carries over level thresholds. At level 3 needing 100, 80 plus 50
            // makes 130, so the level becomes 4 with 30 left. The loop goes on while the remainder
            // still covers the next requirement.
            var exp = m_Player_exp + m_expAdd;
            while (exp >= DataManager.Instance.dataLevel.levelDic[m_Player_level])
            {
                // At the last key of levelDic the loop stops, so surplus experience stays on the
                // top level. m_expAdd is not cleared here.
                if (m_Player_level < DataManager.Instance.dataLevel.levelDic.Keys.Last())
                {
                    exp -= DataManager.Instance.dataLevel.levelDic[m_Player_level];
                    m_Player_level++;
                }
                else
                {
                    break;
                }
            }
            m_Player_exp = exp;
            var data = _db.UpdateIntoOne("PlayerInfo", "Player_exp", "'" + m_Player_exp.ToString() + "'");
            data.Close();
            var dataLevel = _db.UpdateIntoOne("PlayerInfo", "Player_level", "'" + m_Player_level.ToString() + "'");
            dataLevel.Close();
        }

        public void UpdateDailyTargetCDTime(long value)
        {
            // Sets and writes the daily-mode target time in one step, with the same L suffix.
            m_Daily_Mode_TargetCDTime = value;
            var data = _db.UpdateIntoOne("PlayerInfo", "Daily_Mode_TargetCDTime", "'" + value.ToString() + "L'");
            data.Close();
        }

        public void UpdateWinDailyModeProcess()
        {
            // Adds one to daily-mode progress and persists it; nothing here bounds or resets it.
            m_Daily_Mode_Process++;
            var data = _db.UpdateIntoOne("PlayerInfo", "Daily_Mode_Process", "'" + m_Daily_Mode_Process.ToString() + "'");
            data.Close();
        }

        public void UpdateDailyMode_7_Win_Constant()
        {
            // Only writes the column; the caller changes m_DailyMode_7_Win_Constant beforehand.
            var data = _db.UpdateIntoOne("PlayerInfo", "DailyMode_7_Win_Constant", "'" + m_DailyMode_7_Win_Constant.ToString() + "'");
            data.Close();
        }
        public void DataEngineDamageUpdate(long value)
        {
            m_EngineDamageFinishTime = value;
            // A value of 0 means no repair is running, and any other value marks the engine as in
            // repair. Both columns are written so the flag and finish time agree on reload.
            if (value == 0)
            {
                m_IsEngineInFix = 0;
            }
            else
            {
                m_IsEngineInFix = 1;
            }
            var data = _db.UpdateIntoOne("PlayerInfo", "EngineDamageFinishTime", "'" + value.ToString() + "L'");
            data.Close();
            var data2 = _db.UpdateIntoOne("PlayerInfo", "IsEngineInFix", "'" + m_IsEngineInFix.ToString() + "'");
            data2.Close();
        }
        public void DataPlayerInfoUpdate(string cols, string colsvalues)
        {
            // Generic single-column write; the caller supplies the value already formatted,
            // including any quotes or suffix.
            var data = _db.UpdateIntoOne("PlayerInfo", cols, colsvalues);
            data.Close();
        }
        public void getUndergroundReward()
        {
            // Exactly six wins also adds to the six-win count and its achievement. The run's cash
            // is then paid through AddCash, which persists cash. The run counters and ticket are
            // zeroed and written before the money display is refreshed.
            if (m_Player_underNum == 6)
            {
                m_Under_6_Win_Num++;
                var data = _db.UpdateIntoOne("PlayerInfo", "Under_6_Win_Num", m_Under_6_Win_Num.ToString());
                data.Close();
                Singleton<GameContext>.Instance.ac_underground = m_Under_6_Win_Num;
            }

            AddCash(m_Player_underCash);
            m_Player_underNum = 0;
            m_Player_underCash = 0;
            m_Player_underTicket = 0;
            refreshUndergroundTicket();
            refreshUnderground();
            Singleton<UITop>.Instance.RefreshMoney();
        }

        public bool costCash(int m)
        {
            // Spends only when the balance covers m, playing the purchase sound and refreshing the
            // money display; otherwise it returns false with nothing changed.
            if (m_Player_cash >= m)
            {
                SingletonObject<AudioManager>.Instance.PlayFX_UI_buy();
                AddCash(-m);
                Singleton<UITop>.Instance.RefreshMoney();
                return true;
            }
            return false;
        }

        public bool costGold(int m)
        {
            // Gold counterpart of costCash, with the same rule.
            if (m_Player_gold >= m)
            {
                SingletonObject<AudioManager>.Instance.PlayFX_UI_buy();
                AddGold(-m);
                Singleton<UITop>.Instance.RefreshMoney();
                return true;
            }
            return false;
        }
        public void UpdateRaceMile()
        {
            // Float columns use the invariant culture, so the decimal separator is a point
            // whatever the device locale.
            var data = _db.UpdateIntoOne("PlayerInfo", "RaceMile", m_RaceMile.ToString(CultureInfo.InvariantCulture));
            data.Close();
        }
        public void UpdateWinCountAndRacingCount()
        {
            // Writes both race counters; callers update the fields first.
            var data1 = _db.UpdateIntoOne("PlayerInfo", "RaceWinCount", m_RaceWinCount.ToString());
            data1.Close();
            var data2 = _db.UpdateIntoOne("PlayerInfo", "RaceCount", m_RaceCount.ToString());
            data2.Close();
        }
        public void UpdateAddOneVehicle_Collection()
        {
            // Adds one collected vehicle, persists it and mirrors it into the vehicle achievement.
            m_Vehicle_Collection++;
            var data = _db.UpdateIntoOne("PlayerInfo", "Vehicle_Collection", m_Vehicle_Collection.ToString());
            data.Close();
            Singleton<GameContext>.Instance.ac_vehicle = m_Vehicle_Collection;
        }
        public void UpdateTopScore()
        {
            var data = _db.UpdateIntoOne("PlayerInfo", "TopScore", m_TopScore.ToString(CultureInfo.InvariantCulture));
            data.Close();
        }
        public void UpdateTopSpeed_1_2()
        {
            var data = _db.UpdateIntoOne("PlayerInfo", "TopSpeed_1_2", m_TopSpeed_1_2.ToString(CultureInfo.InvariantCulture));
            data.Close();
        }

        public void UpdateTopSpeed_1_4()
        {
            var data = _db.UpdateIntoOne("PlayerInfo", "TopSpeed_1_4", m_TopSpeed_1_4.ToString(CultureInfo.InvariantCulture));
            data.Close();
        }
       
        public void UpdateBestTime_1_4()
        {
            var data = _db.UpdateIntoOne("PlayerInfo", "BestTime_1_4", m_BestTime_1_4.ToString(CultureInfo.InvariantCulture));
            data.Close();
        }
        public void UpdateBestTime_1_2()
        {
            var data = _db.UpdateIntoOne("PlayerInfo", "BestTime_1_2", m_BestTime_1_2.ToString(CultureInfo.InvariantCulture));
            data.Close();
        }
        public void refreshCash()
        {
            // The cash achievement is updated here only while the main page scene is current;
            // RefreshAchievementAfterRace sets it without that check.
            if (SingletonObject<GameManager>.Instance.m_currentScene == GameScene.MainPage)
            {
                Singleton<GameContext>.Instance.ac_cash = m_Player_cash;
            }
            var data = _db.UpdateIntoOne("PlayerInfo", "Player_cash", m_Player_cash.ToString());
            data.Close();
        }
        public void refreshGold()
        {
            var data = _db.UpdateIntoOne("PlayerInfo", "Player_gold", m_Player_gold.ToString());
            data.Close();
        }

        public void refreshExp()
        {
            var data = _db.UpdateIntoOne("PlayerInfo", "Player_exp", m_Player_exp.ToString());
            data.Close();
        }

        public void refreshCarID()
        {
            // Car ID is text and is quoted, while the numeric columns below are written unquoted.
            var data = _db.UpdateIntoOne("PlayerInfo", "Car_ID", "'" + m_Car_ID.ToString() + "'");
            data.Close();
        }

        public void refreshChapter()
        {
            var data = _db.UpdateIntoOne("PlayerInfo", "Player_chapter", m_Player_chapter.ToString());
            data.Close();
        }

        public void refreshEasy()
        {
            var data = _db.UpdateIntoOne("PlayerInfo", "Player_easy", m_Player_easy.ToString());
            data.Close();
        }
        public void refreshNormal()
        {
            var data = _db.UpdateIntoOne("PlayerInfo", "Player_normal", m_Player_normal.ToString());
            data.Close();
        }

        public void refreshHard()
        {
            var data = _db.UpdateIntoOne("PlayerInfo", "Player_hard", m_Player_hard.ToString());
            data.Close();
        }

        public void refreshUnderground()
        {
            // Writes the underground count and cash together; the ticket has its own method.
            var data = _db.UpdateIntoOne("PlayerInfo", "Player_underNum", m_Player_underNum.ToString());
            data.Close();
            var data2 = _db.UpdateIntoOne("PlayerInfo", "Player_underCash", m_Player_underCash.ToString());
            data2.Close();
        }
        public void refreshUndergroundTicket()
        {
            var data = _db.UpdateIntoOne("PlayerInfo", "Player_underTicket", m_Player_underTicket.ToString());
            data.Close();
        }

        public void UpdateAgentTypeAndRacingCount(int agentType,int racingCount)
        {
            var cols = new string[] { "AgentType", "RacingCount" };
            var vals = new string[] { agentType.ToString(), racingCount.ToString() };
            // Sets the agent type and remaining race count in memory, then writes both in one
            // call.
            m_AgentType = agentType;
            m_RacingCount = racingCount;
            var data = _db.UpdateInto("PlayerInfo", cols, vals);
            data.Close();
        }

        public int GetExtraPrize(int cash)
        {
            float extraPrizeRate = 0;
            // Pays a bonus only while agent races remain, at a rate that falls as the prize grows.
            // 8000 gives 0.8 and returns 6400; 25000 gives 0.45 and returns 11250. With no races
            // left it returns 0 and writes nothing.
            if (m_RacingCount > 0)
            {
                // Bands are inclusive and follow on from 0; a negative cash matches none, so the
                // rate stays 0.
                if (cash >= 0 && cash <= 5000)
                    extraPrizeRate = 1.0f;
                if (cash >= 5001 && cash <= 11000)
                    extraPrizeRate = 0.8f;
                if (cash >= 11001 && cash <= 20000)
                    extraPrizeRate = 0.65f;
                if (cash >= 20001 && cash <= 30000)
                    extraPrizeRate = 0.45f;
                if (cash >= 30001)
                    extraPrizeRate = 0.4f;

                // Each paid call uses up one agent race. Reaching zero clears the agent type, and
                // both values are persisted.
                m_RacingCount--;
                if (m_RacingCount == 0)
                    m_AgentType = 0;
                var cols = new string[] { "AgentType", "RacingCount" };
                var vals = new string[] { m_AgentType.ToString(), m_RacingCount.ToString() };
                var data = _db.UpdateInto("PlayerInfo", cols, vals);
                data.Close();
            }

            // The product is truncated toward zero.
            return (int)(cash * extraPrizeRate);
        }
    }
}
