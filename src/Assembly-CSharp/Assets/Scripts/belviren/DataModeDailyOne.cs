/*
 * One Mode_Daily row (race length, scene and vehicle ID), cast directly from the reader's current
 * row.
 */
namespace belviren
{
public class DataModeDailyOne
{
    public int m_Mode_Length;
    public string m_Mode_Scene;
    public string m_Vehicle_ID;

    public DataModeDailyOne(Mono.Data.Sqlite.SqliteDataReader data)
    {
        this.m_Mode_Length = (int)(data["Mode_Length"]);
        this.m_Mode_Scene = (string)(data["Mode_Scene"]);
        this.m_Vehicle_ID = (string)(data["Vehicle_ID"]);
    }
}
}
