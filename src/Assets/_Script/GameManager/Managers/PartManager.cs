/*
 * Reads from the Upgrade table every row whose part type is one of entries 1 through 5 of
 * GameDefine.partName. Each row is stored under a key of vehicle level, part type and part level.
 * A second dictionary counts how many part levels exist for each vehicle level and part type.
 * getOnePart then looks up rows without further queries.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Mono.Data.Sqlite;

namespace belviren
{
    public struct PartKey
    {
        public string Vehicle_Level;
        public string Part_type;
        public int Part_level;

        public PartKey(string Vehicle_Level, string Part_type, int Part_level)
        {
            this.Vehicle_Level = Vehicle_Level;
            this.Part_type = Part_type;
            this.Part_level = Part_level;
        }

    }

    public class PartManager : DataBase
    {
        public Dictionary<PartKey, onePart> allPart = new Dictionary<PartKey, onePart>();
        
        //key:<level,部件>, value:数量
        public Dictionary<KeyValuePair<string,string>, int> partCount = new Dictionary<KeyValuePair<string,string>,int>();

       public PartManager(DbAccess db) : base(db) {

           allPart.Clear();
           partCount.Clear();

           string tablestr = "Upgrade";
           string whereKey = "Part_type";
           string whereSign = "=";
           // Only indices 1 to 5 are queried; entry 0 of partName is never read.
           for (int i = 1; i <= 5; ++i) {
               string part = GameDefine.partName[i];
               // The part name is wrapped in single quotes with any inner quote doubled, as SQL
               // requires; a null name becomes an empty string.
               SqliteDataReader reader = _db.SelectAllWhereOne(tablestr, whereKey, whereSign, "'" + (part ?? string.Empty).Replace("'", "''") + "'");

               while (reader.Read()) {
                   PartKey id = new PartKey((string)reader["Vehicle_Level"], (string)reader["Part_type"], (int)reader["Part_level"]);
                   onePart one = new onePart(reader);
                   // Add throws if two rows share the same vehicle level, part type and part
                   // level.
                   allPart.Add(id, one);

                   KeyValuePair<string, string> levelKey = new KeyValuePair<string, string>((string)reader["Vehicle_Level"], (string)reader["Part_type"]);
                   // The count starts at 1 for the first row of a vehicle level and part type, and
                   // rises by one for each further row.
                   if (!partCount.ContainsKey(levelKey))
                   {
                       partCount.Add(levelKey, 1);
                   }
                   else
                   {
                       partCount[levelKey] = partCount[levelKey] + 1;
                   }
               }
               // Each reader is closed before the next part type is queried.
               reader.Close();

           }
        }

        public onePart getOnePart(string vehicle_level, string part_type, int part_level) {
            PartKey id = new PartKey(vehicle_level, part_type, part_level);

            // Returns null instead of throwing when no row matches.
            if (!allPart.ContainsKey(id))
            {
                return null;
            }

            return allPart[id];
        }


    }

}
