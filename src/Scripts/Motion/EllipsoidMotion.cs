/*
 * Orbit camera built on a parent transform that acts as the pivot, turning about its local Y for
 * yaw and X for pitch. The camera's local z is set on an ellipse with semi-axes rA and rB
 * according to the yaw, so the orbit distance changes with the angle. While rotation is allowed,
 * tick keeps spinning the pivot at inertiaV degrees per second in the direction of the last
 * horizontal input. Otherwise it eases the camera's field of view and the pivot's local position
 * and rotation toward the targets, and IsReachTargetRotation reports when that has settled.
 */
using System;
using UnityEngine;
namespace belviren
{
	[Serializable]
	public class EllipsoidMotion : CameraMotion
	{
		private float radius;
		private float vX;
		private float vY;
		private float yMin;
		private float yMax;
		private float rA;
		private float rB;
		private bool inertia;
		private float inertiaV;
		private bool inertiaP;
		private bool isCanRotation;
		[SerializeField]
		private float targetFov = 60f;
		[SerializeField]
		private float fovMoveSpeed = 2f;
		[SerializeField]
		private float moveSpeed = 2f;
		private Vector3 targetLocalPos = new Vector3(0f, 0f, 0f);
		[SerializeField]
		private float rotationSpeed = 2f;
		private Vector3 targetEuler = new Vector3(0f, 210f, 0f);
		public Vector3 TargetEuler
		{
			set
			{
				this.targetEuler = value;
			}
		}
		public bool IsCanRotation
		{
			get
			{
				return this.isCanRotation;
			}
			set
			{
				this.isCanRotation = value;
			}
		}
		public EllipsoidMotion(Transform parent, Transform camera) : base(parent, camera)
		{
			this.vX = 1f;
			this.vY = 0.1f;
			this.yMin = 5f;
			this.yMax = 30f;
			this.rA = 7f;
			this.rB = 6f;
			this.inertiaV = 5f;
			this.radius = 5f;
			this.inertia = false;
			this.inertiaP = true;
			// Keeps the camera's starting x and y, because changeCameraPosition replaces only z.
			this.m_Position = camera.transform.localPosition;
		}
		public bool IsReachTargetRotation()
		{
			// Settled means within 0.05 of the target field of view and local position, and within
			// 0.5 degrees of the target rotation.
			return Mathf.Abs(this.m_CameraTran.GetComponent<Camera>().fieldOfView - this.targetFov) <= 0.05f && Vector3.Distance(this.m_ParentTran.localPosition, this.targetLocalPos) <= 0.05f && Quaternion.Angle(this.m_ParentTran.rotation, Quaternion.Euler(this.targetEuler)) <= 0.5f;
		}
		public override void tick(float deltaTime)
		{
			if (this.isCanRotation)
			{
				if (this.inertiaP)
				{
					this.rotate(this.inertiaV * deltaTime, 0f);
				}
				else
				{
					this.rotate(-this.inertiaV * deltaTime, 0f);
				}
			}
			if (!this.isCanRotation)
			{
				this.m_CameraTran.GetComponent<Camera>().fieldOfView = Mathf.Lerp(this.m_CameraTran.GetComponent<Camera>().fieldOfView, this.targetFov, deltaTime * this.fovMoveSpeed);
				this.m_ParentTran.localPosition = Vector3.Lerp(this.m_ParentTran.localPosition, this.targetLocalPos, deltaTime * this.moveSpeed);
				this.m_ParentTran.localRotation = Quaternion.Slerp(this.m_ParentTran.localRotation, Quaternion.Euler(this.targetEuler), deltaTime * this.rotationSpeed);
			}
		}
		public override Quaternion rotate(float x, float y)
		{
			this.m_Rotation = this.m_ParentTran.localEulerAngles;
			if (x != 0f)
			{
				// Records the sign of the last horizontal input so that the automatic spin in tick
				// continues in the same direction.
				this.inertiaP = (x > 0f);
				this.m_Rotation.y = this.m_Rotation.y + x * this.vX;
			}
			if (y != 0f)
			{
				this.m_Rotation.x = this.m_Rotation.x + y * this.vY;
				// Pitch is clamped to 5..30 degrees, but only when a vertical input is given.
				this.m_Rotation.x = ((this.m_Rotation.x >= this.yMin) ? this.m_Rotation.x : this.yMin);
				this.m_Rotation.x = ((this.m_Rotation.x <= this.yMax) ? this.m_Rotation.x : this.yMax);
			}
			Quaternion quaternion = Quaternion.Euler(this.m_Rotation);
			this.m_ParentTran.localRotation = quaternion;
			if (x != 0f)
			{
				this.changeCameraPosition(this.m_Rotation.y);
			}
			return quaternion;
		}
		private void changeCameraPosition(float y)
		{
			float radians = y / 180f * Mathf.PI;
			// Polar radius of an ellipse, r = ab/√(b²sin²θ + a²cos²θ); with a 7 and b 6, the
			// camera sits at z −6 at yaw 0 and at z −7 at yaw 90.
			float z = -Mathf.Pow(this.rA * this.rA * this.rB * this.rB / (Mathf.Pow(Mathf.Sin(radians), 2f) * this.rB * this.rB + Mathf.Pow(Mathf.Cos(radians), 2f) * this.rA * this.rA), 0.5f);
			this.m_Position.z = z;
			this.m_CameraTran.localPosition = new Vector3(this.m_Position.x, this.m_Position.y, this.m_Position.z);
		}
	}
}
