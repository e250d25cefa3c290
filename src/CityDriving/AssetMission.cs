/*
 * Mission asset data; ButtonDemoLevel loads the entry at index 0 of the Mission database.
 */
using UnityEngine;
using soltaLix.Asset;

namespace soltaLix.CityDriving {
	public class AssetMission : AssetBaseM	{


		public int			price;
		
		public int			time;
		public int			priceTime;

		public Sprite		sprite;


		public int			mode;


	}

}
