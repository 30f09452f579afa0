/*
 * One CoolDown row: an inclusive range of seconds and its gold cost, each column unboxed as int.
 */
namespace belviren
{
public class DataCoolDownOne
{
    public int m_Cooldown_Min;
    public int m_Cooldown_Max;
    public int m_Gold;

    public DataCoolDownOne(Mono.Data.Sqlite.SqliteDataReader data)
    {
        this.m_Cooldown_Min = (int)(data["Cooldown_Min"]);
        this.m_Cooldown_Max = (int)(data["Cooldown_Max"]);
        this.m_Gold = (int)(data["Gold"]);
    }
}
}
