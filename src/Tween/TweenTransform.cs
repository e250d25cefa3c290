/*
 * Passes this transform, the from and to transforms, and the ratio to ExtTransform.Lerp.
 */
using UnityEngine;

namespace soltaLix.Tween {
	public class TweenTransform	: TweenBase {

		public Transform	from	=	null;
		public Transform	to		=	null;



		protected override void SetRatio(float value) {
		
			ExtTransform.Lerp(transform, from, to, value);
		
		}
	
	

	}

}
