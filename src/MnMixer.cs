using UnityEngine.Audio;

namespace soltaLix {

	public class MnMixer : Singleton<MnMixer> {

		public AudioMixer	audioMixer;

	}

}
