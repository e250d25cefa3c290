/*
 * One mission tile in a menu. Awake fetches the mission asset at this tile's index from the
 * "Mission" database. Each time the tile is enabled, it recomputes whether the mission is unlocked
 * and redraws the header, image, lock and score. Selecting the tile writes the static mission
 * state in MnMission and opens the mission popup.
 */
using UnityEngine;
using UnityEngine.UI;
using soltaLix.Extension;

namespace soltaLix.CityDriving.Helper {
public class ButtonMission : MonoBehaviour {

    //Setup
    public int index;
    AssetMission asset;

    //UI
    public Text textHeader;
    public Image imageMission;
    public GameObject refLock;
    public GameObject refScore;
    public Text textScore;

    //cache
    bool isUnlocked;

    //+++++++++++++++++++++++++++++++++++++++++++++++++

    void Awake () {
        asset = Singleton<MnAsset>.ins.dbAsset.GetDB("Mission").GetByIndex(index) as AssetMission;
    }
    void OnEnable () {
        isUnlocked = IsUnlocked();
        Setup();
    }

    bool IsUnlocked () {
        // An "AllMissions" purchase receipt unlocks every mission. The receipt is checked only
        // once the product manager has initialised.
        if (Singleton<MnProduct>.ins.isInit)
            if (Singleton<MnProduct>.ins.GetProduct("AllMissions").hasReceipt)
                return true;

        if (Singleton<MnSave>.ins.mission.unlocked.Get(asset.id))
            return true;

        return false;
    }

    void Setup () {
        textHeader.text = MnLocalize.Get("MisHeader-"+asset.assetName);
        imageMission.sprite = asset.sprite;

        refLock.SetActive(!isUnlocked);
        refScore.SetActive(isUnlocked);
        textScore.text = Singleton<MnSave>.ins.mission.score.Get(asset.id).ToString();
    }

    public void ButtonSelect () {
        // Mode 1 is the value that ButtonSiren, MnControlUI and MnPopMission test for.
        MnMission.mode = 1;
        MnMission.indexCurrent = index;
        MnMission.asset = asset;

        Messenger<bool>.Broadcast("refPopMission", true);
        Singleton<MnPopMission>.ins.SetMission(asset);
    }
}
}
