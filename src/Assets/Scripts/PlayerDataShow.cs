/*
 * Copies the player's level, experience, daily-mode progress and course index from DataManager's
 * player info into public fields one second after Start, so they can be viewed on the component.
 */
using UnityEngine;
using System.Collections;

//查看数据库中的玩家的数据
public class PlayerDataShow : MonoBehaviour {
    public int playerLevel;
    public int playerExp;
    public int dailyModeProcess;
    public int courseIndex;

	// Use this for initialization
	void Start () {
        StartCoroutine(LoadPlayerData());
	}

    IEnumerator LoadPlayerData()
    {
        // Values are read once, one second after Start; later changes to the player data are not
        // copied into these fields.
        yield return new WaitForSeconds(1);
        dailyModeProcess = belviren.DataManager.Instance.dataPlayerInfo.m_Daily_Mode_Process;
        playerLevel = belviren.DataManager.Instance.dataPlayerInfo.m_Player_level;
        playerExp = belviren.DataManager.Instance.dataPlayerInfo.m_Player_exp;
        courseIndex = belviren.DataManager.Instance.dataPlayerInfo.m_CourseIndex;
    }
}
