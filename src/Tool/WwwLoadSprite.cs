using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace soltaLix.Tool {

	/// <summary>
	/// Puts the image at an address on this object's Image.
	/// </summary>
	public class WwwLoadSprite : MonoBehaviour {

		public void Load(string url) {

			StartCoroutine(LoadSprite(url));

		}

		IEnumerator LoadSprite(string url) {

			WWW	www	=	new WWW(url);
			yield return www;

			// A failed load leaves the Image as it is.
			if (!string.IsNullOrEmpty(www.error)) {
				yield break;
			}

			Texture2D	texture	=	www.texture;
			GetComponent<Image>().sprite	=	Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));

		}

	}

}
