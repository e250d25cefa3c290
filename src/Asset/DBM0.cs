using System;
using UnityEngine;

namespace soltaLix.Asset {

	/// <summary>
	/// One database of assets, with a current entry.
	/// </summary>
	[Serializable]
	public class DBM0 {

		public string			key;
		public AssetBaseM[]		asset	=	new AssetBaseM[0];

		int						indexCurrent;



		public AssetBaseM GetByIndex(int index) {

			return asset[index];

		}

		/// <summary>
		/// Also makes that entry the current one; null when no asset has the id.
		/// </summary>
		public AssetBaseM GetByID(int id) {

			for (int i = 0; i < asset.Length; i++) {
				if (asset[i].id == id) {
					indexCurrent	=	i;
					return asset[i];
				}
			}

			return null;

		}

		/// <summary>
		/// Moves from the current entry by step, wrapping; 0 gives the current one.
		/// </summary>
		public AssetBaseM GetByOrder(int step) {

			indexCurrent	=	(int)Mathf.Repeat(indexCurrent + step, asset.Length);

			return asset[indexCurrent];

		}

	}

	/// <summary>
	/// The databases of one kind, found by key.
	/// </summary>
	[Serializable]
	public class DBM1 {

		public DBM0[]	db	=	new DBM0[0];



		public DBM0 GetDB(string key) {

			return Array.Find(db, el => el.key == key);

		}

	}

}
