/*
 * Opponent whose run is split into five constant-speed legs, each taking a fixed share of the race
 * time and of CarMove.END_M, so the car reaches the line exactly at the race time and then keeps
 * rolling at its last speed. Position is recomputed from total elapsed time on each update, and
 * progress is reported to UIRacing as x divided by END_M.
 */
using UnityEngine;
using belviren;
public class ShiftComputerCar : ComputerCar
{
	private float Pos;
	public bool isGameOver;
	private float m_A2;
	private float t1;
	private float v1;
	private float v2;
	private float v3;
	private float v4;
	private float v5;
	private float _racingTime;
	/// <summary>
	/// The time shares (0.3+0.12+0.22+0.19+0.17) and the distance shares (0.14+0.09+0.25+0.26+0.26)
	/// each add up to 1; if one is changed without rebalancing, the finish no longer falls on END_M
	/// at the race time.
	/// </summary>
	private float t1Percent = 0.3f;
	private float t2Percent = 0.12f;
	private float t3Percent = 0.22f;
	private float t4Percent = 0.19f;
	private float t5Percent = 0.17f;
	private float dis1Percent = 0.14f;
	private float dis2Percent = 0.09f;
	private float dis3Percent = 0.25f;
	private float dis4Percent = 0.26f;
	private float dis5Percent = 0.26f;
	public ShiftComputerCar(GameObject carBodyParent, GameObject cam, CarShapeData carShapeData, float racetime) : base(carBodyParent, cam, carShapeData)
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
		// Each leg's speed is its distance divided by its duration; with END_M 400 and time 18, v1
		// = 56/5.4 ≈ 10.4 and v5 = 104/3.06 ≈ 34.0, so maxV ≈ 122 km/h.
		this.v1 = CarMove.END_M * this.dis1Percent / (this.m_RaceTime * this.t1Percent);
		this.v2 = CarMove.END_M * this.dis2Percent / (this.m_RaceTime * this.t2Percent);
		this.v3 = CarMove.END_M * this.dis3Percent / (this.m_RaceTime * this.t3Percent);
		this.v4 = CarMove.END_M * this.dis4Percent / (this.m_RaceTime * this.t4Percent);
		this.v5 = CarMove.END_M * this.dis5Percent / (this.m_RaceTime * this.t5Percent);
		this.maxV = this.v5 * 3.6f;
		// m_V stays at the last leg's speed until updateCar picks the current leg.
		this.m_V = this.v5;
	}
	public override void updateCar(float time)
	{
		this._racingTime += time;
		if (this.Pos >= CarMove.END_M)
		{
			this.isGameOver = true;
			// Past the line the car keeps moving at its last speed without braking.
			this.m_CarBodyParent.transform.Translate(time * this.m_V, 0f, 0f);
		}
		else
		{
			// The first leg whose end time has not yet passed is used; position is that leg's
			// speed times the time spent in the leg, plus the distance shares of all earlier legs.
			if (this._racingTime <= this.t1Percent * this.m_RaceTime)
			{
				this.m_V = this.v1;
				this.Pos = this.v1 * this._racingTime;
			}
			else if (this._racingTime <= (this.t1Percent + this.t2Percent) * this.m_RaceTime)
			{
				this.m_V = this.v2;
				this.Pos = this.v2 * (this._racingTime - this.t1Percent * this.m_RaceTime) + this.dis1Percent * CarMove.END_M;
			}
			else if (this._racingTime <= (this.t1Percent + this.t2Percent + this.t3Percent) * this.m_RaceTime)
			{
				this.m_V = this.v3;
				this.Pos = this.v3 * (this._racingTime - (this.t1Percent + this.t2Percent) * this.m_RaceTime) + (this.dis1Percent + this.dis2Percent) * CarMove.END_M;
			}
			else if (this._racingTime <= (this.t1Percent + this.t2Percent + this.t3Percent + this.t4Percent) * this.m_RaceTime)
			{
				this.m_V = this.v4;
				this.Pos = this.v4 * (this._racingTime - (this.t1Percent + this.t2Percent + this.t3Percent) * this.m_RaceTime) + (this.dis1Percent + this.dis2Percent + this.dis3Percent) * CarMove.END_M;
			}
			else if (this._racingTime <= (this.t1Percent + this.t2Percent + this.t3Percent + this.t4Percent + this.t5Percent) * this.m_RaceTime)
			{
				this.m_V = this.v5;
				this.Pos = this.v5 * (this._racingTime - (this.t1Percent + this.t2Percent + this.t3Percent + this.t4Percent) * this.m_RaceTime) + (this.dis1Percent + this.dis2Percent + this.dis3Percent + this.dis4Percent) * CarMove.END_M;
			}
			else
			{
				// Past the total time the position snaps to END_M, and the next update takes the
				// finished branch with m_V still at v5.
				this.Pos = CarMove.END_M;
			}
			Vector3 position = this.m_CarBodyParent.transform.position;
			this.m_CarBodyParent.transform.position = new Vector3(this.Pos, position.y, position.z);
		}
		this.m_CarShape.RotateTire(-this.m_V);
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
