/*
 * Singleton that finds the root scene object named myCar and either builds the garage car model
 * under it or starts its racing movement through the cached CarMove component.
 */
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
				// Looked up once and then cached; the leading slash makes the path match only a
				// top-level object.
				this.carMove = GameObject.Find("/myCar").GetComponent<CarMove>();
			}
			return this.carMove;
		}
	}
	public void InitGarageCarInfo()
	{
		Transform myCar = GameObject.Find("/myCar").transform;
		GameObject cameraObj = myCar.Find("CameraGO/camera").gameObject;
		this.garageCar = new CarShapeBase(myCar.gameObject, DataManager.Instance.dataCarInfo.carInfoNow.m_carShapeData, cameraObj, false, false);
		// When m_Vehicle_Collection is 0, the car and its shadow that were just built stay hidden.
		if (DataManager.Instance.dataPlayerInfo.m_Vehicle_Collection == 0)
		{
			myCar.Find("car").gameObject.SetActiveRecursively(false);
			myCar.Find("car_shadow").gameObject.SetActiveRecursively(false);
		}
	}
	public void ShowCarInCourse()
	{
		Transform myCar = GameObject.Find("/myCar").transform;
		myCar.Find("car").gameObject.SetActiveRecursively(false);
		myCar.Find("car_shadow").gameObject.SetActiveRecursively(false);
	}
	public void InitRacingCarInfo()
	{
		this.GetCarMove.Initialization();
	}
}
