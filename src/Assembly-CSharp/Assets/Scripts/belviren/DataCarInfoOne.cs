/*
 * Holds one car's saved state from a CarInfo row, plus stats derived from its vehicle and
 * installed parts. The reader constructor copies every column, links the DataVehicleOne from
 * DataManager, and builds CarShapeData from the five look strings. It then computes the stats with
 * refreshCarRealInfo. Part arrays use slots 1 to 5 and leave index 0 unused, while cosmetic arrays
 * use indexes 0 to 9. The two course init methods fill temporary entries that are not backed by a
 * row.
 */
using System.Collections.Generic;
using belviren;
using UnityEngine;

namespace belviren
{
public class DataCarInfoOne
{
    public string m_Vehicle_ID;
    public int m_have;
    public float m_Damage;
    public long m_Damage_time;
    public float m_Damage_perRace;
    public CarShapeData m_carShapeData;

    /// <summary>
    /// Indexed by part slot 1 to 5, matching the Part1 to Part5 columns. The arrays have ten
    /// entries, but only those slots are filled.
    /// </summary>
    public int[] m_PartBuy = new int[10];
    public int[] m_PartNow = new int[10];
    public long[] m_PartTime = new long[10];
    public int[] m_PartUpdate = new int[10];
    /// <summary>
    /// Cosmetic slot states, where indexes 0 to 9 match the columns ending _01 to _10.
    /// </summary>
    public int[] m_Hub = new int[10];
    public int[] m_Tail = new int[10];
    public int[] m_Color_main = new int[10];
    public int[] m_License = new int[10];

    /// <summary>
    /// Scratch value that is rebuilt on every read of DamageNeed.
    /// </summary>
    private float m_DamageNeed;

    public float m_M;//重量
    public float m_P;//动力
    public float m_S;//抓地力
    public float m_C;//换挡时间
    public float m_N;//氮气
    public float m_NT;//氮气放气时间
    public float m_k;//风阻
    
    /// <summary>
    /// Per-slot counts for the car's vehicle level, read from partManager in the reader
    /// constructor.
    /// </summary>
    public int[] m_PartCount = new int[10];

    /// <summary>
    /// Base vehicle data. Both refreshCarRealInfo and DamageNeed need it to be set.
    /// </summary>
    public DataVehicleOne m_Vehicle;

