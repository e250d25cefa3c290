using UnityEngine;

namespace soltaLix.Asset {

	/// <summary>
	/// An asset prefab's identity in its database.
	/// </summary>
	public class AssetBaseM : MonoBehaviour {

		public byte		id;
		public string	assetName;

	}

	public class AssetMainM : AssetBaseM {

		public int		price;
		public Sprite	sprite;
		public int		tier;

	}

}
