/*
 * Scene singleton that holds a single audio source effect object reference.
 */
using UnityEngine;
using UnityEngine.UI;

namespace soltaLix.CityDriving {
public class MnProject : Singleton<MnProject> {

    //SetUp
    public GameObject audioSourceEffect;

}
}