    public DataCarInfoOne()
    {
    }
    public DataCarInfoOne(Mono.Data.Sqlite.SqliteDataReader data)
    {
        // Each cast unboxes the column value, so every column must come back from the reader as
        // exactly the cast type.
        this.m_Damage_perRace = (float)(data["Damage_perRace"]);
        this.m_Vehicle_ID = (string)(data["Vehicle_ID"]);
        this.m_have = (int)(data["Have"]);
        this.m_Damage = (float)(data["Damage"]);
        // Time columns are text ending in one suffix character, which is dropped before parsing;
        // for example, 637000L gives 637000.
        string tmp = (string)(data["Damage_time"]);
        this.m_Damage_time = long.Parse(tmp.Substring(0, tmp.Length - 1));
        this.m_PartBuy[1] = (int)(data["Part1_level"]);
        this.m_PartBuy[2] = (int)(data["Part2_level"]);
        this.m_PartBuy[3] = (int)(data["Part3_level"]);
        this.m_PartBuy[4] = (int)(data["Part4_level"]);
        this.m_PartBuy[5] = (int)(data["Part5_level"]);
        this.m_PartNow[1] = (int)(data["Part1_now"]);
        this.m_PartNow[2] = (int)(data["Part2_now"]);
        this.m_PartNow[3] = (int)(data["Part3_now"]);
        this.m_PartNow[4] = (int)(data["Part4_now"]);
        this.m_PartNow[5] = (int)(data["Part5_now"]);
        string tmp1 = (string)(data["Part1_time"]);
        this.m_PartTime[1] = long.Parse(tmp1.Substring(0, tmp1.Length - 1));
        string tmp2 = (string)(data["Part2_time"]);
        this.m_PartTime[2] = long.Parse(tmp2.Substring(0, tmp2.Length - 1));
        string tmp3 = (string)(data["Part3_time"]);
        this.m_PartTime[3] = long.Parse(tmp3.Substring(0, tmp3.Length - 1));
        string tmp4 = (string)(data["Part4_time"]);
        this.m_PartTime[4] = long.Parse(tmp4.Substring(0, tmp4.Length - 1));
        string tmp5 = (string)(data["Part5_time"]);
        this.m_PartTime[5] = long.Parse(tmp5.Substring(0, tmp5.Length - 1));
        this.m_PartUpdate[1] = (int)(data["Part1_update"]);
        this.m_PartUpdate[2] = (int)(data["Part2_update"]);
        this.m_PartUpdate[3] = (int)(data["Part3_update"]);
        this.m_PartUpdate[4] = (int)(data["Part4_update"]);
        this.m_PartUpdate[5] = (int)(data["Part5_update"]);

        // The order is colour, hub, tail, licence, then licence text. The course init methods fill
        // the array in the same order.
        string[] allcarShapeSData = new string[5];
        allcarShapeSData[0] = (string)(data["Color_main"]);
        allcarShapeSData[1] = (string)(data["Hub"]);
        allcarShapeSData[2] = (string)(data["Tail"]);
        allcarShapeSData[3] = (string)(data["License"]);
        allcarShapeSData[4] = (string)(data["License_text"]);
        this.m_Hub[0] = (int)(data["Hub_01"]);
        this.m_Hub[1] = (int)(data["Hub_02"]);
        this.m_Hub[2] = (int)(data["Hub_03"]);
        this.m_Hub[3] = (int)(data["Hub_04"]);
        this.m_Hub[4] = (int)(data["Hub_05"]);
        this.m_Hub[5] = (int)(data["Hub_06"]);
        this.m_Hub[6] = (int)(data["Hub_07"]);
        this.m_Hub[7] = (int)(data["Hub_08"]);
        this.m_Hub[8] = (int)(data["Hub_09"]);
        this.m_Hub[9] = (int)(data["Hub_10"]);
        this.m_Tail[0] = (int)(data["Tail_01"]);
        this.m_Tail[1] = (int)(data["Tail_02"]);
        this.m_Tail[2] = (int)(data["Tail_03"]);
        this.m_Tail[3] = (int)(data["Tail_04"]);
        this.m_Tail[4] = (int)(data["Tail_05"]);
        this.m_Tail[5] = (int)(data["Tail_06"]);
        this.m_Tail[6] = (int)(data["Tail_07"]);
        this.m_Tail[7] = (int)(data["Tail_08"]);
        this.m_Tail[8] = (int)(data["Tail_09"]);
        this.m_Tail[9] = (int)(data["Tail_10"]);
        this.m_Color_main[0] = (int)(data["Color_main_01"]);
        this.m_Color_main[1] = (int)(data["Color_main_02"]);
        this.m_Color_main[2] = (int)(data["Color_main_03"]);
        this.m_Color_main[3] = (int)(data["Color_main_04"]);
        this.m_Color_main[4] = (int)(data["Color_main_05"]);
        this.m_Color_main[5] = (int)(data["Color_main_06"]);
        this.m_Color_main[6] = (int)(data["Color_main_07"]);
        this.m_Color_main[7] = (int)(data["Color_main_08"]);
        this.m_Color_main[8] = (int)(data["Color_main_09"]);
        this.m_Color_main[9] = (int)(data["Color_main_10"]);
        this.m_License[0] = (int)(data["License_01"]);
        this.m_License[1] = (int)(data["License_02"]);
        this.m_License[2] = (int)(data["License_03"]);
        this.m_License[3] = (int)(data["License_04"]);
        this.m_License[4] = (int)(data["License_05"]);
        this.m_License[5] = (int)(data["License_06"]);
        this.m_License[6] = (int)(data["License_07"]);
        this.m_License[7] = (int)(data["License_08"]);
        this.m_License[8] = (int)(data["License_09"]);
        this.m_License[9] = (int)(data["License_10"]);



        // Needs DataManager's vehicle and part tables to be loaded already. A vehicle level and
        // part name pair missing from partCount makes the indexer throw.
        this.m_Vehicle = DataManager.Instance.dataVehicle.getOneVehicle(this.m_Vehicle_ID);
        this.m_PartCount[1] = DataManager.Instance.partManager.partCount[new KeyValuePair<string, string>(m_Vehicle.m_Vehicle_level, GameDefine.partName[1])];
        this.m_PartCount[2] = DataManager.Instance.partManager.partCount[new KeyValuePair<string, string>(m_Vehicle.m_Vehicle_level, GameDefine.partName[2])];
        this.m_PartCount[3] = DataManager.Instance.partManager.partCount[new KeyValuePair<string, string>(m_Vehicle.m_Vehicle_level, GameDefine.partName[3])];
        this.m_PartCount[4] = DataManager.Instance.partManager.partCount[new KeyValuePair<string, string>(m_Vehicle.m_Vehicle_level, GameDefine.partName[4])];
        this.m_PartCount[5] = DataManager.Instance.partManager.partCount[new KeyValuePair<string, string>(m_Vehicle.m_Vehicle_level, GameDefine.partName[5])];

        this.m_carShapeData = new CarShapeData(allcarShapeSData);
        this.m_carShapeData.m_Vehicle_ID = this.m_Vehicle_ID;
        this.m_carShapeData.m_IsHaveTail = m_Vehicle.m_IsHaveTail;
		// Runs last, once m_Vehicle and m_PartNow have been set.
		refreshCarRealInfo ();
    }

