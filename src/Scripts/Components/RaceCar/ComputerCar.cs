/*
 * Base for computer opponents that builds a racing, non-player CarShapeBase on the car's parent
 * object and passes body moves and tire spins on to it. It exposes the race time and speeds that
 * subclasses set in refreshRaceTime and updateCar.
 */
using UnityEngine;
using belviren;
public abstract class ComputerCar : CarMovementBase
{
	protected float m_A;
	protected float m_V;
	protected float maxV;
	protected float m_RaceTime;
	protected CarShapeBase m_CarShape;
	public abstract void refreshRaceTime(float time);
	public ComputerCar(GameObject carBodyParent, GameObject cam, CarShapeData carShapeData) : base(carBodyParent)
	{
		m_CarShape = new CarShapeBase(carBodyParent, carShapeData, cam, true, false);
	}
	public void ChangeCarBodyPos(Vector3 pos)
	{
		this.m_CarShape.ChangeCarBodyPos(pos);
	}
	public void RotateTire(float angle)
	{
		this.m_CarShape.RotateTire(angle);
	}
	public float getRaceTime()
	{
		return this.m_RaceTime;
	}
	public float getMaxSpeed()
	{
		// Subclasses store maxV in km/h (times 3.6), while m_V stays in distance per second.
		return this.maxV;
	}
	public float getCurrentSpeed()
	{
		return this.m_V;
	}
}
