/*
 * Reads the CoolDown table into a list of ranges at construction; GetCoolDownCost then scans that
 * list in row order to price a cooldown length.
 */
using System.Collections.Generic;

namespace belviren
{
public class DataCoolDown : DataBase
{
    private List<DataCoolDownOne>   dataCoolDownList = new List<DataCoolDownOne>();

    public DataCoolDown(DbAccess db)
        : base(db)
    {
        Mono.Data.Sqlite.SqliteDataReader _reader = _db.SelectAll("CoolDown");
        while (_reader.Read())
        {
            DataCoolDownOne row = new DataCoolDownOne(_reader);
            dataCoolDownList.Add(row);
        }
        _reader.Close();
    }

    /// <summary>
    /// Bounds are inclusive and the first matching row wins: with rows 0–60→5 and 60–300→10, an
    /// input of 60 gives 5; no match gives 0.
    /// </summary>
    public int GetCoolDownCost(int second)
    {
        for (int i = 0; i < dataCoolDownList.Count; ++i)
        {
            if (second >= dataCoolDownList[i].m_Cooldown_Min && second <= dataCoolDownList[i].m_Cooldown_Max)
            {
                return dataCoolDownList[i].m_Gold;
            }
        }

        return 0;
    }
}
}
