/*
 * Both public methods create a car the same way: they instantiate the Resources prefab Car/Vehicle
 * and name it after the shape data's vehicle ID.
 */
using UnityEngine;

/// <summary>
/// 创建车辆模型
/// </summary>
public class CreateCarManager
{
	public GameObject CreateGarageCar(CarShapeData data, GameObject camera)
	{
		return this.CreateCar(data);
	}

	public GameObject CreateRacingCar(CarShapeData data, GameObject camera, bool isPlayerCar)
	{
		return this.CreateCar(data);
	}

	private GameObject CreateCar(CarShapeData data)
	{
		GameObject car = (GameObject)Object.Instantiate(Resources.Load("Car/Vehicle"));
		car.name = data.m_Vehicle_ID;
		return car;
	}
}
