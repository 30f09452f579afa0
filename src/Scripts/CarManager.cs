using UnityEngine;
using belviren;
public class CarManager : SingletonObject<CarManager>
{
	private CarMove carMove;
	public CarShapeBase garageCar;
	public CarMove GetCarMove
	{
		get
		{
			if (this.carMove == null)
			{
				this.carMove = GameObject.Find("/myCar").GetComponent<CarMove>();
			}
			return this.carMove;
		}
	}
	public void InitGarageCarInfo()
	{
		Transform transform = GameObject.Find("/myCar").transform;
		GameObject gameObject = transform.Find("CameraGO/camera").gameObject;
		this.garageCar = new CarShapeBase(transform.gameObject, DataManager.Instance.dataCarInfo.carInfoNow.m_carShapeData, gameObject, false, false);
		if (DataManager.Instance.dataPlayerInfo.m_Vehicle_Collection == 0)
		{
			transform.Find("car").gameObject.SetActiveRecursively(false);
			transform.Find("car_shadow").gameObject.SetActiveRecursively(false);
		}
	}
	public void ShowCarInCourse()
	{
		Transform transform = GameObject.Find("/myCar").transform;
		transform.Find("car").gameObject.SetActiveRecursively(false);
		transform.Find("car_shadow").gameObject.SetActiveRecursively(false);
	}
	public void InitRacingCarInfo()
	{
		this.GetCarMove.Initialization();
	}
}
