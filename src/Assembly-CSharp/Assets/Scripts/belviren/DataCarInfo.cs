/*
 * Keeps every row of the CarInfo table in memory, keyed by Vehicle_ID, and writes changes to the
 * player's cars back to the database. Most write methods act on carInfoNow, the entry for the
 * player's current car ID. Callers first change the in-memory DataCarInfoOne fields and then call
 * the matching refresh method to persist them. Text values go through SqlText before reaching
 * UpdateIntoOne or UpdateInto, while part counters are written as bare integers. Buying a car and
 * installing parts also set achievement flags on GameContext, and installs recompute the car's
 * stats.
 */
using System.Collections.Generic;
using System.Globalization;
using belviren;
using UnityEngine;
namespace belviren
{
public class DataCarInfo : DataBase
{
    /// <summary>
    /// Filled once in the constructor. getOneCar and carInfoNow read from it, and buyCar and the
    /// damage methods change its entries in place.
    /// </summary>
    public Dictionary<string, DataCarInfoOne> m_CarInfoAll = new Dictionary<string, DataCarInfoOne>();

    /// <summary>
    /// Loads all CarInfo rows. Each DataCarInfoOne constructor reads DataManager's vehicle and part
    /// data, so those must already be loaded. A repeated Vehicle_ID makes Dictionary.Add throw an
    /// ArgumentException.
    /// </summary>
    public DataCarInfo(DbAccess db)
        : base(db)
	{
		m_CarInfoAll.Clear();
		Mono.Data.Sqlite.SqliteDataReader reader = _db.SelectAll("CarInfo");
		while (reader.Read())
		{
			DataCarInfoOne _one = new DataCarInfoOne(reader);
			m_CarInfoAll.Add((string)(reader["Vehicle_ID"]), _one);
		}
		reader.Close();
	}
    

	/// <summary>
	/// Looks up the current car by the player's m_Car_ID on every access. An ID that is not in the
	/// table makes the indexer throw KeyNotFoundException, and that affects every write method
	/// below that uses carInfoNow.
	/// </summary>
	public DataCarInfoOne carInfoNow
	{
        get
        {
            return m_CarInfoAll[DataManager.Instance.dataPlayerInfo.m_Car_ID];
        }
	}
	

	/// <summary>
	/// Builds a fresh entry for a course race from the course vehicle and the player's course look.
	/// The entry is not added to m_CarInfoAll and has no database row.
	/// </summary>
	public DataCarInfoOne GetPlayerCourseCarinfo()
	{
		DataCarInfoOne carinfo = new DataCarInfoOne ();
		carinfo.InitPlayerCourseCarInfoData ();
		return carinfo;
	}

	/// <summary>
	/// Builds a fresh, unstored entry that holds only the competitor's course look.
	/// </summary>
	public DataCarInfoOne GetCompetitorCarinfo()
	{
		DataCarInfoOne carinfo = new DataCarInfoOne ();
		carinfo.InitCompetitorCourseCarInfoData ();
		return carinfo;
	}
	
	//子类操作
	public DataCarInfoOne getOneCar(string carID)
	{
		// Unlike carInfoNow, an unknown ID returns null instead of throwing.
		if (m_CarInfoAll.ContainsKey(carID))
		{
			return m_CarInfoAll[carID];
		}
		else
		{
			return null;
		}
	}

	/// <summary>
	/// Turns a value into a SQL string literal by doubling any embedded single quotes and wrapping
	/// it in quotes. For example, O'Neil becomes 'O''Neil', and null becomes the empty literal ''.
	/// </summary>
	private static string SqlText(string value)
	{
		return "'" + (value == null ? "" : value.Replace("'", "''")) + "'";
	}

