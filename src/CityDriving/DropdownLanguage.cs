/*
 * Lets the player pick a localization language. Awake fills the options with every language name
 * from I2's LocalizationManager, enabling shows the current language, and a pick makes that name
 * current.
 */
using UnityEngine;
using UnityEngine.UI;

namespace soltaLix.CityDriving {

	public class DropdownLanguage : MonoBehaviour {

		Dropdown dropdown;

		void Awake() {
		
			dropdown	=	GetComponent<Dropdown>();

			dropdown.onValueChanged.AddListener(OnValueChanged);

			RefreshOptions();
		}

		void OnEnable() {

			RefreshShownValue();

		}





		void RefreshOptions() {

			dropdown.options.Clear();
			dropdown.AddOptions (I2.Loc.LocalizationManager.GetAllLanguages());

		}

		void RefreshShownValue() {

						// The caption is set directly, so the current name still shows when no
						// option matches it.
						dropdown.captionText.text	= I2.Loc.LocalizationManager.CurrentLanguage;

		
			string languageCurrent	= I2.Loc.LocalizationManager.CurrentLanguage;

			for (int i = 0; i < dropdown.options.Count; i++) {

				if (languageCurrent != dropdown.options[i].text) {
					continue;
				}

				// Matching is by exact name. Assigning value fires OnValueChanged when the index
				// changes, and that only reassigns the same language.
				dropdown.value = i;
				dropdown.RefreshShownValue();
	
				break;

			}

		}

		void OnValueChanged(int value) {
			
			I2.Loc.LocalizationManager.CurrentLanguage	= dropdown.options[value].text;

		}




	}
}
