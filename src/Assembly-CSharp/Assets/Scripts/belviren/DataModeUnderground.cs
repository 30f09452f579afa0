/*
 * Loads Mode_Underground rows keyed by Vehicle_level, and looks up the cash for one race from
 * them.
 */
using System.Collections.Generic;

namespace belviren
{
public class DataModeUnderground : DataBase
{
    public Dictionary<string, DataModeUndergroundOne> m_ModeUndergroundAll = new Dictionary<string, DataModeUndergroundOne>();

    public DataModeUnderground(DbAccess db)
        : base(db)
    {
        Mono.Data.Sqlite.SqliteDataReader _reader = _db.SelectAll("Mode_Underground");
        while (_reader.Read())
        {
            // A repeated Vehicle_level makes Add throw.
            m_ModeUndergroundAll.Add((string)(_reader["Vehicle_level"]), new DataModeUndergroundOne(_reader));
        }
        _reader.Close();
    }

    public int getCash(string vehicleLevel, int raceIndex)
    {
        // An unknown vehicleLevel throws KeyNotFoundException.
        return m_ModeUndergroundAll[vehicleLevel].m_Cash[raceIndex];
    }
}
}
