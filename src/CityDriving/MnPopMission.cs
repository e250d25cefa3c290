/*
 * Mission popup. SetMission fills the header, description and images using localized keys built
 * from the asset name. ButtonStart closes the popup and loads level 4 for mode-1 missions or level
 * 3 otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

namespace soltaLix.CityDriving {
public class MnPopMission : Singleton<MnPopMission> {

    //Setup
    AssetMission asset;

    //UI
    public Text headerMission;
    public Text infoMission;
    public Image imageMission;
    public Image bgMission;

    //+++++++++++++++++++++++++++++++++++++++++++++++++

    public void SetMission (AssetMission assetTemp) {
        asset = assetTemp;

        headerMission.text = MnLocalize.Get("MisHeader-"+asset.assetName);
        infoMission.text = MnLocalize.Get("MisInfo-"+asset.assetName);
        imageMission.sprite = asset.sprite;

        // The same sprite serves as both the mission image and the background.
        bgMission.sprite = asset.sprite;
    }

    public void ButtonStart() {
        Messenger<bool>.Broadcast("refPopMission", false);

        if (asset.mode == 1) {
            Singleton<MnLoader>.ins.LoadLevel(4, true);
        } else {
            Singleton<MnLoader>.ins.LoadLevel(3, true);
        }
    }

}
}
