/*
 * Tweens one AudioMixer parameter on the MnMixer singleton between from and to.
 */
using UnityEngine;
using UnityEngine.Events;

namespace soltaLix.Tween {

	public class TweenAudioMixerFloat: TweenBase {

		public string key;
		public float from;
		public float to;
		
		
		protected override void SetRatio(float value) {
		
			Singleton<MnMixer>.ins.audioMixer.SetFloat(key,Mathf.LerpUnclamped(from, to, value));
		
		}

		public void SetTarget(float value) {
		
			// Sets from to the parameter's present value, so a new tween starting at ratio 0 does
			// not jump.
			Singleton<MnMixer>.ins.audioMixer.GetFloat(key, out from);
			to	=	value;
		
		}

	}

}
