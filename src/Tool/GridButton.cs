/*
 * On Start, fetches the asset database named key and creates one prefab button per asset under
 * this transform. Each button gets its index and asset before Setup reads the sprite.
 */
using UnityEngine;
using soltaLix.Tool.Button;

namespace soltaLix.Tool {
	public class GridButton : MonoBehaviour {
	
		public string		key;
		
		public GameObject	prefab;



		soltaLix.Asset.DBM0		db;

		ButtonAsset[]		button;

		

		void Start() {
		
			GetDB();
			
			CreateButtons();
		
		}



		void GetDB() {
		
			db	=	Singleton<MnAsset>.ins.dbPart.GetDB(key);
		
		}
		
		void CreateButtons() {
		
			button	=	new ButtonAsset[db.asset.Length];
			
			for (byte i = 0; i < db.asset.Length; i++) {
			
				// The prefab must carry a ButtonAsset; otherwise el is null and the next line
				// throws.
				var	el	=	Instantiate(prefab).GetComponent<ButtonAsset>();
					el.transform.SetParent(transform);
					ExtTransform.Reset(el.transform);
					
					el.index	=	i;
					el.asset	=	(soltaLix.Asset.AssetMainM)db.asset[i];
					
					el.Setup();
			
			}
		
		}



	}

}
