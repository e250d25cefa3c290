using UnityEngine;

namespace soltaLix.Tween {

	/// <summary>
	/// Moves its ratio to 1 or 0 over duration seconds and hands it to the tweens on its object.
	/// </summary>
	public class TweenMotor : MonoBehaviour {

		public float	duration	=	1;

		float			ratio;
		int				direction;

		TweenBase[]		tweens;



		void Awake() {

			tweens	=	GetComponents<TweenBase>();

		}

		void Update() {

			if (direction == 0) {
				return;
			}

			ratio	=	Mathf.Clamp01(ratio + direction * MnTime.deltaTime / duration);

			for (int i = 0; i < tweens.Length; i++) {
				tweens[i].SetBaseRatio(ratio);
			}

			if (ratio == 0 || ratio == 1) {
				direction	=	0;
			}

		}

		/// <summary>
		/// 1 plays toward ratio 1, -1 toward 0.
		/// </summary>
		public void Play(int value) {

			direction	=	value;

		}

	}

}
