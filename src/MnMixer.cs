using UnityEngine.Audio;

namespace soltaLix {

	/// <summary>
	/// Holds the game's mixer; while enabled, the sound toggles' messages set its exposed values of
	/// the same name.
	/// </summary>
	public class MnMixer : Singleton<MnMixer> {

		public AudioMixer	audioMixer;



		void OnEnable() {

			Messenger<float>.AddListener("refMasterEffect", SetEffect);
			Messenger<float>.AddListener("refMasterMusic", SetMusic);

		}

		void OnDisable() {

			Messenger<float>.RemoveListener("refMasterEffect", SetEffect);
			Messenger<float>.RemoveListener("refMasterMusic", SetMusic);

		}

		void SetEffect(float value) {

			audioMixer.SetFloat("refMasterEffect", value);

		}

		void SetMusic(float value) {

			audioMixer.SetFloat("refMasterMusic", value);

		}

	}

}
