/*
 * Holds the chosen mission in static fields that are set before the scene loads, and starts the
 * HUD on Start. Each physics step it adds to the distance and top speed using the player car's
 * controller.
 */
using UnityEngine;
using UnityEngine.Events;

namespace soltaLix.CityDriving {
public class MnMission : Singleton<MnMission> {

    //Setup
    public static int mode;
    public static int indexCurrent;
    public static AssetMission asset;
    public Transform pointSpawn;

    //Cache
    [HideInInspector]
    public float time;
    [HideInInspector]
    public int penalty;
    public float speedMax, distance;

    //+++++++++++++++++++++++++++++++++++++++++++++++++

    protected void Awake () {
        base.Awake();
    }

    void Start () {
        Setup();
    }

    void FixedUpdate () {
        Distance();
        MaxSpeed();
    }

    void OnDestroy () {

    }

    void Setup () {
        Debug.Log("MnMission Setup");
        // In mode 0, time is left unset and the asset is not read.
        if (mode != 0) time = asset.time;
        Singleton<MnControlUI>.ins.Setup();
    }

    //Utils ==================

    void MaxSpeed () {
        if (Singleton<MnAvatar>.ins.controller.speed > speedMax)
            speedMax = Singleton<MnAvatar>.ins.controller.speed;
    }

    void Distance () {
        // Distance grows by speed × 0.01 per second; for example, a speed of 100 held for 1 s adds
        // 1.
        distance += MnTime.deltaTime * Singleton<MnAvatar>.ins.controller.speed * 0.01f ;
    }
}
}
