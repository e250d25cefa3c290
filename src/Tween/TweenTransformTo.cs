/*
 * Passes this transform, the target, and the ratio to ExtTransform.LerpTo.
 */
using UnityEngine;

namespace soltaLix.Tween {
	public class TweenTransformTo	: TweenBase	{

		public Transform	to;



		protected override void SetRatio(float value) {
		
			ExtTransform.LerpTo(transform, to, value);
		
		}
	
	

	}

}
