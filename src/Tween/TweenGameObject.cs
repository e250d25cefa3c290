/*
 * Activates this GameObject when the ratio is above threshold and deactivates it at or below
 * threshold.
 */
using UnityEngine;

namespace soltaLix.Tween {
	public class TweenGameObject : TweenBase {

		public float		threshold;
	
	
		protected override void SetRatio(float value) {
			if (value > threshold) {
				gameObject.SetActive(true);
			} else {
				gameObject.SetActive(false);
			}
		}

	}

}
