/*
 * Holds one Character row's ID and Name, read by column name from the reader's current row.
 */
namespace belviren
{
public class CharacterOne
{
    public string m_ID;
    public string m_Name;
    private string m_IconName;

    public CharacterOne(Mono.Data.Sqlite.SqliteDataReader data)
    {
        this.m_ID = (string)(data["ID"]);
        this.m_Name = (string)(data["Name"]);
    }
}
}
