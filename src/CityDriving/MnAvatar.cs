/*
 * On each physics step, smooths the player's steering, throttle and handbrake input toward the
 * MnInput values and feeds them into the car controller that SetAvatar assigned. The gear value
 * decides whether vertical input drives the gas or the brake.
 */
using UnityEngine;

namespace soltaLix.CityDriving {
public class MnAvatar : Singleton<MnAvatar> {

    //Avatar
    [System.NonSerialized]
    public bool isActive;
    [System.NonSerialized]
    public float horizontal, vertical, jump, gear;
    [System.NonSerialized]
    public RefBody refBody;
    [System.NonSerialized]
    public RCC_CarControllerV3 controller;
    public float lerpInput = 10;
    float lerpRatio;

    //+++++++++++++++++++++++++++++++++++++++++++++++++

    void OnEnable () {

    }

    void Start () {

    }

    void OnDestroy () {
        Register(false);
    }

    void FixedUpdate () {
        Input();
    }

    void Input () {
        // With lerpInput 10 and a 0.02 s step, the ratio is 0.2, so each step closes a fifth of
        // the gap to the target input.
        lerpRatio = lerpInput * MnTime.fixedDeltaTime;

        horizontal = Mathf.Lerp(horizontal, MnInput.KeyGetValue("Horizontal"), lerpRatio);
        vertical = Mathf.Lerp(vertical, MnInput.KeyGetValue("Vertical"), lerpRatio);
        jump = Mathf.Lerp(jump, MnInput.KeyGetValue("Jump"), lerpRatio);
        // Gear is read directly, with no smoothing.
        gear = MnInput.KeyGetValue("Gear");

        //set rcc
        controller.steerInput = horizontal;
        controller.handbrakeInput = jump;

        // In neutral (gear 0), both pedals are zeroed whatever the vertical input is.
        if (gear > 0) {
            controller.gasInput = vertical;
            controller.brakeInput = 0;
        } else if (gear < 0) {
            controller.gasInput = 0;
            controller.brakeInput = vertical;
        } else {
            controller.gasInput = 0;
            controller.brakeInput = 0;
        }
    }

    //API ==================

    public void SetAvatar (GameObject value) {
        Debug.Log("SetAvatar");
        refBody = value.GetComponentInChildren<RefBody>(true);
        refBody.isMine = true;
        controller = value.GetComponentInChildren<RCC_CarControllerV3>(true);
        controller.onImpact += OnImpact;
        Singleton<MnControlUI>.ins.SetConsole(refBody.idConsole);

        // Enabling the component here starts forwarding input to the controller that was just
        // assigned.
        enabled = true;
        Singleton<MnMission>.ins.enabled = true;
    }

    void OnImpact () {
        Messenger.Broadcast("OnImpact");
        Singleton<MnControlUI>.ins.OnImpact();
    }

    void Register (bool value) {
    }
}
}
