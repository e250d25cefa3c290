/*
 * Blends a color property on the assigned Material itself, so every renderer sharing that material
 * changes too.
 */
using UnityEngine;

namespace soltaLix.Tween {
	public class TweenMaterialColor : TweenBase {
		
		
		public Material	material;
		public string	propertyName;
		public Color 	from;
		public Color 	to;



		protected override void SetRatio(float value) {
		
			material.SetColor(propertyName, Color.LerpUnclamped(from, to, value));
		
		}

	}

}
