/*
 * Loads the Damage table into a lookup keyed by vehicle level and damage bucket. It maps a raw
 * damage value to its bucket and returns the matching repair time, cash and gold.
 */
using System.Collections.Generic;

namespace belviren
{
public class DataDamage : DataBase
{
    /// <summary>
    /// The float part of the key holds the bucket number read from Damage_Level.
    /// </summary>
    public Dictionary<KeyValuePair<string, float>, oneDamage> AllDamage = new Dictionary<KeyValuePair<string, float>, oneDamage>();
    public DataDamage(DbAccess db)
        : base(db)
    {
        Mono.Data.Sqlite.SqliteDataReader _reader = _db.SelectAll("Damage");
        AllDamage.Clear();
        while (_reader.Read())
        {
            string vehicle_level = (string)(_reader["Vehicle_level"]);
            // The column is read as int and widened to float to fit the key type.
            float damage_entity = (int)(_reader["Damage_Level"]);
            int time = (int)(_reader["Time"]);
            int cash = (int)(_reader["Cash"]);
            int gold = (int)(_reader["Gold"]);
            // A repeated level and bucket pair makes Add throw an ArgumentException.
            AllDamage.Add(new KeyValuePair<string, float>(vehicle_level, damage_entity), new oneDamage(time, cash, gold));
        }
        _reader.Close();
    }

    public oneDamage getInfo(string carLevel, float damageLevel)
    {
        // Buckets are: up to 30 is 1, up to 60 is 2, up to 90 is 3, and above 90 is 4; for
        // example, 45 gives 2. A pair missing from the table makes the indexer throw
        // KeyNotFoundException.
        int index = 0;
        if (damageLevel <= 30)
        {
            index = 1;
        }
        else if (damageLevel <= 60)
        {
            index = 2;
        }
        else if (damageLevel <= 90)
        {
            index = 3;
        }
        else {
            index = 4;
        }
        KeyValuePair<string, float> key = new KeyValuePair<string, float>(carLevel, index);
        return AllDamage[key];
    }
}
}
