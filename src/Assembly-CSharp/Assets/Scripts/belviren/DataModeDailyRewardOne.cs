/*
 * One daily reward, its type name and amount, read from the reader's current row.
 */
namespace belviren
{
public class DataModeDailyRewardOne
{
    public string m_Reward_type;
    public int m_Count;

    public DataModeDailyRewardOne(Mono.Data.Sqlite.SqliteDataReader data)
    {
        this.m_Reward_type = (string)(data["Reward_type"]);
        this.m_Count = (int)(data["Count"]);
    }
}
}
