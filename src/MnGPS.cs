/*
 * Keeps an ordered route of points with only the current one active. NextPoint hides the current
 * point and shows the next, and ArrowGps reads pointCurrent.
 */
using UnityEngine;

using soltaLix;
using soltaLix.CityDriving;

public class MnGPS : Singleton<MnGPS>
{
	public Transform[] points;
	[System.NonSerialized]
	public Transform pointCurrent;
	[System.NonSerialized]
	public Transform arrowGps;
	int pointNo;

	void Start()
	{
		for (int i = 0; i < points.Length; i++)
		{
			points[i].gameObject.SetActive(false);
		}

		UpdateCurPoint();
	}

	public void NextPoint()
	{
		// On the last point nothing changes, so the route stays there.
		if(points.Length > pointNo+1)
		{
			points[pointNo].gameObject.SetActive(false);
			pointNo ++;

			UpdateCurPoint();
		}
	}

	private void UpdateCurPoint()
	{
		pointCurrent = points[pointNo];
		pointCurrent.gameObject.SetActive (true);
	}
}
