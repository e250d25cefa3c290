/*
 * Aims this object at the current GPS point and publishes, through static fields, the distance to
 * it and a heading snapped to quarter turns.
 */
using UnityEngine;

using soltaLix;
using soltaLix.CityDriving;

public class ArrowGps : MonoBehaviour
{
	RefBody refBody;

	public static float distance;
	public static Vector3 eulerGps;
	public static Vector3 eulerGps90;

	void Start()
	{
		refBody = GetComponentInParent<RefBody>();
		if(!refBody.isMine)
			enabled = false;
		else
			Singleton<MnGPS>.ins.arrowGps = transform;
	}

	void OnEnable()
	{
	}

	void LateUpdate()
	{
		distance = Vector3.Distance( refBody.transform.position, Singleton<MnGPS>.ins.pointCurrent.position );
		transform.LookAt( Singleton<MnGPS>.ins.pointCurrent );

		eulerGps.z = -transform.localEulerAngles.y;
		// For example, y = 100 gives z = -100, which rounds to -90 and wraps to 270.
		eulerGps90.z = Mathf.RoundToInt( eulerGps.z /90 )*90;
		eulerGps90.z = Mathf.Repeat(eulerGps90.z, 360);
	}
}
