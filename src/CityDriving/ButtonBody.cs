/*
 * Data holder for a body button: its index, image, lock and selection icons, and its body asset.
 */
using UnityEngine;
using UnityEngine.UI;
using soltaLix.Save;

namespace soltaLix.CityDriving {
public class ButtonBody : MonoBehaviour {

    //Setup
    [HideInInspector]
    public int index;

    //UI
    public Image image;
    public GameObject iconLock;
    public GameObject iconSelection;

    //Cache
    [HideInInspector]
    public AssetBody asset;

}
}
