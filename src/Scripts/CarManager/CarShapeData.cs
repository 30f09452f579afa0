/// <summary>
/// Holds a car's appearance strings; the array constructor reads the first five entries in order
/// and leaves the vehicle ID and tail flag unset.
/// </summary>
public class CarShapeData
{
	public string m_Vehicle_ID;
	public string m_Color_main;
	public string m_Hub;
	public string m_Tail;
	public string m_License;
	public string m_License_text;
	public int m_IsHaveTail;
	public CarShapeData()
	{
	}
	public CarShapeData(string[] carShapeInfo)
	{
		this.m_Color_main = carShapeInfo[0];
		this.m_Hub = carShapeInfo[1];
		this.m_Tail = carShapeInfo[2];
		this.m_License = carShapeInfo[3];
		this.m_License_text = carShapeInfo[4];
	}
}
