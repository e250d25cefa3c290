/*
 * Drives the in-game HUD. MnMission calls Setup, which shows the demo and timer panels for mission
 * mode 1, shows the seatbelt prompt, subscribes to camera snaps, enables the Update countdown and
 * picks the control scheme from saved settings. Both the countdown and OnImpact end in
 * MnResultUI.SetFail, and the component stays disabled from Awake until Setup runs.
 */
using UnityEngine;
using UnityEngine.UI;

namespace soltaLix.CityDriving {
public class MnControlUI : Singleton<MnControlUI> {

    //Setup
    public GameObject refTimer;
    public Text textTimer;
    public GameObject refInfo;
    public Text textInfo;
    public GameObject refSensor;
    public GameObject refDemoStart;
    public GameObject[] consoleInner;
    public GameObject[] consoleOuter;
    public GameObject refCameraInner;

    //Cache
    bool isRegistered;

    //+++++++++++++++++++++++++++++++++++++++++++++++++

    protected void Awake () {
        base.Awake();
        // Keeps Update, and with it the timer, from running before Setup.
        this.enabled = false;
    }

    void OnDestroy () {
        Register(false);
    }

    void Update () {
        Timer();
    }

    //API ==================

    public void SetTextInfo (string value) {
        refInfo.SetActive(value != string.Empty);
        textInfo.text = value;
    }

    public void SetSensor (bool value) {
        refSensor.SetActive(value);
    }

    public void OnImpact () {
        // Impacts are ignored in mission mode 1 when the mission id is 0.
        if (MnMission.mode == 1)
            if (MnMission.asset.id == 0) return;

        Debug.Log("Crashed!!");
        Singleton<MnMission>.ins.penalty++;
        Singleton<MnResultUI>.ins.SetFail();
    }

    public void SetConsole (int value) {
        for (int i = 0; i < consoleInner.Length; i++) {
            consoleInner[i].SetActive(false);
            consoleOuter[i].SetActive(false);
        }

        // value must be below the lengths of both arrays. Every console is hidden first, so only
        // one pair shows.
        consoleInner[value].SetActive(true);
        consoleOuter[value].SetActive(true);
    }

    public void Setup () {
        Debug.Log("Setup MnControlUI");

        refDemoStart.SetActive(MnMission.mode == 1 && MnMission.asset.id == 0);
        refTimer.SetActive(MnMission.mode == 1 && MnMission.asset.time > 0);

        SetTextInfo(MnLocalize.Get("YouDidntFastenSeatbelt"));

        //Run
        Register(true);
        enabled = true;
        // Gyro input is enabled only for control setting 0. Unknown settings fall back to the
        // steering-wheel message.
        Singleton<soltaLix.xInput.MnInputGyro>.ins.enabled = Singleton<MnSave>.ins.settings.Control == 0;

        if (Singleton<MnSave>.ins.settings.Control == 0) {
            Messenger.Broadcast("Gyro");
        } else if (Singleton<MnSave>.ins.settings.Control == 1) {
            Messenger.Broadcast("SteeringWheel");
        } else if (Singleton<MnSave>.ins.settings.Control == 2) {
            Messenger.Broadcast("Button");
        } else if (Singleton<MnSave>.ins.settings.Control == 3) {
            Messenger.Broadcast("Hardware");
        } else {
            Messenger.Broadcast("SteeringWheel");
        }
    }

    void Timer () {
        if (MnTime.isPaused) return;
        if (MnMission.mode != 1) return;
        // A mission time of 0 means no time limit, which is also why Setup hides refTimer in that
        // case.
        if (MnMission.asset.time == 0) return;

        if (Singleton<MnMission>.ins.time > 0) {
            Singleton<MnMission>.ins.time -= MnTime.deltaTime;
        } else {
            Debug.Log("Time End!!");
            // Disabling the component stops Update, so SetFail fires only once when time runs out.
            enabled = false;
            Singleton<MnMission>.ins.time = 0;
            Singleton<MnResultUI>.ins.SetFail();
        }

        // F0 rounds to whole seconds; for example, 12.6 shows as 13.
        textTimer.text = Singleton<MnMission>.ins.time.ToString("F0");
    }

    //Utils ==================

    void OnCameraSnap (byte value) {
        // The inner camera object shows only while the camera index equals the one mapped to
        // "Inner".
        refCameraInner.SetActive(value == Singleton<MnCamera>.ins.keyCamera.dictionary["Inner"]);
    }

    void Register (bool value) {
        if (isRegistered == value) return;
        isRegistered = value;

        if (value) {//ADD
            Singleton<MnCamera>.ins.onSnap += OnCameraSnap;
            OnCameraSnap(Singleton<MnCamera>.ins.indexCurrent);
        } else {//REMOVE
            Singleton<MnCamera>.ins.onSnap -= OnCameraSnap;
        }
    }
}
}
