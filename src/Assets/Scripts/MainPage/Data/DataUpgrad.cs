/*
 * Reads every Upgrade row into DataUpgradOne objects, looked up by vehicle level, part type and
 * part level. It also counts how many rows share each vehicle level and part type. DataUpgradOne
 * copies one row's columns, splitting the comma-separated Powerup text into floats.
 */
using System.Collections.Generic;
using System.Globalization;

namespace belviren
{
    /// <summary>
    /// Dictionary key; as a struct it compares equal when all three fields match.
    /// </summary>
    public struct car_part_level
    {
        public string carlevel;
        public string partID;
        public int partLevel;
        public car_part_level(string carlevel, string partID, int partLevel)
        {
            this.carlevel = carlevel;
            this.partID = partID;
            this.partLevel = partLevel;
        }
    }
     public class DataUpgrad : DataBase
    {
         public Dictionary<car_part_level, DataUpgradOne> upgradInfo = new Dictionary<car_part_level, DataUpgradOne>();
         /// <summary>
         /// Rows per vehicle level and part type; three level rows for one part type give 3.
         /// </summary>
         public Dictionary<KeyValuePair<string, string>, int> partCount = new Dictionary<KeyValuePair<string, string>, int>();
         public DataUpgrad(DbAccess db)
            : base(db)
        {
            upgradInfo.Clear();
            partCount.Clear();
            var data = _db.SelectAll("Upgrade");
            while (data.Read())
            {
                DataUpgradOne d = new DataUpgradOne(data);
                car_part_level key = new car_part_level((string)data["Vehicle_Level"], (string)data["Part_type"], (int)data["Part_level"]);
              
                // Add throws if two rows share the same vehicle level, part type and part level.
                upgradInfo.Add(key, d);

                // The first row of a pair starts the count at 1, and each later row adds one.
                if (partCount.ContainsKey(new KeyValuePair<string, string>((string)data["Vehicle_Level"], (string)data["Part_type"])))
                {
                    partCount[new KeyValuePair<string, string>((string)data["Vehicle_Level"], (string)data["Part_type"])]++;
                }
                else
                    partCount[new KeyValuePair<string, string>((string)data["Vehicle_Level"], (string)data["Part_type"])] =1;
            }
            data.Close();
        }
    }

    public class DataUpgradOne
    {
        public string m_part_ID;
        public int m_Part_level;
        public string m_Part_type;
        public string m_Vehicle_Level;
        public int m_Price_cash;
        public string m_Condition;
        public float m_Damage;
        public int m_Score;
        public int m_Instal_time;
        public int m_Instal_price;
        /// <summary>
        /// Holds up to ten powerup values; slots beyond the parsed count stay 0.
        /// </summary>
        public float[] m_powerup = new float[10];
        /// <summary>
        /// Reads from the reader's current row, which the caller has already moved to with Read.
        /// </summary>
        public DataUpgradOne(Mono.Data.Sqlite.SqliteDataReader data)
        {
            m_part_ID = (string)data["part_ID"];
            m_Part_level = (int)data["Part_level"];
            m_Part_type = (string)data["Part_type"];
            m_Vehicle_Level = (string)data["Vehicle_Level"];
            m_Price_cash = (int)data["Price_cash"];
            var p = ((string)data["Powerup"]).Split(',');
            for (int i = 0; i < p.Length; i++ )
            {
                // The invariant culture keeps a point as the decimal separator regardless of
                // device locale.
                m_powerup[i] = float.Parse(p[i], CultureInfo.InvariantCulture);
            }
            m_Damage = (float)data["Damage"];
            m_Score = (int)data["Score"];
            m_Instal_time = (int)data["Instal_time"];
            m_Instal_price = (int)data["Instal_price"];
        }
    }
}
