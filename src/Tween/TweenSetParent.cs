/*
 * Once the ratio reaches threshold, reparents this transform under to and calls ExtTransform.Reset
 * on it. Lower ratios do nothing.
 */
using UnityEngine;

namespace soltaLix.Tween {
	public class TweenSetParent : TweenBase {
		
	
		public Transform	to;
		public float		threshold	=	1;



		protected override void SetRatio(float value) {
		
			if (value < threshold) {
				return;
			}
		
			transform.SetParent(to);
			ExtTransform.Reset(transform);
		
		}

	}

}