	//订制操作
	void DataCarInfoUpdate(string col,string colsvalue)
	{
		// colsvalue is passed on as given, so a text value must already be quoted by the caller.
		Mono.Data.Sqlite.SqliteDataReader _reader = _db.UpdateIntoOne("CarInfo", col, colsvalue, "Vehicle_ID", SqlText(carInfoNow.m_Vehicle_ID));
		_reader.Close();
	}
	/// <summary>
	/// Writes all five look columns of the current car from m_carShapeData, with one UPDATE per
	/// column.
	/// </summary>
	public void refreshShapeAll()
	{
		refreshColor_main();
		refreshHub();
		refreshTail();
		refreshLicense();
		refreshLicense_text();
	}
	/// <summary>
	/// Each single-column look method persists one field of carInfoNow.m_carShapeData, so the
	/// in-memory value must be changed before the call.
	/// </summary>
	public void refreshColor_main()
	{
		Mono.Data.Sqlite.SqliteDataReader _reader = _db.UpdateIntoOne("CarInfo", "Color_main", SqlText(carInfoNow.m_carShapeData.m_Color_main), "Vehicle_ID", SqlText(carInfoNow.m_Vehicle_ID));
		_reader.Close();
	}
	public void refreshHub()
	{
		Mono.Data.Sqlite.SqliteDataReader _reader = _db.UpdateIntoOne("CarInfo", "Hub", SqlText(carInfoNow.m_carShapeData.m_Hub), "Vehicle_ID", SqlText(carInfoNow.m_Vehicle_ID));
		_reader.Close();
	}
	public void refreshTail()
	{
		Mono.Data.Sqlite.SqliteDataReader _reader = _db.UpdateIntoOne("CarInfo", "Tail", SqlText(carInfoNow.m_carShapeData.m_Tail), "Vehicle_ID", SqlText(carInfoNow.m_Vehicle_ID));
		_reader.Close();
	}
	public void refreshLicense()
	{
		Mono.Data.Sqlite.SqliteDataReader _reader = _db.UpdateIntoOne("CarInfo", "License", SqlText(carInfoNow.m_carShapeData.m_License), "Vehicle_ID", SqlText(carInfoNow.m_Vehicle_ID));
		_reader.Close();
	}
	public void refreshLicense_text()
	{
		Mono.Data.Sqlite.SqliteDataReader _reader = _db.UpdateIntoOne("CarInfo", "License_text", SqlText(carInfoNow.m_carShapeData.m_License_text), "Vehicle_ID", SqlText(carInfoNow.m_Vehicle_ID));
		_reader.Close();
	}

	public void refreshPartBuy(int index)
	{
		// The index is the part slot from 1 to 5 and picks both the column name and the array
		// entry; for example, 2 gives Part2_level. The value goes in unquoted as an integer.
		Mono.Data.Sqlite.SqliteDataReader _reader = _db.UpdateIntoOne("CarInfo", "Part" + index + "_level", carInfoNow.m_PartBuy[index].ToString(), "Vehicle_ID", SqlText(carInfoNow.m_Vehicle_ID));
		_reader.Close();
	}
	public void refreshPartNow(int index)
	{
        // The upgrade achievement flag is set when every slot from 1 to 5 has an installed level
        // equal to the part count for the car's vehicle level, taken from dataUpgrad. The check
        // reads m_PartNow as it stands, so the caller updates that array first.
        bool allneedPartIsInstall = true;
        for (int i = 1; i <= 5; i++)
        {
            int needPartLevel = DataManager.Instance.dataUpgrad.partCount[new KeyValuePair<string, string>(DataManager.Instance.dataVehicle.getOneVehicle(DataManager.Instance.dataCarInfo.carInfoNow.m_Vehicle_ID).m_Vehicle_level, GameDefine.partName[i])];
            if (carInfoNow.m_PartNow[i] != needPartLevel)
            {
                allneedPartIsInstall = false;
            }   
        }

        if (allneedPartIsInstall)
        {
            Singleton<GameContext>.Instance.ac_upgrade = 1;
        }
		// Persists the changed slot, then rebuilds the derived stats so that m_M and the others
		// include the new part level.
		Mono.Data.Sqlite.SqliteDataReader _reader = _db.UpdateIntoOne("CarInfo", "Part" + index + "_now", carInfoNow.m_PartNow[index].ToString(), "Vehicle_ID", SqlText(carInfoNow.m_Vehicle_ID));
		_reader.Close();
		carInfoNow.refreshCarRealInfo();
	}
	public void refreshPartTime(int index)
	{
		// Times are stored as quoted text with an L suffix, so 637000 becomes '637000L'. The
		// DataCarInfoOne constructor strips that last character when it reads the value back.
		Mono.Data.Sqlite.SqliteDataReader _reader = _db.UpdateIntoOne("CarInfo", "Part" + index + "_time", "'" + carInfoNow.m_PartTime[index].ToString() + "L'", "Vehicle_ID", SqlText(carInfoNow.m_Vehicle_ID));
		_reader.Close();
	}
	public void refreshPartUpdate(int index)
	{
		Mono.Data.Sqlite.SqliteDataReader _reader = _db.UpdateIntoOne("CarInfo", "Part" + index + "_update", carInfoNow.m_PartUpdate[index].ToString(), "Vehicle_ID", SqlText(carInfoNow.m_Vehicle_ID));
		_reader.Close();
	}


