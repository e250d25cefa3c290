/*
 * Shows a body's name, class letter and performance stats. The sliders are scaled against fixed
 * maxima, and the labels show the raw values.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace soltaLix.CityDriving {
public class PowersPanel : MonoBehaviour {

    //UI
    public Text[] infos;
    public Slider[] sliders;
    public Text[] labels;
    public GameObject[] licences;

    //+++++++++++++++++++++++++++++++++++++++++++++++++

    //API ==================

    public void Set (AssetBody assetBody) {
        infos[0].text = assetBody.assetName;

        // Tiers 0 to 3 map to D, C, B and A; any other tier keeps the default, A.
        string tier = "A";
        switch (assetBody.tier) {
            case 0 : tier = "D"; break;
            case 1 : tier = "C"; break;
            case 2 : tier = "B"; break;
            case 3 : tier = "A"; break;
        }

        infos[1].text = MnLocalize.Get("0Class").Replace("{[0]}", tier);

        RCC_CarControllerV3 controller = assetBody.GetComponent<RCC_CarControllerV3>();
        // For example, a max speed of 200 gives 200 / 250 = 0.8, and a torque of 1500 gives 0.5.
        sliders[0].value = controller.maxspeed / 250;
        sliders[1].value = controller.engineTorque / 3000;
        sliders[2].value = controller.steerAngle / 45;

        // The shown speed is twice maxspeed, so a max speed of 200 reads as 400 Km/h.
        labels[0].text = (controller.maxspeed * 2).ToString("F0") + " Km/h";
        labels[1].text = controller.engineTorque.ToString("F1");
        labels[2].text = controller.steerAngle.ToString("F1");
    }
}
}
