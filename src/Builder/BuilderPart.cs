using UnityEngine;

namespace soltaLix.Builder {

	/// <summary>
	/// Puts the part asset of its key under itself.
	/// </summary>
	public class BuilderPart : BuilderBase {

		public string	key;



		protected override void TryBuild() {

			BuilderData	builderData	=	GetComponentInParent<BuilderData>();

			if (!builderData) {
				return;
			}

			// A missing key builds the part with ID 0, as BuilderColor does.
			byte	value;
			builderData.keyPart.dictionary.TryGetValue(key, out value);

			GameObject	part	=	Instantiate(Singleton<MnAsset>.ins.dbPart.GetDB(key).GetByID(value).gameObject, transform);
			ExtTransform.Reset(part.transform, true);

		}

	}

}
