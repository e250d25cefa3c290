/*
 * Mirrors the Facebook profile name and texture into the saved profile. It subscribes on start,
 * copies the values once right away, and unsubscribes on destroy.
 */
using UnityEngine;
using soltaLix.Tool;

namespace soltaLix.CityDriving.Helper {
public class CustomProfile : MonoBehaviour {

    //Cache
    bool isRegistered;

    //+++++++++++++++++++++++++++++++++++++++++++++++++

    void Start () {
        Register(true);
    }

    void OnDestroy () {
        Register(false);
    }

    void OnRefresh () {
        Singleton<MnSave>.ins.profile.Name = Singleton<MnFacebook>.ins.profile.name;
        Singleton<MnSave>.ins.profile.Texture = Singleton<MnFacebook>.ins.profile.texture;
    }

    //API ==========================

    void Register (bool value) {
        // The flag stops repeated calls from adding or removing the handler twice.
        if (isRegistered == value) return;
        isRegistered = value;

        if (value) {
            Singleton<MnFacebook>.ins.profile.onRefresh += OnRefresh;
            OnRefresh();
        } else {
            Singleton<MnFacebook>.ins.profile.onRefresh -= OnRefresh;
        }
    }
}
}
