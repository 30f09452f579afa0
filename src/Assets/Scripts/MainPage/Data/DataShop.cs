/*
 * Loads every row of the Shop table into shopDic, keyed by Id, when the object is built.
 * DataShopOne turns one reader row into typed fields. The reader is read to its end and then
 * closed.
 */
using System.Collections.Generic;

namespace belviren
{
    public class DataShop : DataBase
    {
        public Dictionary<string, DataShopOne> shopDic = new Dictionary<string, DataShopOne>();
        public DataShop(DbAccess db)
            : base(db)
        {
            var data = _db.SelectAll("Shop");
            while (data.Read())
            {
                DataShopOne d = new DataShopOne(data); 
                // Dictionary.Add throws on a repeated key, so each Id in the table must be unique.
                shopDic.Add(d.m_Id, d);
            }
            data.Close();
        }
    }

    public class DataShopOne
    {
        public string m_Id;
        public float m_Price_Dollar;
        public int m_Count;
        public string m_Icon;
        public bool m_Adfree;
        public DataShopOne(Mono.Data.Sqlite.SqliteDataReader data)
        {
            m_Id = (string)data["Id"];
            m_Price_Dollar = (float)data["Price_Dollar"];
            m_Count = (int)data["Count"];
            m_Icon = (string)data["Icon"];
            // Adfree is stored as an integer, and any nonzero value reads as true.
            m_Adfree = (int)data["Adfree"] == 0 ? false : true;
        }
    }
}
