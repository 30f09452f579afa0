/*
 * Loads every Vehicle row into a dictionary keyed by Vehicle_ID and answers lookups from it. It
 * can return a vehicle by ID, the player's current car, the course vehicle named in GameManager's
 * data, or all vehicles of one level. The score method joins the static row with the player's car
 * info and part scores from DataManager.
 */
using System.Collections.Generic;

namespace belviren
{
public class DataVehicle : DataBase
{
    public Dictionary<string, DataVehicleOne> m_VehicleAll = new Dictionary<string, DataVehicleOne>();

    public DataVehicle(DbAccess db)
        : base(db)
    {
        Mono.Data.Sqlite.SqliteDataReader _reader = _db.SelectAll("Vehicle");
        while (_reader.Read())
        {
            DataVehicleOne _one = new DataVehicleOne(_reader);
            // A repeated Vehicle_ID makes Add throw.
            m_VehicleAll.Add(_one.m_Vehicle_ID, _one);
        }
        _reader.Close();
    }

    public DataVehicleOne VehicleNow
    {
        get
        {
            return getOneVehicle(DataManager.Instance.dataPlayerInfo.m_Car_ID);
        }
    }

    public DataVehicleOne getOneVehicle(string vehicleID)
    {
        DataVehicleOne _one;
        // A missing ID leaves _one null, so callers get null rather than an exception; a null
        // vehicleID throws ArgumentNullException.
        m_VehicleAll.TryGetValue(vehicleID, out _one);
        return _one;
    }

    public Dictionary<string, DataVehicleOne> getVehicles(string level)
    {
        // Each call builds a new dictionary. Changing it leaves m_VehicleAll alone, but the
        // DataVehicleOne objects are shared.
        Dictionary<string, DataVehicleOne> vehicles = new Dictionary<string, DataVehicleOne>();
        foreach (DataVehicleOne _one in m_VehicleAll.Values)
        {
            if (_one.m_Vehicle_level == level)
            {
                vehicles.Add(_one.m_Vehicle_ID, _one);
            }
        }
        return vehicles;
    }

    public DataVehicleOne GetCourseVehicle()
    {
        return getOneVehicle(SingletonObject<GameManager>.Instance.playerDataCourseInfo.Vehicle_ID);
    }

    public int GetVehicleScoreByLevelUpdate(string vehicleID)
    {
        DataVehicleOne vehicle = getOneVehicle(vehicleID);
        DataCarInfoOne car = DataManager.Instance.dataCarInfo.getOneCar(vehicleID);
        int score = vehicle.m_Score;
        // Part slots 1 to 5 index both m_PartNow and GameDefine.partName; slot 0 is skipped.
        for (int i = 1; i <= 5; i++)
        {
            // Adds every level from 1 up to the current one. For example, base 100 with one part
            // at level 3 scoring 5, 10 and 15 gives 130. A missing part row adds nothing, and a
            // null vehicle or car throws.
            for (int j = 1; j <= car.m_PartNow[i]; j++)
            {
                onePart part = DataManager.Instance.partManager.getOnePart(vehicle.m_Vehicle_level, GameDefine.partName[i], j);
                if (part != null)
                {
                    score += part.m_Score;
                }
            }
        }
        return score;
    }
}
}
