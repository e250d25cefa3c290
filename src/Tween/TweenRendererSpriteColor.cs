/*
 * Blends this SpriteRenderer's color between from and to, alpha included. The renderer is fetched
 * in Awake.
 */
using UnityEngine;

namespace soltaLix.Tween {
	public class TweenRendererSpriteColor : TweenBase {
		
		SpriteRenderer	spriteRenderer;
		public Color 		from;
		public Color 		to;



		public override void Awake() {

			spriteRenderer	=	GetComponent<SpriteRenderer>();

		}


		protected override void SetRatio(float value) {

			spriteRenderer.color = Color.LerpUnclamped(from, to, value);

		}

	}

}
