/*
 * Central garage state. bodyTemp is an editable clone of a saved body that the option buttons
 * change; ShowCache rebuilds the preview car from it, and SaveCache copies it back as the current
 * saved body and refreshes the wheel and color grids. The single onButtonBuy delegate holds
 * whichever option was clicked last and runs when the buy button is pressed.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using soltaLix.Builder;
using soltaLix.Save;
using soltaLix.Extension;

namespace soltaLix.CityDriving {
public class MnGarage : Singleton<MnGarage> {

    //UI
    public Text textPrice;
    public GameObject refObjPrice;
    public GameObject refUnlockBody;
    public PowersPanel powersPanel;
    public GridButtonWheel gridButtonWheel;
    public GridButtonColor gridButtonColor;

    //Cache
    public Action onButtonBuy = ()=>{};
    public GameObject builderPrefab;
    public BuilderData builderData;
    public Transform buildPivot;
    RCC_CarControllerV3 controller;
    public SvAssetBody bodyTemp;

    //+++++++++++++++++++++++++++++++++++++++++++++++++

    public void OnButtonBuy () {
		onButtonBuy();
	}

    public void OnButtonSelect () {
    }

    //API ==================

    public void RefreshGrids () {
        gridButtonWheel.Refresh();
        gridButtonColor.Refresh();
    }

    public void ShowCache () {
        // The previous preview is destroyed before a new builder is created from the prefab, so
        // builderData must already point at an existing object.
        GameObject.Destroy(builderData.gameObject);

        GameObject build = GameObject.Instantiate(builderPrefab, buildPivot);
        ExtTransform.Reset(build.transform, true);

        builderData = build.GetComponent<BuilderData>();
        builderData.keyPart.dictionary = bodyTemp.GetBuilderData();
    }

    public void SaveCache () {
        Debug.Log("SaveCache");
        Singleton<MnSave>.ins.asset.BodyCurrent= bodyTemp.Cloned();
        RefreshGrids();
    }

    public void ResetCache () {
        CreateCache(Singleton<MnSave>.ins.player.LastBody);
        ShowCache();
    }

    public void CreateCache (int idBody) {
        Debug.Log("CreateCache: "+idBody);
        bodyTemp = Singleton<MnSave>.ins.asset.body.Get(idBody).Cloned();
        bodyTemp.id = (byte)idBody;
        RefreshGrids();
    }
}
}
