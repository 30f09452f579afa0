/*
 * Copies the current row of an already-advanced SQLite reader into public dialog fields.
 */
using Mono.Data.Sqlite;

namespace belviren
{
    public class DataDialogOne
    {
        public DataDialogOne(SqliteDataReader data)
        {

            m_ID = (string)data["ID"];
            m_Character_ID = (string)data["Character"];
            m_Left_Right = (string)data["Left_Right"];
            m_Content = (string)data["Content"];
            // Each cast needs the stored value to match exactly; a DBNull or another numeric type
            // makes it throw.
            m_Type = (int)data["Type"];

        }

        public string m_ID;
        public string m_Character_ID;
        public string m_Left_Right;
        public string m_Content;
        public int m_Type;
    }
}
