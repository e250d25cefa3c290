/*
 * Builds one ButtonWheel for each asset in the part database chosen by key, parents each under
 * this object in database order, and refreshes them all. MnGarage calls Refresh again whenever the
 * cached body changes.
 */
using UnityEngine;

namespace soltaLix.CityDriving {
public class GridButtonWheel : MonoBehaviour {

    //Setup
    public string key;
    public GameObject prefab;

    //Cache
    Asset.DBM0 db;
    ButtonWheel[] button;

    //+++++++++++++++++++++++++++++++++++++++++++++++++

    void Start () {
        GetDB();
        CreateButtons();
        Refresh();
    }

    void GetDB () {
        db = Singleton<MnAsset>.ins.dbPart.GetDB(key);
    }

    void CreateButtons () {
        button = new ButtonWheel[db.asset.Length];

        for (byte i = 0; i < db.asset.Length; i++) {
            ButtonWheel buttonWheel = GameObject.Instantiate(prefab).GetComponent<ButtonWheel>();
            buttonWheel.transform.SetParent(transform);

            ExtTransform.Reset(buttonWheel.transform, true);

            button[i] = buttonWheel;
            buttonWheel.index = i;
            // Every asset in this database must be an AssetWheel, or the cast throws.
            buttonWheel.asset = (AssetWheel)db.asset[i];

            buttonWheel.Setup();
        }
    }

    //API ==================

    public void Refresh () {
        // MnGarage can call Refresh before Start has built the buttons, and the null check turns
        // that call into a no-op.
        if (button == null) return;

        for (int i = 0; i < button.Length; i++) {
            button[i].Refresh();
        }
    }
}
}
