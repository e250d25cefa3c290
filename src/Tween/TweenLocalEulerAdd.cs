/*
 * Adds the blended offset on every call, so rotation accumulates: at ratio 0.5 between 0 and 10,
 * each call adds 5 degrees.
 */
using UnityEngine;

namespace soltaLix.Tween {
	public class TweenLocalEulerAdd : TweenBase {

		public Vector3	min;
		public Vector3	max;


		protected override void	SetRatio(float value) {

			transform.localEulerAngles	+=	Vector3.LerpUnclamped(min, max, value);

		}

	}

}
