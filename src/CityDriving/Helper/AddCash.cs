/*
 * Forwards value to MnPlayer.AddCash, using the popup flag and delay set in the inspector.
 */
using UnityEngine;

namespace soltaLix.CityDriving.Helper {
	public class AddCash : MonoBehaviour {
	
		public float	delay;
		public bool		isPopup	=	true;



		public void Add(int value) {

			Singleton<MnPlayer>.ins.AddCash(value, isPopup, delay);
		
		}

	}

}
