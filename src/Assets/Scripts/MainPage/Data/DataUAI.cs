/*
 * Loads all rows of the Mode_Underground_AI table into m_DataUAIAll, keyed by AIID. DataUAIOne
 * converts each row and builds a CarShapeData from its look columns. getOne then returns a
 * randomly picked entry.
 */
using System.Collections.Generic;

namespace belviren
{
    public class DataUAI : DataBase
    {
        public DataUAIOne m_DataUAINow;
        public Dictionary<int, DataUAIOne> m_DataUAIAll = new Dictionary<int, DataUAIOne>();
        public DataUAI(DbAccess db)
            : base(db)
        {
            m_DataUAIAll.Clear();
            var data = _db.SelectAll("Mode_Underground_AI");
            while (data.Read())
            {
                DataUAIOne d = new DataUAIOne(data);
                m_DataUAIAll.Add((int)data["AIID"], d);
            }
            data.Close();
        }

        public DataUAIOne getOne()
        {
           // The integer overload of Random.Range leaves out its upper bound, so candidates run
           // from 1 to 15. The loop draws again until a loaded AIID comes up, so at least one key
           // in that range must exist.
           var n= UnityEngine.Random.Range(1, 16);
           while(!m_DataUAIAll.ContainsKey(n))
           {
               n = UnityEngine.Random.Range(1, 16);
           }
               
            return m_DataUAIAll[n];
        }
    }

    public class DataUAIOne
    {
        public int m_AIID;
        public int m_RespectPoint;
        public string m_Name;
        public string m_Vehicle_ID;
        public string m_Vehicle_Name;
        public string m_Prize;
        public int m_Score;
        public float m_Time;
        public CarShapeData m_carShapeData;
        public DataUAIOne(Mono.Data.Sqlite.SqliteDataReader data)
        {
            m_AIID = (int)data["AIID"];
            m_RespectPoint = (int)data["RespectPoint"];
            m_Name = (string)data["Name"];
            m_Vehicle_ID = (string)data["Vehicle_ID"];
            m_Score = (int)data["Score"];
            m_Time = (float)data["Time"];

            // The array order is what CarShapeData receives, and the third slot is always the
            // literal "Tail_01", not a column.
            var t = new string[] { (string)data["Color_main"], (string)data["Hub"], "Tail_01", (string)data["License"], (string)data["License_text"] };

            m_carShapeData = new CarShapeData(t);

            m_carShapeData.m_Vehicle_ID = m_Vehicle_ID;

        }
    }
}
