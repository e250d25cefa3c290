/*
 * Tweens this object's AudioSource volume between from and to. Awake fetches the source only when
 * none is set.
 */
using UnityEngine;

namespace soltaLix.Tween {
	public class TweenAudioVolume : TweenBase {

		AudioSource		audioSource;

		public float		from;
		public float		to;


		
		public override void Awake() {
			
			if (!audioSource) {
				audioSource		= GetComponent<AudioSource>();
			}
			
		}

		protected override void SetRatio(float value) {

			audioSource.volume = Mathf.LerpUnclamped(from, to, value);

		}

	}

}
