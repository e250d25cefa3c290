/*
 * Shows the GPS arrow and distance from the static values in ArrowGps, and hides itself in free
 * mode.
 */
using UnityEngine;

using soltaLix.CityDriving;

public class HudGPS : MonoBehaviour
{
	public UnityEngine.UI.Text textDistance;
	public Transform refArrow;
	public Transform refArrowBack;

	public GameObject refUI;
	public float minDistance = 50;

	void Start()
	{
		if(MnMission.mode == 0)	//Free Mode
		{
			enabled = false;
			refUI.SetActive(false);
		}
	}

	void LateUpdate()
	{
		refArrow.localEulerAngles = ArrowGps.eulerGps90;
		// Rounds to tens: a distance of 1234 becomes 123.4, which is shown as 123 plus "0 m",
		// giving 1230 m.
		textDistance.text = (ArrowGps.distance*0.1f).ToString("F0") + "0 m";

		refArrow.gameObject.SetActive(ArrowGps.eulerGps90.z != 180);
		refArrowBack.gameObject.SetActive(ArrowGps.eulerGps90.z == 180);

	}
}
