using UnityEngine;
using soltaLix.Asset;

namespace soltaLix {

	/// <summary>
	/// The asset databases: dbPart holds "Body", "Wheel" and "Color", dbAsset holds "Mission".
	/// </summary>
	public class MnAsset : Singleton<MnAsset> {

		public DBM1			dbPart;
		public DBM1			dbAsset;

		public GameObject	avatarBase;
		public GameObject	avatarBaseCustom;

	}

}
