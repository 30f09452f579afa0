/*
 * Holds one achievement row copied from the current row of an open SQLite reader. Each column is
 * cast directly to its field type, so a NULL or a value of a different boxed type throws
 * InvalidCastException.
 */
namespace belviren
{
public class DataAchievementOne
{
    public string m_AchievementInfo;
    public string m_AchieveGroup;
    public string m_Name;
    public string m_Describe;
    public int m_PrizeCount;
    public string m_Ac_Key;
    public int m_Target;
    public int m_Condition;

    public DataAchievementOne(Mono.Data.Sqlite.SqliteDataReader data)
    {
        this.m_AchievementInfo = (string)(data["AchievementInfo"]);
        this.m_AchieveGroup = (string)(data["AchieveGroup"]);
        this.m_Name = (string)(data["Name"]);
        this.m_Describe = (string)(data["Describe"]);
        this.m_PrizeCount = (int)(data["PrizeCount"]);
        this.m_Ac_Key = (string)(data["Ac_Key"]);
        this.m_Target = (int)(data["Target"]);
        this.m_Condition = (int)(data["Condition"]);
    }
}
}
