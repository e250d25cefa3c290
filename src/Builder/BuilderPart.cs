using UnityEngine;

namespace soltaLix.Builder {

	/// <summary>
	/// Puts the part asset of its key under itself, replacing the one it built before.
	/// </summary>
	public class BuilderPart : BuilderBase {

		public string	key;

		GameObject		part;



		protected override void TryBuild() {

			BuilderData	builderData	=	GetComponentInParent<BuilderData>();

			if (!builderData) {
				return;
			}

			// A missing key builds the part with ID 0, as BuilderColor does.
			byte	value;
			builderData.keyPart.dictionary.TryGetValue(key, out value);

			if (part) {
				Destroy(part);
			}

			part	=	Instantiate(Singleton<MnAsset>.ins.dbPart.GetDB(key).GetByID(value).gameObject, transform);
			ExtTransform.Reset(part.transform, true);

		}

	}

}
