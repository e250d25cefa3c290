using UnityEngine;

namespace soltaLix.xInput {

	/// <summary>
	/// Tilt steers while this is enabled.
	/// </summary>
	public class MnInputGyro : Singleton<MnInputGyro> {

		void Update() {

			MnInput.KeySetValue("Horizontal", Input.acceleration.x);

		}

		void OnDisable() {

			MnInput.KeyRelease("Horizontal");

		}

	}

}
