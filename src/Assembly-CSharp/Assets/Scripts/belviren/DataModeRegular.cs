/*
 * Loads Mode_Regular rows in read order. The easy, normal and hard properties share this one list,
 * and each indexes it through GetOne with its own counter from DataManager's player info.
 */
using System.Collections.Generic;

namespace belviren
{
public class DataModeRegular : DataBase
{
    private List<DataModeRegularOne> dataModeRegularList = new List<DataModeRegularOne>();

    public DataModeRegular(DbAccess db)
        : base(db)
    {
        Mono.Data.Sqlite.SqliteDataReader _reader = _db.SelectAll("Mode_Regular");
        while (_reader.Read())
        {
            dataModeRegularList.Add(new DataModeRegularOne(_reader));
        }
        _reader.Close();
    }

    //each difficulty goes through the rows as its own progress (Player_easy/normal/hard) grows
    private DataModeRegularOne GetOne(int process)
    {
        // Clamps at the last row: with 5 rows, progress 7 returns row 4; a negative progress or an
        // empty table throws.
        return dataModeRegularList[System.Math.Min(process, dataModeRegularList.Count - 1)];
    }

    public DataModeRegularOne m_ModeRegularEasy
    {
        get { return GetOne(DataManager.Instance.dataPlayerInfo.m_Player_easy); }
    }

    public DataModeRegularOne m_ModeRegularNormal
    {
        get { return GetOne(DataManager.Instance.dataPlayerInfo.m_Player_normal); }
    }

    public DataModeRegularOne m_ModeRegularHard
    {
        get { return GetOne(DataManager.Instance.dataPlayerInfo.m_Player_hard); }
    }
}
}
