/*
 * A wheel asset type that adds nothing to AssetMainM.
 */
using soltaLix.Asset;

namespace soltaLix.CityDriving {
	public class AssetWheel : AssetMainM {


	}

}
