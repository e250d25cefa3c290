/*
 * Fills one showcase tile from entry number index of MnShowcase.list: the name text, the link URL,
 * and one image URL for each sprite loader.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using soltaLix.Tool;

namespace soltaLix.CityDriving {
public class InfoShowcase : MonoBehaviour {

    //Setup
    public byte index;
    Dictionary<string, object> dictionary;

    //UI
    public Text textName;
    public OpenURL openURL;
    public WwwLoadSprite[] loadSprite;

    //+++++++++++++++++++++++++++++++++++++++++++++++++

    public void Setup () {
        // Returns early when the list does not yet have that many entries.
        if (index >= MnShowcase.list.Count) return;

        dictionary = MnShowcase.list[index];
        textName.text = dictionary["textName"].ToString();
        openURL.url = dictionary["url"].ToString();

        for (int i = 0; i < loadSprite.Length; i++) {
            // Keys run image0, image1 and so on, so each entry needs one image key for every
            // loader.
            loadSprite[i].Load(dictionary["image"+i].ToString());
        }
    }

}
}
