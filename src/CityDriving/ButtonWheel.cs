/*
 * One wheel option in the garage grid. Setup shows the asset's sprite, and Refresh recomputes the
 * lock and selection icons. A click previews the wheel on MnGarage's temporary body, saves it when
 * unlocked and hooks the garage buy button to this wheel. A purchase deducts the price, marks the
 * wheel owned on the temporary body and saves.
 */
using UnityEngine;
using UnityEngine.UI;
using soltaLix.Save;
using soltaLix.Extension;

namespace soltaLix.CityDriving {
public class ButtonWheel : MonoBehaviour {

    //Setup
    public int index;

    //UI
    public Image image;
    public GameObject iconLock;
    public GameObject iconSelection;

    //Cache
    [System.NonSerialized]
    public AssetWheel asset;
	bool isLocked;
    bool isSelected;

    //+++++++++++++++++++++++++++++++++++++++++++++++++

    public void Setup () {
        image.sprite = asset.sprite;
    }

    //API ==================

	public void Refresh () {
        SetLocked();
		SetSelected();
	}

    //+++++++++++++++++++++++++++++++++++++++++++++++++

	void SetLocked () {
		isLocked = IsLocked();
        iconLock.SetActive(isLocked);
	}

	bool IsLocked () {
		if (asset.price == 0) return false;
		// A wheel counts as owned when the temporary body's wheel array holds true at the asset
		// id.
		if (xArray.Get(ref Singleton<MnGarage>.ins.bodyTemp.wheel, asset.id, false, false)) return false;
		return true;
	}

	void SetSelected () {
		isSelected = IsSelected();
        iconSelection.SetActive(isSelected);
	}

    bool IsSelected () {
		// Selection compares against the saved current body, not the unsaved preview.
		if (Singleton<MnSave>.ins.asset.BodyCurrent.curWheel == asset.id) return true;
        return false;
    }

    void ShowUI () {
		Singleton<MnGarage>.ins.refObjPrice.SetActive(isLocked);
		Singleton<MnGarage>.ins.textPrice.text = asset.price.ToString()+"$";
	}

	void ShowCache () {
        Singleton<MnGarage>.ins.bodyTemp.curWheel = asset.id;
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

		// The garage keeps a single buy handler, so the option clicked last replaces it.
		Singleton<MnGarage>.ins.onButtonBuy = OnButtonBuy;
	}

    void OnButtonBuy () {
        if (!isLocked) return;
        if (!Singleton<MnPlayer>.ins.AddCash(-asset.price)) return;

        Singleton<MnGarage>.ins.bodyTemp.curWheel = asset.id;
        xArray.Set(ref Singleton<MnGarage>.ins.bodyTemp.wheel, asset.id, true, true);

		Singleton<MnGarage>.ins.SaveCache();
		// SaveCache has already refreshed the grids, so isLocked is now false and this click hides
		// the price.
		OnClick();
    }

}
}
