/*
 * Colors one material slot of this object's renderer. The color asset is chosen by the byte that
 * the nearest parent BuilderData stores under key.
 */
using UnityEngine;
using soltaLix.Asset;
using soltaLix.Builder;

namespace soltaLix.CityDriving {

	[AddComponentMenu("soltaLix/xProject/BuilderColor")]
	public class BuilderColor : BuilderBase {
	
		public string		key;
		
		byte				value;



		public byte			materialNo;
		public string		propertyName	=	"_Color";

		

		protected override	void TryBuild() {
		
			BuilderData	builderData	=	GetComponentInParent<BuilderData>();
			
			if (!builderData) {
				return;
			}

			// The same key names both the entry in the parent's part dictionary and the asset
			// database. The lookup's return value is ignored, so Build runs even when the key is
			// absent.
			builderData.keyPart.dictionary.TryGetValue(key, out value);

			Build();
	
		}
		
		void Build() {

			soltaLix.Asset.DBM0		db	=	Singleton<MnAsset>.ins.dbPart.GetDB(key);
			
			AssetColor	asset	=	(AssetColor)db.GetByID(value);
			
			Renderer	renderer	=	GetComponent<Renderer>();
				 		// Renderer.materials returns this renderer's own material instances, so
				 		// only this object is recolored.
				 		renderer.materials[materialNo].SetColor(propertyName, asset.color);
	
		}


	}

}
