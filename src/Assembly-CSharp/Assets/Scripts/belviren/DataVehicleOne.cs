/*
 * One Vehicle row holding the ID, name, level, prices, score and driving figures, copied from the
 * reader's current row. DataVehicle filters by the level string and passes it to the part manager.
 * m_Score is the base to which upgrade scores are added.
 */
namespace belviren
{
public class DataVehicleOne
{
    public string m_Vehicle_ID;
    public string m_Vehicle_name;
    public string m_Vehicle_level;
    public int m_Price_cash;
    public int m_Price_gold;
    public int m_Price_Limit_Min;
    public int m_Price_Limit_Max;
    public int m_Score;
    public int m_IsHaveTail;
    public float m_Weight;
    public float m_Power;
    public float m_Grip;
    public float m_ShiftTime;
    public float m_Nitro;
    public float m_Nitro_time;
    public float m_Windage;

    public DataVehicleOne(Mono.Data.Sqlite.SqliteDataReader data)
    {
        // Every cast must match the boxed column type; a NULL or differently typed value throws
        // InvalidCastException.
        this.m_Vehicle_ID = (string)(data["Vehicle_ID"]);
        this.m_Vehicle_name = (string)(data["Vehicle_name"]);
        this.m_Vehicle_level = (string)(data["Vehicle_level"]);
        this.m_Price_cash = (int)(data["Price_cash"]);
        this.m_Price_gold = (int)(data["Price_gold"]);
        this.m_Price_Limit_Min = (int)(data["Price_Limit_Min"]);
        this.m_Price_Limit_Max = (int)(data["Price_Limit_Max"]);
        this.m_Score = (int)(data["Score"]);
        this.m_IsHaveTail = (int)(data["IsHaveTail"]);
        this.m_Weight = (float)(data["Weight"]);
        this.m_Power = (float)(data["Power"]);
        this.m_Grip = (float)(data["Grip"]);
        this.m_ShiftTime = (float)(data["ShiftTime"]);
        this.m_Nitro = (float)(data["Nitro"]);
        this.m_Nitro_time = (float)(data["Nitro_time"]);
        this.m_Windage = (float)(data["Windage"]);
    }
}
}