    /// <summary>
    /// Maps a cosmetic category to its state method: 0 is hub, 1 is tail, 2 is main colour and 3 is
    /// licence. Any other partIndex does nothing. The state passed is always 2, which makes
    /// btnIndex the selected item.
    /// </summary>
    public void RefreshStateData(int partIndex ,int btnIndex)
    {
        if (partIndex == 0)
        {
            RefreshHubState(btnIndex, 2);
        }

        if (partIndex == 1)
        {
            RefreshTailState(btnIndex, 2);
        }

        if (partIndex == 2)
        {
            RefreshColor_mainState(btnIndex, 2);
        }
        if (partIndex == 3)
        {
            RefreshLicenseState(btnIndex, 2);
        }

    }
    /// <summary>
    /// Each item slot holds 0, 1 or 2. State 1 only sets the given slot to 1, while state 2 makes
    /// index the single slot at 2.
    /// </summary>
    private void RefreshHubState(int index, int state)
    {
        if (state == 1)
        {
            carInfoNow.m_Hub[index] = 1;
            Mono.Data.Sqlite.SqliteDataReader _reader = _db.UpdateIntoOne("CarInfo", "Hub_0" + index, carInfoNow.m_Hub[index].ToString(), "Vehicle_ID", SqlText(carInfoNow.m_Vehicle_ID));
            _reader.Close();
        }
        if (state == 2)
        {
            // The ten slot columns map to array indexes 0 to 9. The final Hub column takes the
            // item ID, so _values[10] is filled after the loop.
            string[] _cols = { "Hub_01", "Hub_02", "Hub_03", "Hub_04", "Hub_05", "Hub_06", "Hub_07", "Hub_08", "Hub_09", "Hub_10", "Hub" };
            string[] _values = new string[11];
            carInfoNow.m_carShapeData.m_Hub = GameDefine.GetHubIdByIndex(index);
            for (int i = 0; i < carInfoNow.m_Hub.Length; i++)
            {
                // Any other slot at 2 drops to 1, so after the loop only index holds 2, and slots
                // at 0 stay 0. For example, slots [1,2,0,...] with index 0 become [2,1,0,...].
                if (carInfoNow.m_Hub[i] == 2 && i != index)
                {
                    carInfoNow.m_Hub[i] = 1;
                }
                if (i == index)
                {
                    carInfoNow.m_Hub[i] = 2;
                }
                _values[i] = carInfoNow.m_Hub[i].ToString();
            }
            _values[10] = SqlText(carInfoNow.m_carShapeData.m_Hub);
            // All eleven columns are written in a single UpdateInto call.
            Mono.Data.Sqlite.SqliteDataReader _reader = _db.UpdateInto("CarInfo", _cols, _values, "Vehicle_ID", SqlText(carInfoNow.m_Vehicle_ID));
            _reader.Close();
        }
    }
    private void RefreshTailState(int index, int state)
    {
        // Uses the same selection rule as the hub state, applied to tail slots. Only state 2 is
        // handled.
        if (state == 2)
        {
            string[] _cols = { "Tail_01", "Tail_02", "Tail_03", "Tail_04", "Tail_05", "Tail_06", "Tail_07", "Tail_08", "Tail_09", "Tail_10", "Tail" };
            string[] _values = new string[11];
            carInfoNow.m_carShapeData.m_Tail = GameDefine.GetTailIDByIndex(index);
            for (int i = 0; i < carInfoNow.m_Tail.Length; i++)
            {
                if (carInfoNow.m_Tail[i] == 2 && i != index)
                {
                    carInfoNow.m_Tail[i] = 1;
                }
                if (i == index)
                {
                    carInfoNow.m_Tail[i] = 2;
                }
                _values[i] = carInfoNow.m_Tail[i].ToString();
            }
            _values[10] = SqlText(carInfoNow.m_carShapeData.m_Tail);
            Mono.Data.Sqlite.SqliteDataReader _reader = _db.UpdateInto("CarInfo", _cols, _values, "Vehicle_ID", SqlText(carInfoNow.m_Vehicle_ID));
            _reader.Close();
        }
    }
    private void RefreshColor_mainState(int index, int state)
    {
        // Uses the same selection rule for main-colour slots. The chosen colour ID goes into the
        // Color_main column.
        if (state == 2)
        {
            string[] _cols = { "Color_main_01", "Color_main_02", "Color_main_03", "Color_main_04", "Color_main_05", "Color_main_06", "Color_main_07", "Color_main_08", "Color_main_09", "Color_main_10", "Color_main" };
            string[] _values = new string[11];
            carInfoNow.m_carShapeData.m_Color_main = GameDefine.GetColorIDByIndex(index);
            for (int i = 0; i < carInfoNow.m_Color_main.Length; i++)
            {
                if (carInfoNow.m_Color_main[i] == 2 && i != index)
                {
                    carInfoNow.m_Color_main[i] = 1;
                }
                if (i == index)
                {
                    carInfoNow.m_Color_main[i] = 2;
                }
                _values[i] = carInfoNow.m_Color_main[i].ToString();
            }
            _values[10] = SqlText(carInfoNow.m_carShapeData.m_Color_main);
            Mono.Data.Sqlite.SqliteDataReader _reader = _db.UpdateInto("CarInfo", _cols, _values, "Vehicle_ID", SqlText(carInfoNow.m_Vehicle_ID));
            _reader.Close();
        }
    }
    private void RefreshLicenseState(int index, int state)
    {
        // Uses the same selection rule for licence slots. The chosen licence ID goes into the
        // License column.
        if (state == 2)
        {
            string[] _cols = { "License_01", "License_02", "License_03", "License_04", "License_05", "License_06", "License_07", "License_08", "License_09", "License_10", "License" };
            string[] _values = new string[11];
            carInfoNow.m_carShapeData.m_License = GameDefine.GetLicenseIDByIndex(index);
            for (int i = 0; i < carInfoNow.m_License.Length; i++)
            {
                if (carInfoNow.m_License[i] == 2 && i != index)
                {
                    carInfoNow.m_License[i] = 1;
                }
                if (i == index)
                {
                    carInfoNow.m_License[i] = 2;
                }
                _values[i] = carInfoNow.m_License[i].ToString();
            }
            _values[10] = SqlText(carInfoNow.m_carShapeData.m_License);
            Mono.Data.Sqlite.SqliteDataReader _reader = _db.UpdateInto("CarInfo", _cols, _values, "Vehicle_ID", SqlText(carInfoNow.m_Vehicle_ID));
            _reader.Close();
        }
    }




