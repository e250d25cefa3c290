/*
 * Reacts when the locally owned body's trigger meets route markers: red-light triggers add a
 * mission penalty, way triggers only log, and GPS-tagged triggers advance the route.
 */
using UnityEngine;

using soltaLix;
using soltaLix.CityDriving;

public class TriggerBody : MonoBehaviour
{
	private RefBody refBody;
	private float valueDot;

	private void Start()
	{
		refBody = transform.GetComponentInParent<RefBody>();
		if(!refBody)
			enabled = false;
	}

	private void OnTriggerEnter(Collider other)
	{
		if(!refBody)
			return;

		if(!refBody.isMine)
			return;

		// The dot of the two forward axes is 1 for the same direction and -1 for opposite; it is
		// kept for the handlers below.
		valueDot = Vector3.Dot(other.transform.forward, transform.forward);

		if(other.gameObject.name == "triggerLightRed")
		{
			OnLightRed();
		}
		else if(other.gameObject.name == "triggerWay")
		{
			OnTriggerWay();
		}
		else if(other.gameObject.tag == "triggerGPS")
		{
			OnTriggerGPS();
		}
	}

	private void OnLightRed()
	{
		// Penalizes only when the two directions are about 104 degrees or more apart, that is, a
		// dot at or below -0.25.
		if(valueDot > -0.25f)
			return;
		
		Debug.Log("OnLightRed");
		Singleton<MnMission>.ins.penalty ++;
	}

	private void OnTriggerWay()
	{
		if(valueDot < -0.25f)
		{
			Debug.Log("OnWayFalse");
		}
		else
		{
			Debug.Log("OnWayTrue");
		}
	}
	
	private void OnTriggerGPS()
	{
		Debug.Log("OnTriggerGPS");
		Singleton<MnGPS>.ins.NextPoint();
	}
}
