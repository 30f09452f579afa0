/*
 * Holds shared game constants and helpers: scene indices, a palette of ten colors keyed by
 * two-letter IDs, lazily built material tables for the same IDs, conversions between zero-based
 * indices and padded IDs such as Hub_07, and small UI and text helpers. The color ID ties the
 * tables together: ALL_COLOR, ALL_Material, RaceCar_Material, GetIndexByColorID and
 * GetColorIDByIndex all use the same ten IDs, and the material tables add Diffuse.
 * DealDescribeInfo and the UI animation helpers read the DataManager, LocalDataManager and
 * GameManager singletons, so those must be set up before the helpers are called. The classes after
 * GameDefine hold a car's look, one part row read from SQLite, a time/cash/gold triple and
 * per-race shift counters.
 */
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;
using UnityEngine;
namespace belviren
{
    public class GameDefine
    {
        /// <summary>
        /// START_SCENE is -1, outside sceneType; the other three constants index sceneType in
        /// order, so sceneType[GAME_SCENE] is "game".
        /// </summary>
        public const int START_SCENE = -1;
        public const int LOAD_SCENE = 0;
        public const int GAMEPAGE_SCENE = 1;
        public const int GAME_SCENE = 2;
        public static readonly string[] sceneType = new string[]{"loading","mainPage","game"};
        /// <summary>
        /// These colors are stored in ALL_COLOR under their field names, and those two-letter names
        /// are the color IDs used throughout the file.
        /// </summary>
        public static Color WH = new Color(0.4888889f, 0.4888889f, 0.4888889f);
        public static Color YE = new Color(0.41333333f, 0.34666666f, 0.031111112f);
        public static Color RD = new Color(0.4311111f, 0.04888889f, 0.04888889f);
        public static Color BU = new Color(0.04888889f, 0.2488889f, 0.6755555f);
        public static Color GY = new Color(0.28444445f, 0.31555554f, 0.33777776f);
        public static Color VT = new Color(0.34666666f,0.105882354f,0.41333333f);
        public static Color BK = new Color(0.04f, 0.04f, 0.04f);
        public static Color GN = new Color(0.14666666f,0.2888889f, 0.05490196f);
        public static Color PB = new Color(0.039215688f,0.3511111f, 0.41333333f);
        public static Color PK = new Color(0.4488889f, 0.09411765f, 0.44444445f);


        /// <summary>
        /// Built on the first read of ALL_COLOR and reused afterwards; Color is a struct, so later
        /// changes to the static color fields are not seen by the built dictionary.
        /// </summary>
        private static Dictionary<string, Color> _ALL_COLOR;
        public static Dictionary<string, Color> ALL_COLOR
        {
            get
            {
                if (_ALL_COLOR == null)
                {
                    _ALL_COLOR = new Dictionary<string, Color>();
                    _ALL_COLOR.Add("WH", WH);
                    _ALL_COLOR.Add("YE", YE);
                    _ALL_COLOR.Add("RD", RD);
                    _ALL_COLOR.Add("BU", BU);
                    _ALL_COLOR.Add("GY", GY);
                    _ALL_COLOR.Add("VT", VT);
                    _ALL_COLOR.Add("BK", BK);
                    _ALL_COLOR.Add("GN", GN);
                    _ALL_COLOR.Add("PB", PB);
                    _ALL_COLOR.Add("PK", PK);
                }
                return _ALL_COLOR;
            }
        }

