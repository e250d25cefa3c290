/*
 * On start, copies this component's distance and height onto the RccCamera on MnCamera's first
 * camera point.
 */
using UnityEngine;

namespace soltaLix.CityDriving.Helper {
public class CustomCamera : MonoBehaviour {

    //Setup
    public float distance = 4f;
    public float height = 2.5f;

    //+++++++++++++++++++++++++++++++++++++++++++++++++

    void Start () {
        SetOuterCam();
    }

    void SetOuterCam () {
        RccCamera rcc = Singleton<MnCamera>.ins.point[0].GetComponent<RccCamera>();

        rcc.distance = distance;
        rcc.height = height;
    }

}
}