    //属性
    public float DamageNeed
    {
        // Starts from the per-race damage and adds m_Damage for each installed level of each slot.
        // A slot stops early when partManager has no part for a level. For example, a per-race
        // value of 2 with slot 1 at level 2, where the parts deal 0.5 and 0.3, gives 2.8.
        get
        {
			m_DamageNeed = this.m_Damage_perRace;
            for (int i = 1; i <= 5; i++)
            {
                for (int j = 1; j <= this.m_PartNow[i]; j++)
                {
                    onePart part = DataManager.Instance.partManager.getOnePart(this.m_Vehicle.m_Vehicle_level, GameDefine.partName[i], j);
                    if (part == null)
                    {
                        break;
                    }
                    m_DamageNeed += part.m_Damage;
                }
            }
			return m_DamageNeed;
        }
    }

	public void InitPlayerCourseCarInfoData()
	{
		// Stats come straight from the course vehicle with no part bonuses, and the tail is fixed
		// to Tail_01.
		DataVehicleOne vehicle = DataManager.Instance.dataVehicle.GetCourseVehicle ();
		m_M = vehicle.m_Weight;
		m_P = vehicle.m_Power;
		m_S = vehicle.m_Grip;
		m_C = vehicle.m_ShiftTime;
		m_N = vehicle.m_Nitro;
		m_NT = vehicle.m_Nitro_time;
		m_k = vehicle.m_Windage;
		m_Vehicle = vehicle;

		string[] allcarShapeSData = new string[5];
		allcarShapeSData[0] = SingletonObject<GameManager>.Instance.playerDataCourseInfo.Color_main;
		allcarShapeSData[1] = SingletonObject<GameManager>.Instance.playerDataCourseInfo.Hub;
		allcarShapeSData[2] = "Tail_01";
		allcarShapeSData[3] = SingletonObject<GameManager>.Instance.playerDataCourseInfo.License;
		allcarShapeSData[4] = SingletonObject<GameManager>.Instance.playerDataCourseInfo.License_txt;
		m_carShapeData = new CarShapeData(allcarShapeSData);
		m_carShapeData.m_Vehicle_ID = this.m_Vehicle.m_Vehicle_ID;
		this.m_carShapeData.m_IsHaveTail = this.m_Vehicle.m_IsHaveTail;
	}

	public void InitCompetitorCourseCarInfoData()
	{
		// Only the shape data is set, so the stats stay zero and m_Vehicle stays null.
		// m_IsHaveTail is set to 0.
		string[] allcarShapeSData = new string[5];
		allcarShapeSData[0] = SingletonObject<GameManager>.Instance.competitorDataCourseInfo.Color_main;
		allcarShapeSData[1] = SingletonObject<GameManager>.Instance.competitorDataCourseInfo.Hub;
		allcarShapeSData[2] = "Tail_01";
		allcarShapeSData[3] = SingletonObject<GameManager>.Instance.competitorDataCourseInfo.License;
		allcarShapeSData[4] = SingletonObject<GameManager>.Instance.competitorDataCourseInfo.License_txt;
		m_carShapeData = new CarShapeData(allcarShapeSData);
		m_carShapeData.m_Vehicle_ID =  SingletonObject<GameManager>.Instance.competitorDataCourseInfo.Vehicle_ID;
		m_carShapeData.m_IsHaveTail = 0;
	}

    //订制
	public void refreshCarRealInfo()
    {
        // Resets every stat to the vehicle base before adding bonuses, so repeated calls do not
        // stack them.
        m_M = m_Vehicle.m_Weight;
        m_P = m_Vehicle.m_Power;
        m_S = m_Vehicle.m_Grip;
        m_C = m_Vehicle.m_ShiftTime;
        m_N = m_Vehicle.m_Nitro;
        m_NT = m_Vehicle.m_Nitro_time;
        m_k = m_Vehicle.m_Windage;
        for (int i = 1; i <= 5; i++)
        {
            // Adds powerup entries 0 to 6 to the seven stats for each level from 1 up to the
            // installed level. For example, a base weight of 1000 with slot 1 at level 2 and
            // weight bonuses of -10 and -5 gives 985. A missing part ends that slot's loop.
            for (int j = 1; j <= this.m_PartNow[i]; j++)
            {
                onePart part = DataManager.Instance.partManager.getOnePart(this.m_Vehicle.m_Vehicle_level, GameDefine.partName[i], j);
                if (part == null)
                {
                    break;
                }
                m_M += part.m_powerup[0];
                m_P += part.m_powerup[1];
                m_S += part.m_powerup[2];
                m_C += part.m_powerup[3];
                m_N += part.m_powerup[4];
                m_NT += part.m_powerup[5];
                m_k += part.m_powerup[6];
            }
        }
    }
}
}