        /// <summary>
        /// 在_All_Color中随机选择一个颜色ID并返回，确保返回的颜色ID与参数不同。
        /// </summary>
        /// <param name="playerColor"></param>
        /// <returns></returns>
        public static string GetRandomColorDiff(string playerColor)
        {
            // Copies the keys into an array so that one can be picked by position.
            string[] keySets = new string[ALL_COLOR.Count];
            ALL_COLOR.Keys.CopyTo(keySets, 0);

            // Range with int arguments excludes the upper bound, so index runs from 0 to Count -
            // 1.
            int index = UnityEngine.Random.Range(0, keySets.Length);
            // On a hit, the pick steps to the next key, wrapping from the last key to 0;
            // dictionary keys are distinct, so the result then differs from playerColor. If
            // playerColor is not a key, the first pick stands.
            if (keySets[index] == playerColor)
            {
                if (index == ALL_COLOR.Count - 1)
                {
                    index = 0;
                }
                else
                {
                    index++;
                }
            }
            return keySets[index];
        }
        /// <summary>
        /// Loaded from Resources on the first read and cached; it holds the ten color IDs plus
        /// Diffuse, and an entry is null when the load does not give a Material.
        /// </summary>
        private static Dictionary<string, Material> _ALL_Material;
        public static Dictionary<string, Material> ALL_Material
        {
            get
            {
                if (_ALL_Material == null)
                {
                    _ALL_Material = new Dictionary<string, Material>();
                    _ALL_Material.Add("WH", Resources.Load("CarMaterial/WH") as Material);
                    _ALL_Material.Add("RD", Resources.Load("CarMaterial/RD") as Material);
                    _ALL_Material.Add("BU", Resources.Load("CarMaterial/BU") as Material);
                    _ALL_Material.Add("GY", Resources.Load("CarMaterial/GY") as Material);
                    _ALL_Material.Add("VT", Resources.Load("CarMaterial/VT") as Material);
                    _ALL_Material.Add("BK", Resources.Load("CarMaterial/BK") as Material);
                    _ALL_Material.Add("GN", Resources.Load("CarMaterial/GN") as Material);
                    _ALL_Material.Add("PB", Resources.Load("CarMaterial/PB") as Material);
                    _ALL_Material.Add("PK", Resources.Load("CarMaterial/PK") as Material);
                    _ALL_Material.Add("YE", Resources.Load("CarMaterial/YE") as Material);
                    _ALL_Material.Add("Diffuse", Resources.Load("CarMaterial/Diffuse") as Material);
                }
                return _ALL_Material;
            }
        }

        /// <summary>
        /// Index 0 is empty so that one-based part and property numbers index these arrays
        /// directly, e.g. partName[4] is "Engine" and propertiesName[3] is "Grip".
        /// </summary>
        public readonly static string[] partName = new string[]{string.Empty,"Tire","GearBox","Nitro","Engine","Turbo"};
        public readonly static string[] propertiesName = new string[] { string.Empty, "Power", "Weight", "Grip", "Gear" };

