/*
 * Marks the saved body at the given index as owned and saves that body entry.
 */
using UnityEngine;

namespace soltaLix.CityDriving.Helper {
public class UnlockBody : MonoBehaviour {

    //+++++++++++++++++++++++++++++++++++++++++++++++++

    public void Unlock (int id) {
        Singleton<MnSave>.ins.asset.body[id].owned = true;
        Singleton<MnSave>.ins.asset.body[id].Save();
    }

}
}
