/*
 * Tweens this object's CanvasGroup alpha between from and to. Awake fetches the group only when
 * none is set.
 */
using UnityEngine;

namespace soltaLix.Tween {
	public class TweenCanvasAlpha : TweenBase {

		CanvasGroup		canvas;

		public float 		from;
		public float 		to;

		

		public override void Awake() {
			
			if (!canvas) {
				canvas		= GetComponent<CanvasGroup>();
			}
			
		}

		protected override void SetRatio(float value) {
		
			canvas.alpha = Mathf.LerpUnclamped(from, to, value);
		
		}

	}

}