        /// <summary>
        /// Same keys as ALL_Material, but the color entries come from Body_Race; the Diffuse entry
        /// reuses the CarMaterial asset.
        /// </summary>
        private static Dictionary<string, Material> _RaceCar_Material;
        public static Dictionary<string, Material> RaceCar_Material
        {
            get
            {
                if (_RaceCar_Material == null)
                {
                    _RaceCar_Material = new Dictionary<string, Material>();
                    _RaceCar_Material.Add("WH", Resources.Load("Body_Race/WH_Race") as Material);
                    _RaceCar_Material.Add("RD", Resources.Load("Body_Race/RD_Race") as Material);
                    _RaceCar_Material.Add("BU", Resources.Load("Body_Race/BU_Race") as Material);
                    _RaceCar_Material.Add("GY", Resources.Load("Body_Race/GY_Race") as Material);
                    _RaceCar_Material.Add("VT", Resources.Load("Body_Race/VT_Race") as Material);
                    _RaceCar_Material.Add("BK", Resources.Load("Body_Race/BK_Race") as Material);
                    _RaceCar_Material.Add("GN", Resources.Load("Body_Race/GN_Race") as Material);
                    _RaceCar_Material.Add("PB", Resources.Load("Body_Race/PB_Race") as Material);
                    _RaceCar_Material.Add("PK", Resources.Load("Body_Race/PK_Race") as Material);
                    _RaceCar_Material.Add("YE", Resources.Load("Body_Race/YE_Race") as Material);
                    _RaceCar_Material.Add("Diffuse", Resources.Load("CarMaterial/Diffuse") as Material);
                }
                return _RaceCar_Material;
            }
        }
        /// <summary>
        /// 低级的Android机型，禁止所有需要计算性能的动画效果
        /// </summary>
        /// <param name="obj"></param>
        public static void DisableUIAnimForLowAndroidSysLevel(GameObject obj)
        {
            // High-level devices keep their animations; every other level gets the static layout
            // set up below.
            if (SingletonObject<GameManager>.Instance.androidSysLevel == AndroidSysLevel.High)
                return;
            // Collects anchors and stretches on obj and its children; each one is set to
            // runOnlyOnce below.
            UIAnchor[] anchors = obj.GetComponentsInChildren<UIAnchor>();
            UIStretch[] stretches = obj.GetComponentsInChildren<UIStretch>();
            if (obj.GetComponent<UIAnchor>() != null)
            {
                obj.GetComponent<UIAnchor>().runOnlyOnce = true;
            }
            if (obj.GetComponent<UIStretch>() != null)
            {
                obj.GetComponent<UIStretch>().runOnlyOnce = true;
            }
            for (int i = 0; i < anchors.Length; i++)
			{
                anchors[i].runOnlyOnce = true;
			}
            for (int i = 0; i < stretches.Length; i++)
            {
                stretches[i].runOnlyOnce = true;
            }
            UITweener[] tweeners = obj.GetComponentsInChildren<UITweener>();
            if (tweeners != null)
            {
                for (int i = 0; i < tweeners.Length; i++)
                {
                    // When a tweener shares its object with a TweenAnchor, that object's UIAnchor
                    // is set straight to the tween's end value, so the element sits where the
                    // animation would finish; the object must also carry a UIAnchor or this line
                    // throws.
                    if (tweeners[i].GetComponent<TweenAnchor>() != null)
                    {
                        tweeners[i].GetComponent<UIAnchor>().relativeOffset =
                            tweeners[i].GetComponent<TweenAnchor>().to;
                    }
                    // Disabling the tweener keeps it from animating, leaving the layout that was
                    // set above.
                    if (tweeners[i].enabled == true)
                    {
                        tweeners[i].enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Replay a specified tween.
        /// </summary>
        /// <param name="obj"></param>
        public static void RePlayTweenAnim(GameObject obj)
        {
            if (SingletonObject<GameManager>.Instance.androidSysLevel != AndroidSysLevel.High)
            { }

            // Only tweeners on obj itself are replayed, not those on its children; ones that were
            // disabled, for instance by DisableUIAnimForLowAndroidSysLevel, are turned back on
            // first, whatever the device level.
            UITweener[] tweeners = obj.GetComponents<UITweener>();
            if (tweeners != null)
            {
                for (int i = 0; i < tweeners.Length; i++)
                {
                    if (tweeners[i].enabled == false)
                    {
                        tweeners[i].enabled = true;
                    }
                    // Resetting before PlayForward makes each play start from the tween's start
                    // values, even if it had already finished.
                    tweeners[i].ResetToBeginning();
                    tweeners[i].PlayForward();
                }
            }
        }

        /// <summary>
        /// 通过HubId(Hub_**)获取索引ID。注意:这里实际上返回的数从0开始。因为检查后的代价估算比较大。故停止更严格的检查
        /// 目前的业务逻辑下会有漏洞，比如索引值范围突破0~10这个区间。但在业务逻辑上防范了这种情况的发生，停止检查，保证速度。
        /// </summary>
        public static int GetIndexId(string hubID)
        {
            // Takes the text after the last underscore, e.g. "Hub_07" gives "07".
            string code = hubID.Split('_')[hubID.Split('_').Length - 1];
            int index = 0;
            if (code == "10")
            {
                index = 10;
            }
            else
            {
                // For codes other than "10", only the last character is parsed; with a
                // two-character code Substring(1, 1) is that last digit, so "07" gives 7.
                index = int.Parse(code.Substring(code.Length - 1, code.Length - 1));
            }
            // Converts the one-based number to a zero-based index: "Hub_07" returns 6 and "Hub_10"
            // returns 9.
            index--;
            return index;
        }
        /// <summary>
        /// 给索引为Index的对象返回它的Hub_**
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public static string GetHubIdByIndex(int index)
        {
            // Index 6 gives "Hub_07"; index 9 would give "Hub_010", which the check below replaces
            // with "Hub_10". For indices 0 to 9 the result round-trips with GetIndexId.
            string hubId = "Hub_0" + (index + 1).ToString();

            if ((index + 1) == 10)
            {
                hubId = "Hub_10";
            }
            return hubId;
        }

        public static string GetTailIDByIndex(int index)
        {
            // Same padding as GetHubIdByIndex: index 0 gives "Tail_01" and index 9 gives
            // "Tail_10".
            string tailId = "Tail_0" + (index + 1).ToString();
            if ((index + 1) == 10)
            {
                tailId = "Tail_10";
            }
            return tailId;
        }

        public static int GetIndexByColorID(string color)
        {
            // Unknown or null IDs stay -1; the order matches GetColorIDByIndex, so the two methods
            // are inverses for indices 0 to 9.
            int p = -1;
            if (color == "WH") { p = 0; }
            if (color == "YE") { p = 1; }
            if (color == "RD") { p = 2; }
            if (color == "BU") { p = 3; }
            if (color == "GY") { p = 4; }
            if (color == "VT") { p = 5; }
            if (color == "BK") { p = 6; }
            if (color == "GN") { p = 7; }
            if (color == "PB") { p = 8; }
            if (color == "PK") { p = 9; }
            return p;
        }
        public static string GetColorIDByIndex(int index)
        {
            // Indices outside 0 to 9 return an empty string.
            string p = string.Empty;
            if (index == 0) { p = "WH"; }
            if (index == 1) { p = "YE"; }
            if (index == 2) { p = "RD"; }
            if (index == 3) { p = "BU"; }
            if (index == 4) { p = "GY"; }
            if (index == 5) { p = "VT"; }
            if (index == 6) { p = "BK"; }
            if (index == 7) { p = "GN"; }
            if (index == 8) { p = "PB"; }
            if (index == 9) { p = "PK"; }
            return p;
        }

        /// <summary>
        /// 给索引为Index的对象返回它的License_**
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public static string GetLicenseIDByIndex(int index)
        {
            // Index 2 gives "License_03"; index 9 gives "License_10".
            string license = "License_0" + (index + 1).ToString();

            if ((index + 1) == 10)
            {
                license = "License_10";
            }
            return license;
        }

        public static string getTimeHMS(int h, int m, int s)
        {
            // Hours, minutes and seconds are each padded to two digits when below 10, e.g. (1, 5,
            // 30) gives "01:05:30"; values of 10 or more are appended as they are, so 125 hours
            // gives "125:00:00".
            string _str = string.Empty;
            if (h == 0)
            {
                _str += "00";
            }
            else if (h <= 9)
            {
                _str += "0" + h;
            }
            else
            {
                _str += h;
            }

            _str += ":";
            if (m == 0)
            {
                _str += "00";
            }
            else if (m <= 9)
            {
                _str += "0" + m;
            }
            else
            {
                _str += m;
            }
            _str += ":";

            if (s == 0)
            {
                _str += "00";
            }
            else if (s <= 9)
            {
                _str += "0" + s;
            }
            else
            {
                _str += s;
            }
            return _str;
        }
        public static string DealDescribeInfo(string group, string describeContent)
        {
            // describeContent is used as a format string whose {0} is filled with the player
            // statistic chosen by group; "Rank" and unknown groups return the text unchanged.
            string finalDescribe = describeContent;
            DataPlayerInfo playerInfo = DataManager.Instance.dataPlayerInfo;
            switch (group)
            {
                case "MILE":
                    finalDescribe = string.Format(finalDescribe, playerInfo.m_RaceMile);
                    break;
                case "Winner":
                    finalDescribe = string.Format(finalDescribe, playerInfo.m_RaceWinCount);
                    break;
                case "level":
                    finalDescribe = string.Format(finalDescribe, DataManager.Instance.dataPlayerInfo.m_Player_level);
                    break;
                case "Vehicle":
                    finalDescribe = string.Format(finalDescribe, playerInfo.m_Vehicle_Collection);
                    break;
                case "Career":
                    // Only the last digit of the chapter is shown, e.g. chapter 23 shows 3.
                    finalDescribe = string.Format(finalDescribe, playerInfo.m_Player_chapter % 10);
                    break;
                case "Winning streak":
                    finalDescribe = string.Format(finalDescribe, playerInfo.m_Under_6_Win_Num);
                    break;
                case "Rank":
                    break;
                case "Nitro":
                    finalDescribe = string.Format(finalDescribe, playerInfo.m_NitroUsedNum);
                    break;
                case "Cash":
                    finalDescribe = string.Format(finalDescribe, playerInfo.m_Player_cash);
                    break;
                case "Daily":
                    // Daily takes its value from LocalDataManager rather than from the player
                    // info.
                    finalDescribe = string.Format(finalDescribe, SingletonObject<LocalDataManager>.Instance.MaxDailyRewardDay);
                    break;
                default:
                    break;
            }
            return finalDescribe;
        }
    }


    /// <summary>
    /// Describes a car's appearance as eight strings: main and sub colors, hub, tail, license
    /// plate, side and top decals, and plate text.
    /// </summary>
    public class carShape
    {
        public string m_Color_main;
        public string m_Color_sub;
        public string m_Hub;
        public string m_Tail;
        public string m_License;
        public string m_Decal_Side;
        public string m_Decal_Top;
        public string m_License_text;
        public carShape() {}
        /// <summary>
        /// Fields are taken by position, so carShapeInfo needs at least eight entries in this
        /// order.
        /// </summary>
        public carShape(string[] carShapeInfo)
        {
            m_Color_main = carShapeInfo[0];
            m_Color_sub =carShapeInfo[1];
            m_Hub = carShapeInfo[2];
            m_Tail = carShapeInfo[3];
            m_License = carShapeInfo[4];
            m_Decal_Side = carShapeInfo[5];
            m_Decal_Top = carShapeInfo[6];
            m_License_text = carShapeInfo[7];
        }
    }


    public class onePart
    {
        public string m_part_ID;
        public int m_Part_level;
        public string m_Part_type;
        public string m_Vehicle_Level;
        public int m_Price_cash;
        public string m_Condition;
        public float[] m_powerup = new float[10];
        public float m_Damage;
        public int m_Score;
        public int m_Instal_time;
        public int m_Instal_price;

        /// <summary>
        /// Reads the reader's current row; each cast is direct, so the column values must already
        /// be of these exact types or the cast throws.
        /// </summary>
        public onePart(SqliteDataReader data)
        {
            m_part_ID = (string)data["Part_ID"];
            m_Part_level = (int)data["Part_level"];
            m_Part_type = (string)data["Part_type"];
            m_Vehicle_Level = (string)data["Vehicle_Level"];
            m_Price_cash =(int) data["Price_cash"];
            // Powerup is a comma-separated list parsed with the invariant culture, so decimals use
            // a dot; "1.5,2" fills slots 0 and 1 and leaves the other slots 0. The list must hold
            // at most ten values to fit the array.
            string[] powerups = ((string)data["Powerup"]).Split(',');
            for (int i = 0; i < powerups.Length; i++)
            {
                m_powerup[i] = float.Parse(powerups[i], System.Globalization.CultureInfo.InvariantCulture);
            }
            m_Damage =(float)data["Damage"];
            m_Score = (int)data["Score"];
            m_Instal_time =(int) data["Instal_time"];
            m_Instal_price = (int)data["Instal_price"];
        }
    }

    /// <summary>
    /// Holds a time, cash and gold value, set together by the constructor.
    /// </summary>
    public class oneDamage
    {
        public int time;
        public int cash;
        public int gold;
        public oneDamage(int time, int cash, int gold)
        {
            this.time = time;
            this.cash = cash;
            this.gold = gold;
        }
    }


    /// <summary>
    /// Counts perfect launches and perfect and good shifts; init zeroes all three and the
    /// constructor calls it, so an existing object can be reset for reuse.
    /// </summary>
    public class gameInfo
    {
        public int m_perfectLaunchTime;
        public int m_perfectShiftTime;
        public int m_goodShiftTime;
        public gameInfo() 
        { 
            init();
        }
        public void init()
        {
            m_perfectLaunchTime = 0;
            m_perfectShiftTime = 0;
            m_goodShiftTime = 0;
        }
    }
}
