/*
 * Loads the daily rewards keyed by their Day column and picks the current one from the player's
 * daily progress.
 */
using System.Collections.Generic;

namespace belviren
{
public class DataModeDailyReward : DataBase
{
    public Dictionary<int, DataModeDailyRewardOne> m_ModeDailyRewardAll = new Dictionary<int, DataModeDailyRewardOne>();

    public DataModeDailyReward(DbAccess db)
        : base(db)
    {
        Mono.Data.Sqlite.SqliteDataReader _reader = _db.SelectAll("Mode_Daily_Reward");
        while (_reader.Read())
        {
            DataModeDailyRewardOne _one = new DataModeDailyRewardOne(_reader);
            // A repeated Day value makes Add throw.
            m_ModeDailyRewardAll.Add((int)(_reader["Day"]), _one);
        }
        _reader.Close();
    }

    public DataModeDailyRewardOne m_ModeDailyRewardNow
    {
        get
        {
            // Assumes days numbered 1 to Count: with 7 rewards, progress 8 gives 8 % 7 + 1 = 2; a
            // gap in the numbering throws KeyNotFoundException.
            return m_ModeDailyRewardAll[DataManager.Instance.dataPlayerInfo.m_Daily_Mode_Process % m_ModeDailyRewardAll.Count + 1];
        }
    }
}
}
