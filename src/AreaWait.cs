/*
 * Runs a timed hold zone for the player's car: when a collider named triggerBody enters, the zone
 * recolors and fires onEnter. While the car stays, the zone counts waitTime down, then fires
 * onFinish and advances the GPS route. Leaving the zone restores the idle look.
 */
using UnityEngine;

using soltaLix;
using soltaLix.CityDriving;

public class AreaWait : MonoBehaviour
{
	public GameObject refIndicator;
	public float waitTime = 5f;
	public SpriteRenderer spriteArea;
	public Color[] colors;

	public UnityEngine.Events.UnityEvent onEnter;
	public UnityEngine.Events.UnityEvent onFinish;

	void OnTriggerEnter(Collider other)
	{
		if(other.name == "triggerBody")
		{
			refIndicator.SetActive (false);
			spriteArea.color = colors[1];
			onEnter.Invoke();
		}
	}
	
	void OnTriggerStay(Collider other)
	{
		// The waitTime > 0 test makes the finish branch run only once. Leaving and re-entering
		// resumes from the remaining time, since nothing resets it.
		if(other.name == "triggerBody" && waitTime > 0f )
		{
			Singleton<MnControlUI>.ins.SetTextInfo(  soltaLix.MnLocalize.Get("WaitHere") + "\n"  + waitTime.ToString("F0"));
			waitTime -= Time.deltaTime;

			if(waitTime <= 0)
			{
				onFinish.Invoke();
				Singleton<MnGPS>.ins.NextPoint();
				Singleton<MnControlUI>.ins.SetTextInfo(string.Empty);
			}
		}
	}

	void OnTriggerExit(Collider other)
	{
		if(other.name == "triggerBody")
		{
			Singleton<MnControlUI>.ins.SetTextInfo(string.Empty);
			refIndicator.SetActive(true);
			spriteArea.color = colors[0];
		}
	}
}
