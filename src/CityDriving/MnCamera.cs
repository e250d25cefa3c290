/*
 * Manages camera viewpoints. Setup detaches the unparent transforms and restores the saved camera
 * index. Each Change wraps the index into the point range, saves it, re-parents the camera pivot
 * onto that point, notifies onSnap listeners and shows only the matching reference object.
 */
using System;
using UnityEngine;
using soltaLix.xDictionary;

namespace soltaLix.CityDriving {
public class MnCamera : Singleton<MnCamera> {

    //Setup
    public Transform pivotCamera;
    public Transform[] point;
    public Transform[] unparent;
    public GameObject[] refPoint;
    public StringByte keyCamera;
    [HideInInspector]
    public byte indexCurrent;

    //Delegate
    public Action<byte> onSnap = (byte a)=>{};

    //+++++++++++++++++++++++++++++++++++++++++++++++++

    void Start () {
        keyCamera.Setup();
    }

    //API ==================

    public void Setup () {
        Debug.Log("MnCamera Setup");

        for (int i = 0; i < unparent.Length; i++) {
            unparent[i].SetParent(null);
        }

        indexCurrent = Singleton<MnSave>.ins.settings.Camera;
        Change(indexCurrent);
    }

    void Snap () {
        pivotCamera.SetParent(point[indexCurrent]);
        ExtTransform.Reset(pivotCamera, true);

        onSnap(indexCurrent);
    }

    void SetupRefPoint () {
        for (int i = 0; i < refPoint.Length; i++) {
            if (refPoint[i] != null) refPoint[i].SetActive(false);
        }

        // refPoint may be shorter than point, and an index past its end leaves every reference
        // object hidden.
        if (refPoint.Length <= indexCurrent) return;

        if (refPoint[indexCurrent] != null) refPoint[indexCurrent].SetActive(true);
    }

    public void Next () {
        Change(indexCurrent + 1);
    }

    public void Change (int indexNext) {
        // Mathf.Repeat wraps the index: with 3 points, Next from index 2 asks for 3, which becomes
        // 0.
        indexCurrent = (byte)Mathf.Repeat(indexNext, point.Length);

        Singleton<MnSave>.ins.settings.Camera = indexCurrent;

        Snap();
        SetupRefPoint();
    }
}
}
