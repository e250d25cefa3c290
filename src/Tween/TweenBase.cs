/*
 * Base for all tweens here. SetBaseRatio is the entry point: it does nothing unless canWork is
 * set, clamps to 0..1 when isClamped is on, then calls the subclass's SetRatio.
 */
using UnityEngine;

namespace soltaLix.Tween {

	[ExecuteInEditMode]
	[System.Serializable]
	public class TweenBase : MonoBehaviour {


		public bool		canWork;
		public bool		isClamped;



		public virtual void Awake() {

		}

		void Start() {

		}

		void OnEnable() {

		}

		void OnDisable() {

		}



		public void SetBaseRatio(float value) {

			if (!canWork) {
				return;
			}

			if (isClamped) {
				value = Mathf.Clamp01(value);
			}

			// Subclasses use LerpUnclamped, so an unclamped ratio extrapolates: from 0 to 10 at
			// 1.5 gives 15.
			SetRatio(value);

		}

		protected virtual void SetRatio(float value) {

		}

	}



}
