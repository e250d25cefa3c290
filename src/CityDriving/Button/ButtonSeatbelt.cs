/*
 * A one-shot seatbelt button. Its indicator object shows while the static flag is set, and the
 * first click clears the flag, refreshes every registered instance and empties the info text.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace soltaLix.CityDriving.Button {
[AddComponentMenu ("soltaLix/xProject/ButtonSeatbelt")]
public class ButtonSeatbelt : MonoBehaviour, IPointerClickHandler {

    //Setup
    public static bool isActive = true;

    //Delegate
    static System.Action onRefresh = ()=>{};

    //UI
    public GameObject refObject;

    //+++++++++++++++++++++++++++++++++++++++++++++++++

    void Start () {
        // Start resets the static flag, so each scene load shows the indicator again.
        isActive = true;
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
        isActive = false;
        onRefresh();
        // An empty string makes MnControlUI hide the info panel.
        Singleton<MnControlUI>.ins.SetTextInfo(string.Empty);
    }

    void OnRefresh () {
        refObject.SetActive(isActive);
    }
}
}
