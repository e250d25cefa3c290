// Stand-in for the sign-in service: always signed out, with an empty profile.
using System;
using UnityEngine;
using soltaLix;

public class MnFacebook : Singleton<MnFacebook> {

	public class Profile {
		public string		name	=	string.Empty;
		public Texture2D	texture;
		public Action		onRefresh	=	delegate{};
	}

	[NonSerialized]
	public Profile	profile	=	new Profile();

}
