/*
 * Opponent that covers CarMove.END_M from rest with constant acceleration, reaching the line
 * exactly at the given race time, then brakes to a stop past it.
 */
using UnityEngine;
using belviren;
public class LinearComputerCar : ComputerCar
{
	private float Pos;
	public bool isGameOver;
	private float _racingTime;
	public LinearComputerCar(GameObject carBodyParent, GameObject cam, CarShapeData carShapeData, float racetime) : base(carBodyParent, cam, carShapeData)
	{
		this.refreshRaceTime(racetime);
	}
	public override void reset()
	{
		base.reset();
		this.Pos = 0f;
		this.isGameOver = false;
		this._racingTime = 0f;
	}
	public override void refreshRaceTime(float time = 18f)
	{
		this.m_RaceTime = time;
		// From d = a·t²/2 comes a = 2·END_M/t², so top speed a·t equals 2·END_M/t; for example,
		// END_M 400 and t 18 give a ≈ 2.47 and maxV ≈ 44.4 × 3.6 ≈ 160.
		this.m_A = 2 * CarMove.END_M / this.m_RaceTime / this.m_RaceTime;
		this.maxV = this.m_A * time * 3.6f;
	}
	public override void updateCar(float time)
	{
		this._racingTime += time;
		if (this.Pos >= CarMove.END_M)
		{
			this.isGameOver = true;
			// Past the line, speed drops at eight times the race acceleration and stops at 0, and
			// the car moves by Translate instead of the formula.
			this.m_V -= this.m_A * time * 8f;
			if (this.m_V <= 0f)
			{
				this.m_V = 0f;
			}
			this.m_CarBodyParent.transform.Translate(time * this.m_V, 0f, 0f);
		}
		else
		{
			this.Pos = 0.5f * this.m_A * this._racingTime * this._racingTime;
			this.m_V = this.m_A * this._racingTime;
			Vector3 position = this.m_CarBodyParent.transform.position;
			this.m_CarBodyParent.transform.position = new Vector3(this.Pos, position.y, position.z);
		}
		this.m_CarShape.RotateTire(-this.m_V);
		// Progress is x divided by END_M and keeps growing past 1 while the car rolls out.
		Singleton<UIRacing>.Instance.onMatchCarProgress(this.m_CarBodyParent.transform.position.x / CarMove.END_M);
	}
	public override void startEngine()
	{
	}
	public override void pressGas(bool state)
	{
	}
	public override void shiftGear()
	{
	}
	public override bool isEngineStarted()
	{
		return false;
	}
}
