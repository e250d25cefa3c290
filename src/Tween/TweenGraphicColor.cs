/*
 * Blends this object's UI Graphic color between from and to, alpha included. The Graphic is
 * fetched in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

namespace soltaLix.Tween {
	public class TweenGraphicColor : TweenBase {

		Graphic 	graphic;
	
		public Color	from;
		public Color 	to;
		
	

		public override void Awake() {
		
			graphic	=	GetComponent<Graphic>();
		
		}
	

		protected override void SetRatio(float value) {
	
			graphic.color = Color.LerpUnclamped(from, to, value);
	
		}

	}

}
