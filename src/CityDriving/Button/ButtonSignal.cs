/*
 * Turn-signal buttons that share one static selection. Each instance holds its own value, and a
 * click toggles the shared value between that value and zero, sets the car controller's indicator
 * and refreshes every instance. Only the instance whose value is selected stays enabled, so only
 * it blinks its indicator object in FixedUpdate.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using soltaLix.xEvent;

namespace soltaLix.CityDriving.Button {
[AddComponentMenu ("soltaLix/xProject/ButtonSignal")]
public class ButtonSignal : MonoBehaviour {

    //Setup
    public int valueButton;
    static int valueCurrent;

    //Delegate
    static System.Action onRefresh = ()=>{};

    //UI
    public GameObject refObject;

    //Event
    public EventInt onChange;

    //+++++++++++++++++++++++++++++++++++++++++++++++++

    void Awake () {
        valueCurrent = 0;
        onRefresh += OnRefresh;
        OnRefresh();
    }

    void OnDestroy () {
        onRefresh -= OnRefresh;
    }

    void FixedUpdate () {
        refObject.SetActive(Singleton<MnAvatar>.ins.controller.indicatorTimer < 0.5f);
    }

    public void OnClick () {
        Work();
    }

    void Work () {

        // Clicking the selected button again turns it off; for example, a button with value -1
        // clicked while -1 is selected gives 0.
        if (valueCurrent != valueButton)
            valueCurrent = valueButton;
        else
            valueCurrent = 0;

        // Any value other than -1 or 1 switches the indicators off.
        switch (valueCurrent) {
            case -1 : Singleton<MnAvatar>.ins.controller.indicatorsOn = RCC_CarControllerV3.IndicatorsOn.Left; break;
            case 1 : Singleton<MnAvatar>.ins.controller.indicatorsOn = RCC_CarControllerV3.IndicatorsOn.Right; break;
            default : Singleton<MnAvatar>.ins.controller.indicatorsOn = RCC_CarControllerV3.IndicatorsOn.Off; break;
        }

        onRefresh();
    }

    void OnRefresh () {
        onChange.Invoke(valueCurrent);

        refObject.SetActive(false);
        // Disabling the component stops FixedUpdate, so buttons that are not selected keep their
        // object hidden.
        enabled = valueCurrent == valueButton;
    }
}
}
