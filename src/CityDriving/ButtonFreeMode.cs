/*
 * Clears the current mission (mode 0, index -1, no asset) and loads level 3.
 */
using UnityEngine;

namespace soltaLix.CityDriving {
	public class ButtonFreeMode : MonoBehaviour {

		public void ButtonSelect() {

			MnMission.mode			=	0;
		
			MnMission.indexCurrent	=	-1;
			MnMission.asset			=	null;
		
			Singleton<MnLoader>.ins.LoadLevel(3);

		}

	}

}
