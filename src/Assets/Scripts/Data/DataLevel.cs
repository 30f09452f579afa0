/*
 * Reads every row of the Level table into a map from level number to experience value.
 */
using System.Collections.Generic;

namespace belviren
{
    public class DataLevel : DataBase
    {

        public Dictionary<int, int> levelDic = new Dictionary<int, int>();

        public DataLevel(DbAccess db) : base(db)
        {
            var data = _db.SelectAll("Level");

            while (data.Read())
            {
                // Add throws if two rows share a Level value.
                levelDic.Add((int)data["Level"], (int)data["Exp"]);
            }

            data.Close();
        }

    }
}
