/*
 * Tracks how many triggerPark colliders of a car are inside the bay. Any collider inside turns on
 * the car's park sensor and a hint, and four or more recolor the bay. While four or more are
 * inside, FixedUpdate waits for the car to nearly stop and then reports success.
 */
using UnityEngine;

using soltaLix.CityDriving;

namespace soltaLix.xCommon
{
	public class AreaPark : MonoBehaviour
	{
		[System.NonSerialized]
		public int countTrigger;
		public GameObject refIndicator;
		public SpriteRenderer spriteArea;
		public Color[] colorArea;
		[System.NonSerialized]
		public RefBody refBody;
		bool isComplete;

		void OnTriggerEnter(Collider collider)
		{
			if(collider.gameObject.name != "triggerPark")
				return;

			// Exits floor the count at zero, so here it is at least one.
			countTrigger ++;

			if(countTrigger > 0)
			{
				SetSensor(collider, true);
				Singleton<MnControlUI>.ins.SetTextInfo(MnLocalize.Get("ParkHerePerfectly"));

				if(countTrigger >= 4)
				{
					spriteArea.color = colorArea[1];
				}
			}
		}

		void OnTriggerExit(Collider collider)
		{
			if(collider.gameObject.name != "triggerPark")
				return;
			
			countTrigger --;

			if(countTrigger < 4)
			{
				spriteArea.color = colorArea[0];
			}

			if(countTrigger <= 0)
			{
				countTrigger = 0;
				SetSensor(collider, false);
				Singleton<MnControlUI>.ins.SetTextInfo(string.Empty);
			}
		}

		void FixedUpdate()
		{
			if(countTrigger < 4 || isComplete)
				return;

			// Finishes when speed is under 0.1, then marks itself complete and disables itself, so
			// success fires only once even when the car leaves the bay and comes back.
			if(Mathf.Abs(refBody.controller.speed) < 0.1f)
			{
				Debug.Log("Complete!");
				Singleton<MnAvatar>.ins.refBody.SetSensor(false);
				Singleton<MnResultUI>.ins.SetSuccess();
				isComplete = true;
				enabled = false;
			}
		}

		private void SetSensor(Collider collider, bool value)
		{
			// Enabling this component gates FixedUpdate, so the stop check runs only while a car
			// touches the bay. The car's RefBody is found among the collider's parents.
			enabled = value;
			refIndicator.SetActive(!value);
			refBody = collider.transform.GetComponentInParent<RefBody>();
			refBody.SetSensor(value);
		}
	}
}
