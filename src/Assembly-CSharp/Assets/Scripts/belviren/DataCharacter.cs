/*
 * Loads the Character table into characterDic at construction, keyed by each row's ID, through the
 * database handle kept by the base class.
 */
using System.Collections.Generic;

namespace belviren
{
public class DataCharacter : DataBase
{
    public Dictionary<string, CharacterOne> characterDic = new Dictionary<string, CharacterOne>();

    public DataCharacter(DbAccess db) : base(db)
    {

        Mono.Data.Sqlite.SqliteDataReader reader = _db.SelectAll("Character");
        while (reader.Read())
        {
            CharacterOne _one = new CharacterOne(reader);
            // Add throws on a repeated ID, so IDs in the table must be unique.
            characterDic.Add(_one.m_ID, _one);
        }
        reader.Close();

    }

    void InitData()
    {
        
    }
}
}
