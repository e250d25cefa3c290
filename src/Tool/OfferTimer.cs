/*
 * Shows a countdown on a Text label to endHour o'clock on the day after Awake runs. Once the
 * remaining time goes negative, it hides target.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace soltaLix.Tool {

	public class OfferTimer : MonoBehaviour {

		public GameObject	target;

		public int			endHour	=	4;

		Text				label;
		DateTime			endTime;
		TimeSpan			remainingTime;



		void Awake() {
		
			label	=	GetComponent<Text>();
			
			endTime	=	DateTime.Today;
			endTime	=	endTime.AddDays(1);
			// Example: Awake at 22:30 with endHour 4 gives 04:00 the next day, first shown as
			// 05:30:00.
			endTime	=	endTime.AddHours(endHour);
		
		}
	
		void Update() {
		
			if (remainingTime.TotalHours < 0) {
			
				if (target) {
					target.SetActive(false);
				}
			
			}
		
			remainingTime	=	endTime.Subtract(DateTime.Now);
		
			// Hours come from TotalHours, so a span over a day reads as 27:05:00 instead of
			// wrapping.
			label.text	=	string.Format("{0:00}:{1:00}:{2:00}", (int)remainingTime.TotalHours, remainingTime.Minutes, remainingTime.Seconds);
		
		}
		
	}

}
