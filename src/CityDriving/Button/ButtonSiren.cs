/*
 * A siren toggle button. The static flag outlives single instances; each click flips it, refreshes
 * every registered instance's indicator and broadcasts the new state under the "ButtonSiren"
 * message.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace soltaLix.CityDriving.Button {
[AddComponentMenu ("soltaLix/xProject/ButtonSiren")]
public class ButtonSiren : MonoBehaviour, IPointerClickHandler {

    //Setup
    public static bool isActive;

    //Delegate
    static System.Action onRefresh = ()=>{};

    //UI
    public GameObject refObject;

    //+++++++++++++++++++++++++++++++++++++++++++++++++

    void Start () {
        // Hides the button unless a mission asset is set and its mode is 1.
        gameObject.SetActive(MnMission.asset != null && MnMission.asset.mode == 1);

        onRefresh += OnRefresh;
        OnRefresh();
    }

    void OnDestroy () {
        onRefresh -= OnRefresh;
    }

    public void OnPointerClick(PointerEventData eventData) {
        Work();
    }

    void Work () {
        isActive = !isActive;
        onRefresh();
        Messenger<bool>.Broadcast("ButtonSiren", isActive);
    }

    void OnRefresh () {
        refObject.SetActive(isActive);
    }
}
}
