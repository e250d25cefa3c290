/*
 * Reads and sets Unity's quality level; SetValue fires onRefresh only after the new level is
 * applied, so listeners read the updated value.
 */
using System;
using UnityEngine;

namespace soltaLix {

	public class MnQuality : Singleton<MnQuality> {

		public static Action	onRefresh	=	delegate{};



		public int	valueCurrent	{ get { return QualitySettings.GetQualityLevel(); } }

		public void SetValue(int value) {

			QualitySettings.SetQualityLevel(value);
			onRefresh();

		}

	}

}
