/*
 * Steps through the body database in the garage. Each step picks a body by order, rebuilds
 * MnGarage's temporary body from the saved one, recomputes the lock state and previews the body,
 * saving it as current when unlocked. A purchase deducts the price, records the body as last used
 * and owned, saves, and shows the body again.
 */
using UnityEngine;
using UnityEngine.UI;
using soltaLix.Save;
using soltaLix.Extension;

namespace soltaLix.CityDriving {
public class IndexBody : MonoBehaviour {

    //Setup
    public string key;

    //Cache
    Asset.DBM0 db;
    AssetBody asset;
    bool isLocked;

    //+++++++++++++++++++++++++++++++++++++++++++++++++

    public void Start () {
        db = Singleton<MnAsset>.ins.dbPart.GetDB(key);
        db.GetByID(Singleton<MnSave>.ins.player.LastBody);
        Refresh();
    }

    //API ==================

    public void IndexAdd (int value) {
        asset = (AssetBody)db.GetByOrder(value);

        Singleton<MnGarage>.ins.CreateCache(asset.id);

        SetLocked();
		OnClick();
    }

    public void Refresh () {
        IndexAdd(0);
    }

    void SetLocked () {
        isLocked = IsLocked();
        Singleton<MnGarage>.ins.refUnlockBody.SetActive(!isLocked);
    }

    bool IsLocked () {
        if (asset.price == 0) return false;

        // An "AllVehicles" purchase receipt unlocks every paid body, checked only once the product
        // manager has initialised.
        if (Singleton<MnProduct>.ins.isInit)
            if (Singleton<MnProduct>.ins.GetProduct("AllVehicles").hasReceipt)
                return false;

        // Ownership is read from the saved body entry at the asset id, not from the temporary
        // copy.
        if (xArray.Get(ref Singleton<MnSave>.ins.asset.body, asset.id, false, false).owned) return false;

        return true;
    }

    void ShowUI () {
		Singleton<MnGarage>.ins.refObjPrice.SetActive(isLocked);
		Singleton<MnGarage>.ins.textPrice.text = asset.price.ToString()+"$";
	}

    void ShowCache () {
        Singleton<MnGarage>.ins.ShowCache();
    }

    void SaveCache () {
        if (isLocked) return;
        Singleton<MnGarage>.ins.SaveCache();
    }

    public void OnClick () {
        ShowUI();
        ShowCache();
        SaveCache();

        Singleton<MnGarage>.ins.onButtonBuy = OnButtonBuy;
    }

    void OnButtonBuy () {
        if (!isLocked) return;
        if (!Singleton<MnPlayer>.ins.AddCash(-asset.price)) return;

        Singleton<MnSave>.ins.player.LastBody = asset.id;
        Singleton<MnGarage>.ins.bodyTemp.owned = true;

		Singleton<MnGarage>.ins.SaveCache();

        // Refresh runs IndexAdd(0) again, which recomputes the lock from saved data and shows the
        // body again.
        Refresh();
    }
}
}
