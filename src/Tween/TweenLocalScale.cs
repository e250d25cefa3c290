/*
 * Blends local scale between from and to. Both default to one, so an unedited component leaves
 * scale unchanged.
 */
using UnityEngine;

namespace soltaLix.Tween {
	public class TweenLocalScale : TweenBase {

		public Vector3	from	=	Vector3.one;
		public Vector3	to		=	Vector3.one;


		protected override void SetRatio(float value) {

			transform.localScale	=	Vector3.LerpUnclamped(from, to, value);

		}

	}

}
