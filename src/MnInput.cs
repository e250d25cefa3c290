using System.Collections.Generic;
using UnityEngine;

namespace soltaLix {

	/// <summary>
	/// Reads the input axes; a value set by a control stands before the engine's axis.
	/// </summary>
	public static class MnInput {

		static Dictionary<string, float>	values	=	new Dictionary<string, float>();



		public static float KeyGetValue(string key) {

			float	value;
			if (values.TryGetValue(key, out value)) {
				return value;
			}

			return Input.GetAxis(key);

		}

		public static void KeySetValue(string key, float value) {

			values[key]	=	value;

		}

		public static void KeyRelease(string key) {

			values.Remove(key);

		}

	}

}
