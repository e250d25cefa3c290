using UnityEngine;

namespace soltaLix {

	/// <summary>
	/// One instance per type: ins is the last one woken.
	/// </summary>
	public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {

		public static T		ins;



		protected virtual void Awake() {

			ins	=	this as T;

		}

	}

}
