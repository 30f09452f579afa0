/*
 * Abstract base for car motion: subclasses implement engine, gas, gear and per-frame updates on
 * shared flags that reset clears.
 */
using UnityEngine;
public abstract class CarMovementBase
{
	protected bool m_GasPressed;
	protected bool m_EngineStarted;
	protected bool m_Running;
	protected GameObject m_CarBodyParent;
	public CarMovementBase(GameObject carBodyparent)
	{
		this.m_CarBodyParent = carBodyparent;
	}
	public virtual void reset()
	{
		this.m_GasPressed = false;
		this.m_EngineStarted = false;
		this.m_Running = false;
	}
	public void startRunning()
	{
		this.m_Running = true;
	}
	public float getDistance()
	{
		// Distance is the world x of the body parent, not the distance from a start point.
		return this.m_CarBodyParent.transform.position.x;
	}
	public abstract void updateCar(float time);
	public abstract void startEngine();
	public abstract void pressGas(bool state);
	public abstract void shiftGear();
	public abstract bool isEngineStarted();
}
