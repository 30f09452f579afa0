/*
 * One Mode_Regular row, holding a scene and length plus a time and a prize for each of the easy,
 * normal and hard difficulties. Values are cast straight from the reader, so a NULL or mismatched
 * column throws.
 */
namespace belviren
{
public class DataModeRegularOne
{
    public string m_Mode_Scene;
    public int m_Mode_length;
    public float m_Time_Easy;
    public float m_Time_normal;
    public float m_Time_Hard;
    public int m_Prize_Easy;
    public int m_Prize_Normal;
    public int m_Prize_Hard;

    public DataModeRegularOne(Mono.Data.Sqlite.SqliteDataReader data)
    {
        this.m_Mode_Scene = (string)(data["Mode_Scene"]);
        this.m_Mode_length = (int)(data["Mode_length"]);
        this.m_Time_Easy = (float)(data["Time_Easy"]);
        this.m_Time_normal = (float)(data["Time_normal"]);
        this.m_Time_Hard = (float)(data["Time_Hard"]);
        this.m_Prize_Easy = (int)(data["Prize_Easy"]);
        this.m_Prize_Normal = (int)(data["Prize_Normal"]);
        this.m_Prize_Hard = (int)(data["Prize_Hard"]);
    }
}
}
