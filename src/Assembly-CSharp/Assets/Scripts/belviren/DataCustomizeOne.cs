/*
 * Copies one Customize row's columns into fields by name; only the two prices and the description
 * are public.
 */
namespace belviren
{
public class DataCustomizeOne
{
    private string m_Customize_ID;
    private string m_Customize_name;
    private string m_Customize_Type;
    public int m_Price_cash;
    public int m_Price_gold;
    private string m_Condition;
    private int m_Instal_time;
    private int m_Instal_price;
    private float m_Windage;
    private int m_Weight;
    private float m_Prize;

    public string m_Describe;

    /// <summary>
    /// Each cast unboxes the column value, so it throws InvalidCastException unless the stored type
    /// matches exactly; for example, Windage must arrive as a boxed float.
    /// </summary>
    public DataCustomizeOne(Mono.Data.Sqlite.SqliteDataReader data)
    {
        this.m_Customize_ID = (string)(data["Customize_ID"]);
        this.m_Customize_Type = (string)(data["Customize_Type"]);
        this.m_Price_cash = (int)(data["Price_cash"]);
        this.m_Price_gold = (int)(data["Price_gold"]);
        this.m_Condition = (string)(data["Condition"]);
        this.m_Instal_time = (int)(data["Instal_time"]);
        this.m_Instal_price = (int)(data["Instal_price"]);
        this.m_Windage = (float)(data["Windage"]);
        this.m_Weight = (int)(data["Weight"]);
        this.m_Prize = (float)(data["Prize"]);
        this.m_Describe = (string)(data["Describe"]);
    }
}
}
