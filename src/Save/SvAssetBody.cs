using System;
using System.Collections.Generic;
using UnityEngine;

namespace soltaLix.Save {

	/// <summary>
	/// A saved car: owned, its chosen wheel and colour, and the wheels and colours bought for it.
	/// </summary>
	[Serializable]
	public class SvAssetBody {

		public byte		id;
		public bool		owned;
		public byte		curWheel;
		public byte		curColor;
		public bool[]	wheel	=	new bool[0];
		public bool[]	color	=	new bool[0];



		public static SvAssetBody Load(byte id) {

			string			key		=	"body" + id + ".";
			SvAssetBody		body	=	new SvAssetBody();

			body.id			=	id;
			body.owned		=	PlayerPrefs.GetInt(key + "owned", 0) == 1;
			body.curWheel	=	(byte)PlayerPrefs.GetInt(key + "curWheel", 0);
			body.curColor	=	(byte)PlayerPrefs.GetInt(key + "curColor", 0);
			body.wheel		=	SvPrefs.GetBools(key + "wheel");
			body.color		=	SvPrefs.GetBools(key + "color");

			return body;

		}

		public void Save() {

			string	key	=	"body" + id + ".";

			PlayerPrefs.SetInt(key + "owned", owned ? 1 : 0);
			PlayerPrefs.SetInt(key + "curWheel", curWheel);
			PlayerPrefs.SetInt(key + "curColor", curColor);
			SvPrefs.SetBools(key + "wheel", wheel);
			SvPrefs.SetBools(key + "color", color);

		}

		public SvAssetBody Cloned() {

			SvAssetBody	body	=	(SvAssetBody)MemberwiseClone();

			body.wheel	=	(bool[])wheel.Clone();
			body.color	=	(bool[])color.Clone();

			return body;

		}

		/// <summary>
		/// The part of each builder key: "Body", "Wheel" and "Color".
		/// </summary>
		public Dictionary<string, byte> GetBuilderData() {

			Dictionary<string, byte>	data	=	new Dictionary<string, byte>();

			data["Body"]	=	id;
			data["Wheel"]	=	curWheel;
			data["Color"]	=	curColor;

			return data;

		}

	}

}
