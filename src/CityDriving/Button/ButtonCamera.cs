/*
 * Clicking this UI element calls Next() on the MnCamera singleton.
 */
using UnityEngine.EventSystems;

namespace soltaLix.CityDriving.Button {

	[UnityEngine.AddComponentMenu("soltaLix/xProject/ButtonCamera")]
	public class ButtonCamera : UnityEngine.MonoBehaviour, IPointerClickHandler {

		public void OnPointerClick(PointerEventData eventData) {
		
			Singleton<MnCamera>.ins.Next();
		
		}

	}
	
}
