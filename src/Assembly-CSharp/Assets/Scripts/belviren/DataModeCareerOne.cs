/*
 * One Mode_Career row copied from the reader's current row. DataModeCareer changes
 * m_OneTimeOfferShowed in place, with 1 meaning shown. Each value is cast directly, so a NULL or
 * mismatched column throws.
 */
namespace belviren
{
public class DataModeCareerOne
{
    public int m_Mode_ID;
    public string m_Mode_level;
    public int m_Mode_length;
    public string m_Mode_Scene;
    public float m_Time;
    public int m_IsRaced;
    public string m_Character_ID;
    public int m_Prize;
    public int m_OneTimeOfferShowed;

    public DataModeCareerOne(Mono.Data.Sqlite.SqliteDataReader data)
    {
        this.m_Mode_ID = (int)(data["Mode_ID"]);
        this.m_Mode_level = (string)(data["Mode_level"]);
        this.m_Mode_length = (int)(data["Mode_length"]);
        this.m_Mode_Scene = (string)(data["Mode_Scene"]);
        this.m_Time = (float)(data["Time"]);
        this.m_IsRaced = (int)(data["IsRaced"]);
        this.m_Character_ID = (string)(data["Character_ID"]);
        this.m_Prize = (int)(data["Prize"]);
        this.m_OneTimeOfferShowed = (int)(data["OneTimeOfferShowed"]);
    }
}
}
