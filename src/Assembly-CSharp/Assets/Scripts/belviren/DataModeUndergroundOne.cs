/*
 * Reads one row: Ticket_Cash, then columns Cash_1 to Cash_6 into m_Cash[0] to m_Cash[5].
 */
namespace belviren
{
public class DataModeUndergroundOne
{
    public int m_Ticket_Cash;
    public int[] m_Cash = new int[6];

    public DataModeUndergroundOne(Mono.Data.Sqlite.SqliteDataReader data)
    {
        this.m_Ticket_Cash = (int)(data["Ticket_Cash"]);
        for (int i = 0; i < m_Cash.Length; i++)
        {
            this.m_Cash[i] = (int)(data["Cash_" + (i + 1)]);
        }
    }
}
}
