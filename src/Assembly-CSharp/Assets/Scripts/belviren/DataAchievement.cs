/*
 * Keeps every row of the Achievement table in memory, loaded once by the constructor, and derives
 * counts and progress from their m_Condition values. GetAchievementGroupData raises rows whose
 * target is now met from 0 to 1 and picks one row per group. UpdateRewardAchievement moves a row
 * from 1 to 2 and pays its gold. Both changes go through UpdateCondition, which updates the
 * in-memory row and the database together.
 */
using System.Collections.Generic;

namespace belviren
{
public class DataAchievement : DataBase
{
    private List<DataAchievementOne> dataAchievementList = new List<DataAchievementOne>();

    public DataAchievement(DbAccess db)
        : base(db)
    {
        Mono.Data.Sqlite.SqliteDataReader _reader = _db.SelectAll("Achievement");
        while (_reader.Read())
        {
            dataAchievementList.Add(new DataAchievementOne(_reader));
        }
        _reader.Close();
    }

    public int AchievementCount
    {
        get { return dataAchievementList.Count; }
    }

    public int AchievementFinish
    {
        // Reached and rewarded rows both count here, since both have m_Condition above 0.
        get { return dataAchievementList.FindAll(a => a.m_Condition > 0).Count; }
    }

    public bool IsHaveFinishNoReward
    {
        get { return dataAchievementList.Exists(a => a.m_Condition == 1); }
    }

    public float GetAchievementProcess()
    {
        // Example: 3 finished out of 12 gives 0.25. With no rows the division is 0/0f and yields
        // NaN instead of throwing.
        return AchievementFinish / (float)AchievementCount;
    }

    //m_Condition: 0 not reached, 1 reached, 2 rewarded; one row a group: its first tier not rewarded yet, else its last
    public List<DataAchievementOne> GetAchievementGroupData()
    {
        List<DataAchievementOne> groups = new List<DataAchievementOne>();
        // Relies on table order listing a group's tiers in sequence. Tiers with conditions 2, 1, 0
        // yield the second row; tiers with 2, 2, 0 yield the third.
        foreach (DataAchievementOne _one in dataAchievementList)
        {
            if (_one.m_Condition == 0 && IsReached(_one))
            {
                UpdateCondition(_one, 1);
            }
            int index = groups.FindIndex(a => a.m_AchieveGroup == _one.m_AchieveGroup);
            if (index < 0)
            {
                groups.Add(_one);
            }
            else if (groups[index].m_Condition == 2)
            {
                groups[index] = _one;
            }
        }
        return groups;
    }

    public void UpdateRewardAchievement(string achievementId, string groupType)
    {
        DataAchievementOne _one = dataAchievementList.Find(a => a.m_AchievementInfo == achievementId && a.m_AchieveGroup == groupType);
        if (_one != null && _one.m_Condition == 1)
        {
            UpdateCondition(_one, 2);
            DataManager.Instance.dataPlayerInfo.AddGold(_one.m_PrizeCount);
        }
    }

    private bool IsReached(DataAchievementOne one)
    {
        if (one.m_AchieveGroup == "Rank")
        {
            float rank = Singleton<GameContext>.Instance.ac_underground_rank;
            // A rank of 0 or below never counts. Otherwise rank 0.05 scales to 5 and meets any
            // target of 5 or more.
            return rank > 0 && rank * 100 <= one.m_Target;
        }
        return Singleton<GameContext>.Instance.GetKvPref<int>(one.m_Ac_Key, 0) >= one.m_Target;
    }

    private void UpdateCondition(DataAchievementOne one, int condition)
    {
        one.m_Condition = condition;
        Mono.Data.Sqlite.SqliteDataReader _reader = _db.UpdateIntoOne("Achievement", "Condition", condition.ToString(), "AchievementInfo", "'" + one.m_AchievementInfo + "'");
        _reader.Close();
    }
}
}
