/*
 * Mirrors MnQuality's current value in a Dropdown and passes picks to SetValue. It subscribes to
 * the static onRefresh in Start and unsubscribes when destroyed, so changes made elsewhere also
 * update it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace soltaLix.CityDriving {
	public class DropdownQuality : MonoBehaviour {

		Dropdown dropdown;

		void Awake() {
		
			dropdown	=	GetComponent<Dropdown>();

			dropdown.onValueChanged.AddListener(OnValueChanged);
		}

		void Start() {
		
			MnQuality.onRefresh	+=	Refresh;
		
		}

		void OnEnable() {

			Refresh();

		}
		
		void OnDestroy() {
		
			MnQuality.onRefresh	-=	Refresh;
		
		}



		void Refresh() {
		
			dropdown.value	=	Singleton<MnQuality>.ins.valueCurrent;
	
		}

		void OnValueChanged(int value) {
		
			Singleton<MnQuality>.ins.SetValue(value);
		
		}


	}

}
