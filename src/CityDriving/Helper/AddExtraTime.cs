/*
 * Adds value to the mission's time and turns the MnControlUI component back on.
 */
using UnityEngine;

namespace soltaLix.CityDriving.Helper {
	public class AddExtraTime : MonoBehaviour {



		public void Add(int value) {

			Singleton<MnMission>.ins.time	+=	value;

			Singleton<MnControlUI>.ins.enabled	=	true;


		}


	}

}
