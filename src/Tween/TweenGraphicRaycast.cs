/*
 * Lets this UI Graphic receive raycasts only while the ratio is strictly above threshold.
 */
using UnityEngine;
using UnityEngine.UI;

namespace soltaLix.Tween {
	public class TweenGraphicRaycast : TweenBase {

		Graphic 		graphic;
		public float		threshold;

		public override void Awake() {
		
			graphic	=	GetComponent<Graphic>();
		
		}
	

		protected override void SetRatio(float value) {
	
			graphic.raycastTarget = value > threshold;
	
		}

	}

}
