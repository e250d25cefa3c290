/*
 * Sets local Euler angles by a plain per-axis lerp, so a turn from 350 to 10 passes through 180.
 */
using UnityEngine;

namespace soltaLix.Tween {
	public class TweenLocalEuler : TweenBase {

		public Vector3	from;
		public Vector3	to;


		protected override void	SetRatio(float value) {

			transform.localEulerAngles = Vector3.LerpUnclamped(from, to, value);

		}

	}

}
