/*
 * Holds two gauge components. Each eases a displayed value toward the avatar's engine RPM or speed
 * and feeds that value's position between valueMin and valueMax to a tween as a 0 to 1 ratio.
 */
using UnityEngine;

namespace soltaLix.CityDriving.Panel
{
	[AddComponentMenu("soltaLix/xProject/PanelRPM")]
	public class PanelRPM : MonoBehaviour
	{
		public float valueMin;
		public float valueMax;
		private float valueCurrent;

		public soltaLix.Tween.TweenBase tween;

		private void Update()
		{
			// At about 60 frames a second the factor is near 0.17, closing about a sixth of the
			// gap each frame.
			valueCurrent = Mathf.Lerp(valueCurrent, Singleton<MnAvatar>.ins.controller.engineRPM, MnTime.deltaTime *10);
			tween.SetBaseRatio( Mathf.InverseLerp(valueMin, valueMax, valueCurrent) );
		}
	}

	[AddComponentMenu("soltaLix/xProject/PanelSpeed")]
	public class PanelSpeed : MonoBehaviour
	{
		public float valueMin;
		public float valueMax;
		private float valueCurrent;

		public soltaLix.Tween.TweenBase tween;

		private void Update()
		{
			valueCurrent = Mathf.Lerp(valueCurrent, Singleton<MnAvatar>.ins.controller.speed, MnTime.deltaTime *10);
			tween.SetBaseRatio( Mathf.InverseLerp(valueMin, valueMax, valueCurrent) );
		}
	}
}
