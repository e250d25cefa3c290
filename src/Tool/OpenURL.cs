using UnityEngine;
using UnityEngine.EventSystems;

namespace soltaLix.Tool {

	/// <summary>
	/// A click opens url.
	/// </summary>
	public class OpenURL : MonoBehaviour, IPointerClickHandler {

		public string	url;



		public void OnPointerClick(PointerEventData eventData) {

			Application.OpenURL(url);

		}

	}

}
