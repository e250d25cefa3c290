/*
 * A color asset that holds a sprite tint and the color that BuilderColor applies to a material.
 */
using UnityEngine;
using soltaLix.Asset;

namespace soltaLix.CityDriving {
	public class AssetColor : AssetMainM	{

		public Color	spriteTint;
		public Color	color;

	}

}