    //这个子类的特有操作
    public void buyCar(string carID)
    {
        // Expects carID to be present in m_CarInfoAll. Buying a vehicle whose level is L sets the
        // legend achievement flag.
        DataCarInfoOne _one = getOneCar(carID);
        if (DataManager.Instance.dataVehicle.getOneVehicle(_one.m_Vehicle_ID).m_Vehicle_level == "L")
        {
            Singleton<GameContext>.Instance.ac_legend = 1;
        }
        _one.m_have = 1;
        Mono.Data.Sqlite.SqliteDataReader _reader = _db.UpdateIntoOne("CarInfo", "Have", "1", "Vehicle_ID", SqlText(carID));

        _reader.Close();
        // Checks tiers A, B, C, D, S and L in that order. Within a tier, the loop stops at the
        // first unowned car and lowers sum by one, so sum equals the tier count only when every
        // car in it is owned. The first fully owned tier sets the collector flag to 5 and ends the
        // method. An empty tier also counts as fully owned.
        int sum = 0;

        Dictionary<string, DataVehicleOne> tmpDic = DataManager.Instance.dataVehicle.getVehicles("A");
        sum = tmpDic.Count;
        foreach (KeyValuePair<string, DataVehicleOne> pair in tmpDic)
        {
            DataCarInfoOne tmpone = DataManager.Instance.dataCarInfo.getOneCar(pair.Value.m_Vehicle_ID);
            if (tmpone.m_have == 0)
            {
                sum--;
                break;
            }
        }
        if (sum == tmpDic.Count)
        {
            Singleton<GameContext>.Instance.ac_collector = 5;
            return;
        }
        tmpDic = DataManager.Instance.dataVehicle.getVehicles("B");
        sum = tmpDic.Count;
        foreach (KeyValuePair<string, DataVehicleOne> pair in tmpDic)
        {
            DataCarInfoOne tmpone = DataManager.Instance.dataCarInfo.getOneCar(pair.Value.m_Vehicle_ID);
            if (tmpone.m_have == 0)
            {
                sum--;
                break;
            }
        }
        if (sum == tmpDic.Count)
        {
            Singleton<GameContext>.Instance.ac_collector = 5;
            return;
        }
        tmpDic = DataManager.Instance.dataVehicle.getVehicles("C");
        sum = tmpDic.Count;
        foreach (KeyValuePair<string, DataVehicleOne> pair in tmpDic)
        {
            DataCarInfoOne tmpone = DataManager.Instance.dataCarInfo.getOneCar(pair.Value.m_Vehicle_ID);
            if (tmpone.m_have == 0)
            {
                sum--;
                break;
            }
        }
        if (sum == tmpDic.Count)
        {
            Singleton<GameContext>.Instance.ac_collector = 5;
            return;
        }
        tmpDic = DataManager.Instance.dataVehicle.getVehicles("D");
        sum = tmpDic.Count;
        foreach (KeyValuePair<string, DataVehicleOne> pair in tmpDic)
        {
            DataCarInfoOne tmpone = DataManager.Instance.dataCarInfo.getOneCar(pair.Value.m_Vehicle_ID);
            if (tmpone.m_have == 0)
            {
                sum--;
                break;
            }
        }
        if (sum == tmpDic.Count)
        {
            Singleton<GameContext>.Instance.ac_collector = 5;
            return;
        }
        tmpDic = DataManager.Instance.dataVehicle.getVehicles("S");
        sum = tmpDic.Count;
        foreach (KeyValuePair<string, DataVehicleOne> pair in tmpDic)
        {
            DataCarInfoOne tmpone = DataManager.Instance.dataCarInfo.getOneCar(pair.Value.m_Vehicle_ID);
            if (tmpone.m_have == 0)
            {
                sum--;
                break;
            }
        }
        if (sum == tmpDic.Count)
        {
            Singleton<GameContext>.Instance.ac_collector = 5;
            return;
        }
        tmpDic = DataManager.Instance.dataVehicle.getVehicles("L");
        sum = tmpDic.Count;
        foreach (KeyValuePair<string, DataVehicleOne> pair in tmpDic)
        {
            DataCarInfoOne tmpone = DataManager.Instance.dataCarInfo.getOneCar(pair.Value.m_Vehicle_ID);
            if (tmpone.m_have == 0)
            {
                sum--;
                break;
            }
        }
        if (sum == tmpDic.Count)
        {
            Singleton<GameContext>.Instance.ac_collector = 5;
            return;
        }
    }

