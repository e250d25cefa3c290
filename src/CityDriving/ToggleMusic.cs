/*
 * Flips the saved Music setting between 1 and 0. Each refresh shows the checkmark when the setting
 * is 1 and broadcasts 0 (on) or -80 (off) under refMasterMusic.
 */
using UnityEngine;
using UnityEngine.UI;

namespace soltaLix.CityDriving {

	public class ToggleMusic : MonoBehaviour {
		
		public GameObject	checkmark;



		void OnEnable() {
		
			Refresh();
		
		}
		
		public void Refresh() {
		
			checkmark.SetActive(Singleton<MnSave>.ins.settings.Music == 1);
			
			Messenger<float>.Broadcast("refMasterMusic", Singleton<MnSave>.ins.settings.Music == 1	?	0	:	-80);		
		
		}
		
		public void OnClick() {

			Singleton<MnSave>.ins.settings.Music	=	Singleton<MnSave>.ins.settings.Music == 1	?	0	:	1;
		
			Refresh();
		
		}

	}

}
