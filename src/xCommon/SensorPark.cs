/*
 * Measures obstacle distance ahead of and behind a car by raycasting from its front and back
 * points. It turns each side's nearest hit into a 0 to 1 ratio and switches a beeper's pitch when
 * either side is within the alarm distance. SensorUI tints two images from those ratios.
 */
using UnityEngine;
using UnityEngine.UI;

using soltaLix.CityDriving;

namespace soltaLix.xCommon
{
	public class SensorPark : MonoBehaviour
	{
		public LayerMask mask;
		public float distanceNormal = 5f;
		public float distanceAlarm = 2.5f;
		public Transform[] front;
		public Transform[] back;

		private float distanceSensor;
		private float distanceFront;
		private float distanceBack;

		[System.NonSerialized]
		public float ratioFront = 1;
		[System.NonSerialized]
		public float ratioBack = 1;

		public AudioSource audioSource;
		public float pitchNormal = 1;
		public float pitchAlarm = 1.2f;

		void FixedUpdate()
		{
			Work();
		}

		private void Work()
		{
			distanceFront = GetMinimum(front);
			// InverseLerp clamps: with 2.5 and 5, a hit at 3.75 gives 0.5, a hit at 2.5 or nearer
			// gives 0, and no hit gives 1.
			ratioFront = Mathf.InverseLerp(distanceAlarm, distanceNormal, distanceFront);

			distanceBack = GetMinimum(back);
			ratioBack = Mathf.InverseLerp(distanceAlarm, distanceNormal, distanceBack);

			distanceSensor = distanceFront;
			if(distanceFront > distanceBack)
			{
				distanceSensor = distanceBack;
			}
			if(distanceSensor > distanceAlarm)
			{
				audioSource.pitch = pitchNormal;
			}
			else
			{
				audioSource.pitch = pitchAlarm;
			}
		}

		private float GetMinimum(Transform[] points)
		{
			// Starting at distanceNormal means an empty array, or no hits, reads as clear.
			float minimum = distanceNormal;

			for (int i = 0; i < points.Length; i++)
			{
				float distance = GetDistance( points[i] );
				if(minimum > distance)
				{
					minimum = distance;
				}
			}

			return minimum;
		}

		private float GetDistance(Transform point)
		{
			RaycastHit hit;

			if(Physics.Raycast(point.position, point.forward, out hit, distanceNormal, mask))
			{
				return hit.distance;
			}

			return distanceNormal;
		}
	}

	public class SensorUI : MonoBehaviour
	{
		public Color[] color;
		public Image[] image;

		void Update()
		{
			// Ratio 0 shows color[0] for close obstacles, and ratio 1 shows color[1].
			image[0].color = Color.Lerp(color[0], color[1], Singleton<MnAvatar>.ins.refBody.sensorPark.ratioFront);
			image[1].color = Color.Lerp(color[0], color[1], Singleton<MnAvatar>.ins.refBody.sensorPark.ratioBack);
		}
	}
}
