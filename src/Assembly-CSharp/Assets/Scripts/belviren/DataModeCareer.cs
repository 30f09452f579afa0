/*
 * Loads every Mode_Career row into a list in read order when constructed, and picks the current
 * career race from the chapter progress in DataManager's player info. Marking the offer as shown
 * changes the cached row and the database table together, so later reads agree.
 */
using System.Collections.Generic;

namespace belviren
{
public class DataModeCareer : DataBase
{
    private List<DataModeCareerOne> dataModeCareerList = new List<DataModeCareerOne>();

    public DataModeCareer(DbAccess db)
        : base(db)
    {
        Mono.Data.Sqlite.SqliteDataReader _reader = _db.SelectAll("Mode_Career");
        while (_reader.Read())
        {
            dataModeCareerList.Add(new DataModeCareerOne(_reader));
        }
        _reader.Close();
    }

    //the race after the m_Player_chapter races already won; the last one once all are won
    public DataModeCareerOne m_ModeCareerNow
    {
        get
        {
            int chapter = DataManager.Instance.dataPlayerInfo.m_Player_chapter;
            // Clamps at the last row: with 10 rows, chapter 3 gives index 3 and chapter 12 gives
            // index 9; an empty table makes the index -1 and throws.
            return dataModeCareerList[System.Math.Min(chapter, dataModeCareerList.Count - 1)];
        }
    }

    public void RefreshOneTimeOfferNowShowed()
    {
        DataModeCareerOne _one = m_ModeCareerNow;
        _one.m_OneTimeOfferShowed = 1;
        // Matches the row by its Mode_ID; the reader of an UPDATE has no rows and is closed at
        // once to release it.
        Mono.Data.Sqlite.SqliteDataReader _reader = _db.UpdateIntoOne("Mode_Career", "OneTimeOfferShowed", "1", "Mode_ID", _one.m_Mode_ID.ToString());
        _reader.Close();
    }
}
}
