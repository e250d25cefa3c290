/*
 * Pair arrays edited in the inspector; StringByte.Setup rebuilds its unserialized lookup from
 * them, which stays empty until then, while IntTransform only stores pairs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace soltaLix.xDictionary {

	/// <summary>
	/// Pairs set in the inspector; Setup fills dictionary from them.
	/// </summary>
	[Serializable]
	public class StringByte {

		[Serializable]
		public class Pair {
			public string	key;
			public byte		value;
		}

		public Pair[]	_dictionary	=	new Pair[0];

		[NonSerialized]
		public Dictionary<string, byte>	dictionary	=	new Dictionary<string, byte>();



		public void Setup() {

			dictionary	=	new Dictionary<string, byte>();

			for (int i = 0; i < _dictionary.Length; i++) {
				// Indexer assignment keeps the later value for a repeated key instead of throwing;
				// a null key throws.
				dictionary[_dictionary[i].key]	=	_dictionary[i].value;
			}

		}

	}

	[Serializable]
	public class IntTransform {

		[Serializable]
		public class Pair {
			public int			key;
			public Transform	value;
		}

		public Pair[]	_dictionary	=	new Pair[0];

	}

}
