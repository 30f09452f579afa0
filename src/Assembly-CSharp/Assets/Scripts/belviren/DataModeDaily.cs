/*
 * Loads all Mode_Daily rows in read order and cycles through them by the player's daily progress.
 */
using System.Collections.Generic;

namespace belviren
{
public class DataModeDaily : DataBase
{
    private List<DataModeDailyOne> dataModeDailyList = new List<DataModeDailyOne>();

    public DataModeDaily(DbAccess db)
        : base(db)
    {
        Mono.Data.Sqlite.SqliteDataReader _reader = _db.SelectAll("Mode_Daily");
        while (_reader.Read())
        {
            dataModeDailyList.Add(new DataModeDailyOne(_reader));
        }
        _reader.Close();
    }

    public DataModeDailyOne m_ModeDailyNow
    {
        get
        {
            // Wraps with modulo: with 7 rows, progress 9 picks index 2; an empty table throws
            // DivideByZeroException.
            return dataModeDailyList[DataManager.Instance.dataPlayerInfo.m_Daily_Mode_Process % dataModeDailyList.Count];
        }
    }
}
}
