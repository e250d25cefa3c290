/*
 * Builds one ButtonColor for each asset in the part database chosen by key, parents each under
 * this object in database order, and refreshes them all. MnGarage calls Refresh again whenever the
 * cached body changes.
 */
using UnityEngine;

namespace soltaLix.CityDriving {
public class GridButtonColor : MonoBehaviour {

    //Setup
    public string key;
    public GameObject prefab;

    //Cache
    Asset.DBM0 db;
    ButtonColor[] button;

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
        button = new ButtonColor[db.asset.Length];

        for (byte i = 0; i < db.asset.Length; i++) {
            ButtonColor buttonColor = GameObject.Instantiate(prefab).GetComponent<ButtonColor>();
            buttonColor.transform.SetParent(transform);

            ExtTransform.Reset(buttonColor.transform, true);

            button[i] = buttonColor;
            buttonColor.index = i;
            // Every asset in this database must be an AssetColor, or the cast throws.
            buttonColor.asset = (AssetColor)db.asset[i];

            buttonColor.Setup();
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
