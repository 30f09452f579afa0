/*
 * Builds one car model through CreateCarManager and parents it under the given object as a child
 * named "car". It then caches the model's body, tail, license plates and four tires so the Change
 * methods can restyle it from a CarShapeData. Racing cars get race materials and garage cars get
 * the general ones. Only a racing player car also caches the smog, nitrogen and light-line effects
 * and the To_Blue camera, and the effect methods rely on that. RebuildGarageCar swaps in a new
 * model and repeats the same caching and styling.
 */
using System;
using UnityEngine;
using belviren;
public class CarShapeBase
{
	private GameObject _car;
	private GameObject _parentobj;
	private GameObject _body;
	private GameObject _tail;
	private GameObject _licenseFront;
	private GameObject _licenseBack;
	private GameObject _l1;
	private GameObject _l2;
	private GameObject _r1;
	private GameObject _r2;
	private To_Blue _blueCamera;
	private GameObject _effects_smog;
	private GameObject _nitrogen_effectsL;
	private GameObject _nitrogen_effectsR;
	private GameObject _effectLineBL;
	private GameObject _effectLineBR;
	public CarShapeBase(GameObject parentObj, CarShapeData shapeData, GameObject cameraObj, bool isRacing, bool isPlayerCar)
	{
		this._parentobj = parentObj;
		GameObject car = null;
		if (isRacing)
		{
			// Only a player racing car fills the effect fields below; for every other car they
			// stay null.
			car = Singleton<CreateCarManager>.Instance.CreateRacingCar(shapeData, cameraObj.gameObject, isPlayerCar);
			if (isPlayerCar)
			{
				this._blueCamera = cameraObj.GetComponent<To_Blue>();
				this._effects_smog = this._parentobj.transform.Find("Effects_smog").gameObject;
				// All effects start switched off; ShowTireEffect and ShowNitrogenEffect turn them
				// on later.
				this._effects_smog.active = false;
				this._effectLineBL = car.transform.Find("Light_BL/Effects_Light_lines").gameObject;
				this._effectLineBR = car.transform.Find("Light_BR/Effects_Light_lines").gameObject;
				this._nitrogen_effectsL = car.transform.Find("Nitrogen_L").gameObject;
				this._nitrogen_effectsR = car.transform.Find("Nitrogen_R").gameObject;
				this._nitrogen_effectsL.SetActiveRecursively(false);
				this._nitrogen_effectsR.SetActiveRecursively(false);
				this._effectLineBL.SetActiveRecursively(false);
				this._effectLineBR.SetActiveRecursively(false);
			}
		}
		else
		{
			car = Singleton<CreateCarManager>.Instance.CreateGarageCar(shapeData, cameraObj.gameObject);
		}
		this._car = car;
		car.transform.parent = parentObj.transform;
		car.transform.localPosition = Vector3.zero;
		car.name = "car";
		// Must run before ChangeRace or ChangeAll, which use the body, tail, license and tire
		// references it fills.
		this.InitBodyInfo(car);
		if (isRacing)
		{
			this.ChangeRace(shapeData);
		}
		else
		{
			this.ChangeAll(shapeData);
		}
		if (isRacing)
		{
			// Hides the left front tire on every racing car, including when ChangeHub has just
			// reactivated it.
			this._l1.SetActiveRecursively(false);
		}
	}
	private void InitBodyInfo(GameObject carObj)
	{
		this._body = carObj.transform.Find("Body").gameObject;
		this._tail = carObj.transform.Find("Tail").gameObject;
		this._licenseBack = carObj.transform.Find("License_B").gameObject;
		this._licenseFront = carObj.transform.Find("License_F").gameObject;
		this._l1 = carObj.transform.Find("Tire_LF").gameObject;
		this._l2 = carObj.transform.Find("Tire_LB").gameObject;
		this._r1 = carObj.transform.Find("Tire_RF").gameObject;
		this._r2 = carObj.transform.Find("Tire_RB").gameObject;
	}
	public void ShowTireEffect(bool enable)
	{
		// On other devices nothing happens; past this check _effects_smog must be set, which only
		// a player racing car does.
		if (SingletonObject<GameManager>.Instance.androidSysLevel != AndroidSysLevel.High)
		{
			return;
		}
		if (this._effects_smog.active != enable)
		{
			this._effects_smog.active = enable;
		}
	}
	public void ChangeCarBodyPos(Vector3 pos)
	{
		this._car.transform.position = pos;
	}
	public void RotateTire(float angle)
	{
		int num = -7;
		angle = -20f * Mathf.Abs(angle / 50f);
		if (angle < -20f)
		{
			angle = -20f;
		}
		if (angle > (float)num)
		{
			angle = (float)num;
		}
		// The spin applied is GameManager.rotateSpeed, and the right front and rear hubs turn by
		// it about world Z on each call, so the spin rate follows how often this is called.
		angle = SingletonObject<GameManager>.Instance.rotateSpeed;
		this._r1.transform.GetChild(0).Find("Hub").Rotate(0f, 0f, angle, Space.World);
		this._r2.transform.GetChild(0).Find("Hub").Rotate(0f, 0f, angle, Space.World);
	}
	public void ShowNitrogenEffect(bool enable)
	{
		if (SingletonObject<GameManager>.Instance.androidSysLevel != AndroidSysLevel.High)
		{
			return;
		}
		// Nitrogen on sets the To_Blue camera's grayScaleAmount to 0.25 and off returns it to 0;
		// the light lines follow enable directly, and the nitrogen particles are switched on only
		// when not already active.
		float grayScaleAmount = (!enable) ? 0f : 0.25f;
		this._effectLineBL.SetActiveRecursively(enable);
		this._effectLineBR.SetActiveRecursively(enable);
		if (!this._nitrogen_effectsL.active && enable)
		{
			this._nitrogen_effectsL.SetActiveRecursively(true);
		}
		else if (!enable)
		{
			this._nitrogen_effectsL.SetActiveRecursively(false);
		}
		if (!this._nitrogen_effectsR.active && enable)
		{
			this._nitrogen_effectsR.SetActiveRecursively(true);
		}
		else if (!enable)
		{
			this._nitrogen_effectsR.SetActiveRecursively(false);
		}
		if (this._blueCamera != null)
		{
			this._blueCamera.grayScaleAmount = grayScaleAmount;
		}
		if (enable)
		{
			SingletonObject<AudioManager>.Instance.Play_no2_2_Sound();
		}
		else
		{
			SingletonObject<AudioManager>.Instance.Stop_no2_2_Sound();
		}
	}
	public void RebuildGarageCar(CarShapeData shapeData)
	{
		// Destroys the current "car" child at once so the new model can take the same name and
		// place under the parent.
		UnityEngine.Object.DestroyImmediate(this._parentobj.transform.Find("car").gameObject);
		GameObject cameraObj = this._parentobj.transform.Find("CameraGO/camera").gameObject;
		GameObject car = Singleton<CreateCarManager>.Instance.CreateGarageCar(shapeData, cameraObj);
		car.transform.parent = this._parentobj.transform;
		car.transform.localPosition = Vector3.zero;
		car.name = "car";
		this._car = car;
		this.InitBodyInfo(car);
		this.ChangeAll(shapeData);
	}
	private void ChangeRace(CarShapeData carShapeData)
	{
		this.ChangeRaceColorMain(carShapeData.m_Color_main);
		// Vehicle_19 keeps its hubs and tail as built; only its color and license are applied.
		if (carShapeData.m_Vehicle_ID != "Vehicle_19")
		{
			this.ChangeHub(carShapeData.m_Hub);
			if (carShapeData.m_IsHaveTail == 1)
			{
				// ChangeTail runs after the color change because it copies the body's material
				// onto the chosen tail.
				this.ChangeTail(carShapeData.m_Tail);
			}
		}
		this.ChangeLicense(carShapeData.m_License, carShapeData.m_License_text);
	}
	public void ChangeAll(CarShapeData carShapeData)
	{
		this.ChangeColorMain(carShapeData.m_Color_main);
		if (carShapeData.m_Vehicle_ID != "Vehicle_19")
		{
			this.ChangeHub(carShapeData.m_Hub);
			if (carShapeData.m_IsHaveTail == 1)
			{
				this.ChangeTail(carShapeData.m_Tail);
			}
		}
		this.ChangeLicense(carShapeData.m_License, carShapeData.m_License_text);
	}
	public void ChangeHub(string indexName)
	{
		// Hides every tire with all its variants, reactivates only the tire roots, then shows the
		// child named indexName recursively, so that one hub variant is visible on each wheel.
		this._l1.SetActiveRecursively(false);
		this._l2.SetActiveRecursively(false);
		this._r1.SetActiveRecursively(false);
		this._r2.SetActiveRecursively(false);
		this._l1.active = true;
		this._l2.active = true;
		this._r1.active = true;
		this._r2.active = true;
		this._l1.transform.Find(indexName).gameObject.SetActiveRecursively(true);
		this._l2.transform.Find(indexName).gameObject.SetActiveRecursively(true);
		this._r1.transform.Find(indexName).gameObject.SetActiveRecursively(true);
		this._r2.transform.Find(indexName).gameObject.SetActiveRecursively(true);
	}
	private void ChangeRaceColorMain(string colorName)
	{
		if (SingletonObject<GameManager>.Instance.androidSysLevel == AndroidSysLevel.High)
		{
			// On high-end devices the body and tail get a race material picked by color name, and
			// the body's material is added to CarCube's targets when an enabled CarCube exists; on
			// other devices only the renderer material's color changes.
			this._body.renderer.material = GameDefine.RaceCar_Material[colorName];
			if (SingletonObject<CarCube>.Instance != null && SingletonObject<CarCube>.Instance.enabled)
			{
				SingletonObject<CarCube>.Instance.targetGos.Add(this._body.renderer.material);
			}
		}
		else
		{
			this._body.renderer.material.color = GameDefine.ALL_COLOR[colorName];
		}
		for (int i = 0; i < this._tail.transform.childCount; i++)
		{
			if (SingletonObject<GameManager>.Instance.androidSysLevel == AndroidSysLevel.High)
			{
				this._tail.transform.GetChild(i).renderer.material = GameDefine.RaceCar_Material[colorName];
			}
			else
			{
				this._tail.transform.GetChild(i).renderer.material.color = GameDefine.ALL_COLOR[colorName];
			}
		}
	}
	public void ChangeColorMain(string colorName)
	{
		if (SingletonObject<GameManager>.Instance.androidSysLevel == AndroidSysLevel.High)
		{
			// Garage styling uses ALL_Material instead of RaceCar_Material and registers nothing
			// with CarCube.
			this._body.renderer.material = GameDefine.ALL_Material[colorName];
		}
		else
		{
			this._body.renderer.material.color = GameDefine.ALL_COLOR[colorName];
		}
		for (int i = 0; i < this._tail.transform.childCount; i++)
		{
			if (SingletonObject<GameManager>.Instance.androidSysLevel == AndroidSysLevel.High)
			{
				this._tail.transform.GetChild(i).renderer.material = GameDefine.ALL_Material[colorName];
			}
			else
			{
				this._tail.transform.GetChild(i).renderer.material.color = GameDefine.ALL_COLOR[colorName];
			}
		}
	}
	public void ChangeLicense(string indexName, string text)
	{
		// Both plates use the texture stored under indexName in licenseDic and show the same text;
		// an unknown key makes the dictionary indexer throw.
		this._licenseBack.renderer.material.mainTexture = SingletonObject<CarLicenseManager>.Instance.licenseDic[indexName];
		this._licenseFront.renderer.material.mainTexture = SingletonObject<CarLicenseManager>.Instance.licenseDic[indexName];
		this._licenseBack.transform.Find("License_Text").GetComponent<TextMesh>().text = text;
		this._licenseFront.transform.Find("License_Text").GetComponent<TextMesh>().text = text;
	}
	public void ChangeLicenceText(string text)
	{
		this._licenseBack.transform.Find("License_Text").GetComponent<TextMesh>().text = text;
		this._licenseFront.transform.Find("License_Text").GetComponent<TextMesh>().text = text;
	}
	public void ChangeTail(string indexName)
	{
		// Tail_01 hides the whole tail; any other name shows only that child and gives it the
		// body's material.
		if (indexName == "Tail_01")
		{
			this._tail.SetActiveRecursively(false);
		}
		else
		{
			this._tail.SetActiveRecursively(false);
			this._tail.active = true;
			this._tail.transform.Find(indexName).gameObject.SetActiveRecursively(true);
			this._tail.transform.Find(indexName).renderer.material = this._body.renderer.material;
		}
	}
}
