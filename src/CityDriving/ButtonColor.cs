/*
 * One paint color option in the garage grid. Setup shows the asset's sprite and tint, and Refresh
 * recomputes the lock and selection icons. A click previews the color on MnGarage's temporary
 * body, saves it when unlocked and hooks the garage buy button to this color. A purchase deducts
 * the price, marks the color owned on the temporary body and saves.
 */
using UnityEngine;
using UnityEngine.UI;
using soltaLix.Save;
using soltaLix.Extension;

namespace soltaLix.CityDriving {
public class ButtonColor : MonoBehaviour {

    //Setup
    public int index;

    //UI
    public Image image;
    public GameObject iconLock;
    public GameObject iconSelection;

    //Cache
    [System.NonSerialized]
    public AssetColor asset;
	bool isLocked;
    bool isSelected;

    //+++++++++++++++++++++++++++++++++++++++++++++++++

    public void Setup () {
        image.sprite = asset.sprite;
        image.color = asset.spriteTint;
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
		// A color counts as owned when the temporary body's color array holds true at the asset
		// id.
		if (xArray.Get(ref Singleton<MnGarage>.ins.bodyTemp.color, asset.id, false, false)) return false;
		return true;
	}

	void SetSelected () {
		isSelected = IsSelected();
        iconSelection.SetActive(isSelected);
	}

    bool IsSelected () {
		// Selection compares against the saved current body, not the unsaved preview.
		if (Singleton<MnSave>.ins.asset.BodyCurrent.curColor == asset.id) return true;
        return false;
    }

    void ShowUI () {
		Singleton<MnGarage>.ins.refObjPrice.SetActive(isLocked);
		Singleton<MnGarage>.ins.textPrice.text = asset.price.ToString()+"$";
	}

	void ShowCache () {
        Singleton<MnGarage>.ins.bodyTemp.curColor = asset.id;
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

        Singleton<MnGarage>.ins.bodyTemp.curColor = asset.id;
        xArray.Set(ref Singleton<MnGarage>.ins.bodyTemp.color, asset.id, true, true);

		Singleton<MnGarage>.ins.SaveCache();
		// SaveCache has already refreshed the grids, which recomputes isLocked from the now-owned
		// color, so OnClick hides the price and saves.
		OnClick();
    }
}
}
