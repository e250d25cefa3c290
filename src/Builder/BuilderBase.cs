using UnityEngine;

namespace soltaLix.Builder {

	/// <summary>
	/// Builds once at Start, unless its BuilderData has built it already.
	/// </summary>
	public class BuilderBase : MonoBehaviour {

		bool	isBuilt;



		void Start() {

			if (!isBuilt) {
				BuildNow();
			}

		}

		public void BuildNow() {

			isBuilt	=	true;
			TryBuild();

		}

		protected virtual void TryBuild() {

		}

	}

}
