/*
 * Moves a vehicle along its own forward axis. FixedUpdate eases the current speed toward a target,
 * and LateUpdate moves by that speed and spins the wheel transforms in proportion to the distance
 * covered.
 */
using UnityEngine;

namespace soltaLix.xCommon
{
	public class AiVehicle : MonoBehaviour
	{
		float speedRatio;
		float speedTarget;
		float speedCurrent;

		[Header("Refs")]
		public float axRotationMultiplier;
		public Transform[] ax;

		Vector3 vectorSpeed;
		Vector3 vectorAx;

		[Header("Speed")]
		public float speedMax = 10;
		public float speedLerp = 4;

		void Start()
		{
			
		}

		void FixedUpdate()
		{
			LerpSpeed();
		}

		void LateUpdate()
		{
			Drive();
		}

		private void LerpSpeed()
		{
			speedCurrent = Mathf.Lerp(speedCurrent, speedTarget, MnTime.fixedDeltaTime * speedLerp);
		}

		private void Drive()
		{
			vectorSpeed.z = speedCurrent * MnTime.lateDeltaTime;
			transform.Translate(vectorSpeed);

			vectorAx.x = axRotationMultiplier * vectorSpeed.z;
			for (int i = 0; i < ax.Length; i++)
			{
				ax[i].Rotate(vectorAx); 
			}
		}

		public void AddSpeedRatio(float ratio)
		{
			// Ratios add up without a limit: two calls of 0.5 with speedMax 10 give a target of
			// 10.
			speedRatio += ratio;
			speedTarget = speedMax * speedRatio;
		}

		public void Collided()
		{
			Debug.Log("Collided");
			// The int overload returns 2 or 3, since its upper bound is excluded.
			transform.Translate(Vector3.forward * Random.Range(2,4));
		}
	}
}
