/*
 * Flips the saved Effect setting between 1 and 0. Each refresh shows the checkmark when the
 * setting is 1 and broadcasts 0 (on) or -80 (off) under refMasterEffect.
 */
using UnityEngine;
using UnityEngine.UI;

namespace soltaLix.CityDriving {

	public class ToggleEffect : MonoBehaviour {
		
		public GameObject	checkmark;



		void OnEnable() {
		
			Refresh();
		
		}
		
		public void Refresh() {
		
			checkmark.SetActive(Singleton<MnSave>.ins.settings.Effect == 1);
			
			Messenger<float>.Broadcast("refMasterEffect",	Singleton<MnSave>.ins.settings.Effect == 1	?	0	:	-80);		
		
		}
		
		public void OnClick() {

			Singleton<MnSave>.ins.settings.Effect	=	Singleton<MnSave>.ins.settings.Effect == 1	?	0	:	1;
		
			Refresh();
		
		}

	}

}
