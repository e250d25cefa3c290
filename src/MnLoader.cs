using UnityEngine.SceneManagement;

namespace soltaLix {

	public class MnLoader : Singleton<MnLoader> {

		/// <summary>
		/// The scene last loaded: 0 menu, 3 garage, 4 driving.
		/// </summary>
		public static int	loadedLevel;



		/// <summary>
		/// The second argument's meaning is not known; it changes nothing here.
		/// </summary>
		public void LoadLevel(int level, bool value = false) {

			loadedLevel	=	level;
			SceneManager.LoadScene(level);

		}

	}

}
