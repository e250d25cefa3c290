using UnityEngine;
using soltaLix.xDictionary;

namespace soltaLix.Builder {

	/// <summary>
	/// The part id of each builder key, for the builders under it.
	/// </summary>
	public class BuilderData : MonoBehaviour {

		public StringByte	keyPart	=	new StringByte();



		/// <summary>
		/// Builds every builder under it now; the parts they put in build at their own Start.
		/// </summary>
		public void TryBuildBase() {

			foreach (BuilderBase builder in GetComponentsInChildren<BuilderBase>(true)) {
				builder.BuildNow();
			}

		}

	}

}
