using UnityEngine;

/// <summary>
/// Main root.
/// </summary>
public class MainRoot : MonoBehaviour 
{
    public GameObject m_CarPropertiespanel;
    public GameObject m_CarDealerpanel;
    public GameObject m_CustomizeAllpanel;
    public GameObject m_Garagepanel;
    public GameObject m_MainPagepanel;
    public GameObject m_Mode;

    /// <summary>
    /// Start this instance.
    /// </summary>
    void Start () 
    {
    }

    /// <summary>
    /// Update this instance.
    /// </summary>
	void Update ()
	{
    }

}
