/*
 * Keeps the player's cash in MnSave and refuses any add that would take it below 0. The timed
 * overload runs a coroutine that waits, then adds, and shows the popup only when the add went
 * through.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace soltaLix {

	public class MnPlayer : Singleton<MnPlayer> {

		public Text		textPopup;



		/// <summary>
		/// Refuses, and changes nothing, when the cash would go below 0.
		/// </summary>
		public bool AddCash(int value) {

			// For example, cash 300 and value -500 give -200, so false is returned and nothing is
			// saved.
			int	cash	=	Singleton<MnSave>.ins.player.Cash + value;
			if (cash < 0) {
				return false;
			}

			Singleton<MnSave>.ins.player.Cash	=	cash;
			return true;

		}

		public void AddCash(int value, bool isPopup, float delay) {

			StartCoroutine(AddCashDelayed(value, isPopup, delay));

		}

		IEnumerator AddCashDelayed(int value, bool isPopup, float delay) {

			yield return new WaitForSeconds(delay);

			if (AddCash(value) && isPopup) {
				textPopup.text	=	"+" + value + "$";
			}

		}

	}

}
