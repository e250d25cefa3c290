/*
 * Drives a sibling TweenMotor automatically. Enabling plays it with 1 and disabling plays it with
 * -1, each through a zero-delay Invoke. The auto flags then chain further plays after the motor's
 * duration plus a delay.
 */
using UnityEngine;

namespace soltaLix.Tween {
	public class TweenAuto : MonoBehaviour {



		public bool		autoForward		=	true;
		public float	forwardDelay	=	0.5F;



		public bool		autoReverse		=	true;
		public float	reverseDelay	=	0.5F;


		TweenMotor	tweenMotor;

		void Awake() {

			tweenMotor	=	GetComponent<TweenMotor>();

		}

		void OnEnable() {
		
			// Clearing both pending calls first keeps a quick enable/disable from leaving an older
			// play queued.
			CancelInvokes();
			Invoke("PlayForward", 0F);
		
		}

		void OnDisable() {
		
			CancelInvokes();
			Invoke("PlayReverse", 0F);
		
		}

		void CancelInvokes() {

			if (IsInvoking("PlayForward")) {
				CancelInvoke("PlayForward");
			}

			if (IsInvoking("PlayReverse")) {
				CancelInvoke("PlayReverse");
			}

		}



		void PlayForward() {

			// Drops any other queued forward play, so at most one forward play stays scheduled.
			if (IsInvoking("PlayForward")) {
				CancelInvoke("PlayForward");
			}
		
			tweenMotor.Play(1);
		
			if (autoReverse) {
				// Example: a duration of 0.3 with a reverseDelay of 0.5 starts the reverse 0.8
				// seconds after this forward play.
				Invoke("PlayReverse", tweenMotor.duration + reverseDelay);
			}
				
		}
	
		void PlayReverse() {

			if (IsInvoking("PlayReverse")) {
				CancelInvoke("PlayReverse");
			}

			tweenMotor.Play(-1);

			if (autoForward && enabled) {
				// With both auto flags on, forward and reverse alternate while enabled; the reverse
				// that a disable plays is the last one.
				Invoke("PlayForward", tweenMotor.duration + forwardDelay);
			}
		
		}
	


	}

}
