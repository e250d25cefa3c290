/*
 * Only stores a database key and a button prefab; it has no behaviour.
 */
using UnityEngine;

namespace soltaLix.CityDriving {
public class GridButtonBody : MonoBehaviour {

    //Setup
    public string key;
    public GameObject prefab;

    //+++++++++++++++++++++++++++++++++++++++++++++++++

}
}
