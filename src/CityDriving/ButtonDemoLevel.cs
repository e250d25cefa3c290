/*
 * Starts the demo mission only while the saved xDemo flag is unset. A click stores the flag, puts
 * MnMission in mode 1 with the first Mission asset, and loads level 4.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace soltaLix.CityDriving {

	public class ButtonDemoLevel : MonoBehaviour, IPointerClickHandler {

		public bool		demoPlayed;


		void OnEnable() {
		
			demoPlayed	=	PlayerPrefs.GetInt("xDemo", 0)	==	1;
		
		}
		
		public void OnPointerClick(PointerEventData eventData) {
		
			if (demoPlayed) {
				return;
			}
		
			PlayerPrefs.SetInt("xDemo",	1);
		
			MnMission.mode			=	1;
			
			MnMission.indexCurrent	=	0;
			MnMission.asset			=	Singleton<MnAsset>.ins.dbAsset.GetDB("Mission").GetByIndex(0) as AssetMission;
			
			Singleton<MnLoader>.ins.LoadLevel(4);

		}

	}

}