    public void UpdateCarDamageInfo(float damage,string Vehicle_ID)
    {
        this.getOneCar(Vehicle_ID).m_Damage = damage;
        // The float is formatted with the invariant culture so the decimal separator is always a
        // dot; for example, 12.5 is written as 12.5 in any locale.
        Mono.Data.Sqlite.SqliteDataReader _reader = _db.UpdateIntoOne("CarInfo", "Damage", (damage).ToString(CultureInfo.InvariantCulture), "Vehicle_ID", SqlText(Vehicle_ID));
        _reader.Close();
    }



    public void DataEngineDamageFixTimeUpdate(long time, string Vehicle_ID)
    {

        // time is treated as DateTime ticks for the mechanic notification. It is then stored in
        // memory and as quoted text with an L suffix, the same format used for part times.
        SingletonObject<LocalDataManager>.Instance.SetMechanicCompleteNotificationTime(new System.DateTime(time), Vehicle_ID);

        this.getOneCar(Vehicle_ID).m_Damage_time = time;
        Mono.Data.Sqlite.SqliteDataReader _reader = _db.UpdateIntoOne("CarInfo", "Damage_time", "'" + time.ToString() + "L'", "Vehicle_ID", SqlText(Vehicle_ID));
        _reader.Close();
    }
}
}
