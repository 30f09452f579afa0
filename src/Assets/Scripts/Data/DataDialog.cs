/*
 * Loads every Dialog row once into a dictionary keyed by ID, then hands out the rows for the
 * current career mode one at a time. RefreshDialogNowForCareerMode builds the working list and
 * rewinds the cursor. Callers then alternate IsEndDialogInList and GetDialogDataInList, and call
 * CleanListData when finished.
 */
using System.Collections.Generic;
using System.Linq;

namespace belviren
{
    public class DataDialog : DataBase
    {

        /// <summary>
        /// Reads the whole Dialog table in the constructor. Dictionary.Add throws if two rows share
        /// an m_ID.
        /// </summary>
        public DataDialog( DbAccess db): base(db)
        {
            var data = _db.SelectAll("Dialog");

            while (data.Read())
            {
                var one = new DataDialogOne(data);
                dialogDic.Add(one.m_ID, one);
            }

            data.Close();
        }

        /// <summary>
        /// Cursor into dialogNowForCareerModeNow. Both CleanListData and
        /// RefreshDialogNowForCareerMode reset it to 0.
        /// </summary>
        int dialogIndex;
        public List<DataDialogOne> dialogNowForCareerModeNow = new List<DataDialogOne>();
        public Dictionary<string, DataDialogOne> dialogDic = new Dictionary<string, DataDialogOne>();

        /// <summary>
        /// 获取一条对话数据 
        /// </summary>
        public DataDialogOne GetDialogDataInList()
        {
            // Returns the entry at the cursor, then advances it. Reading past the end makes the
            // list indexer throw, so check IsEndDialogInList first.
            return dialogNowForCareerModeNow[dialogIndex++];
        }
        /// <summary>
        /// 当前对话是不是最后一条 对话数据是否结束
        /// </summary>
        public bool IsEndDialogInList()
        {
            // Same as Count == dialogIndex, so it is true once every entry has been taken, and at
            // once for an empty list.
            return dialogNowForCareerModeNow.Count + 1 == dialogIndex + 1;
        }
        /// <summary>
        /// 对话数据处理完毕后 在必要的地方调用来清除数据
        /// </summary>
        public void CleanListData()
        {
            dialogIndex = 0;
            dialogNowForCareerModeNow.Clear();
        }
        /// <summary>
        /// 当模式切换时
        /// 刷新当前模式的对话数据
        /// </summary>
        public void RefreshDialogNowForCareerMode()
        {
            dialogIndex = 0;
            dialogNowForCareerModeNow.Clear();
            // Keeps the rows whose m_Type equals the current career mode's m_Mode_ID.
            dialogNowForCareerModeNow = dialogDic.Values.Where((s) => s.m_Type == DataManager.Instance.dataModeCareer.m_ModeCareerNow.m_Mode_ID).ToList();
        }

    }

}
