/*
 * Loads the Customize table into a dictionary keyed by the Customize_ID column at construction,
 * then answers description and price lookups by that ID.
 */
using System.Collections.Generic;

namespace belviren
{
public class DataCustomize : DataBase
{
    private Dictionary<string, DataCustomizeOne> _customizeAll = new Dictionary<string, DataCustomizeOne>();
    public DataCustomize(DbAccess db)
        : base(db)
    {
        _customizeAll.Clear();
        Mono.Data.Sqlite.SqliteDataReader _reader = _db.SelectAll("Customize");
        while (_reader.Read())
        {
            DataCustomizeOne _one = new DataCustomizeOne(_reader);
            // Add throws on a duplicate Customize_ID.
            _customizeAll.Add((string)(_reader["Customize_ID"]), _one);
        }
        _reader.Close();
    }

    /// <summary>
    /// Throws KeyNotFoundException when dataName is not a loaded ID.
    /// </summary>
    public string GetDescribe(string dataName)
    {
        return _customizeAll[dataName].m_Describe;
    }

    /// <summary>
    /// 获取cash价格
    /// </summary>
    /// <param name="dataName"> 名字</param>
    /// <returns></returns>
    public int GetPriceCash(string dataName)
    {
        // "Decal_Null" returns 0 before the lookup, so it needs no table row; any other unknown
        // name throws.
        if (dataName.Equals("Decal_Null"))
        {
            return 0;
        }
        return _customizeAll[dataName].m_Price_cash;
    }


    /// <summary>
    /// 获取gold价格
    /// </summary>
    /// <param name="dataName"> 名字</param>
    /// <returns></returns>
    public int GetPriceGold(string dataName)
    {
        // Same zero shortcut as the cash price.
        if (dataName.Equals("Decal_Null"))
        {
            return 0;
        }
        return _customizeAll[dataName].m_Price_gold;
    }
}
}
