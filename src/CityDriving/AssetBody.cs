/*
 * On Awake, hands this body asset to the garage's powers panel, but only when an MnGarage instance
 * exists.
 */
using UnityEngine;
using soltaLix.Asset;

namespace soltaLix.CityDriving {

	public class AssetBody : AssetMainM {

		void Awake() {

			SetGarage();

		}

		void SetGarage() {

			if (!Singleton<MnGarage>.ins) {
				return;
			}

			Singleton<MnGarage>.ins.powersPanel.Set(this);

		}

	}

}
