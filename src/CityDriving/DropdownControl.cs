/*
 * Binds a Dropdown to the saved Control setting. Each pick is stored as a byte, and each enable
 * reads the saved value back into the dropdown.
 */
using UnityEngine;
using UnityEngine.UI;

namespace soltaLix.CityDriving {

	public class DropdownControl : MonoBehaviour {

		Dropdown dropdown;

		void Awake() {

			dropdown = GetComponent<Dropdown>();
	
			dropdown.onValueChanged.AddListener(OnValueChanged);
		}

		void OnEnable() {
	
			Refresh();

		}

		void Refresh() {

			dropdown.value	=	Singleton<MnSave>.ins.settings.Control;

		}

		void OnValueChanged(int value) {
			
			Singleton<MnSave>.ins.settings.Control	=	(byte)value;

		}


		
	}
}
