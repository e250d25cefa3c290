/*
 * A grid button for one asset. Once index and asset are set, Setup copies the asset's sprite to
 * the image, and Refresh runs the lock and selection updates.
 */
using UnityEngine;
using UnityEngine.UI;

namespace soltaLix.Tool.Button {

	public class ButtonAsset	:	MonoBehaviour {

		public int		index;

		public Image	image;

		public GameObject	iconLock;
		public GameObject	iconSelection;
		


		/// <summary>
		/// Hidden from the inspector; GridButton assigns it before calling Setup, which reads its
		/// sprite.
		/// </summary>
		[HideInInspector]
		public soltaLix.Asset.AssetMainM		asset;
		
		public void Setup() {
		
			image.sprite		=	asset.sprite;
		
		}

		public void Refresh() {
		
			SetLock();
			SetSelect();
		
		}
		
		void SetLock() {

		}
		
		void SetSelect() {

		}

		

	}

}
