/*
 * Toggles the shared pause flag in MnTime each time a pointer clicks the object this component
 * sits on.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace soltaLix.CityDriving.Button {
[AddComponentMenu ("soltaLix/xProject/ButtonPause")]
public class ButtonPause : MonoBehaviour, IPointerClickHandler {

    //+++++++++++++++++++++++++++++++++++++++++++++++++

    public void OnPointerClick(PointerEventData eventData) {
        MnTime.isPaused = !MnTime.isPaused;
    }
}
}
