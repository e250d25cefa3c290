/*
 * Moves this transform's local position along the straight line from from to to.
 */
using UnityEngine;

namespace soltaLix.Tween {
	public class TweenLocalPosition : TweenBase {

		public Vector3	from;
		public Vector3	to;


		protected override void SetRatio(float value) {

			transform.localPosition = Vector3.LerpUnclamped(from, to, value);

		}

	}

}
