using System;
using UnityEngine;

namespace soltaLix.Save {

	public class SvSettings {

		public byte	Camera	{ get { return (byte)PlayerPrefs.GetInt("settings.Camera", 0); }	set { PlayerPrefs.SetInt("settings.Camera", value); } }
		public byte	Control	{ get { return (byte)PlayerPrefs.GetInt("settings.Control", 0); }	set { PlayerPrefs.SetInt("settings.Control", value); } }
		public byte	Layout	{ get { return (byte)PlayerPrefs.GetInt("settings.Layout", 0); }	set { PlayerPrefs.SetInt("settings.Layout", value); } }

		// Sound is on (1) in a new save.
		public int	Effect	{ get { return PlayerPrefs.GetInt("settings.Effect", 1); }	set { PlayerPrefs.SetInt("settings.Effect", value); } }
		public int	Music	{ get { return PlayerPrefs.GetInt("settings.Music", 1); }	set { PlayerPrefs.SetInt("settings.Music", value); } }

	}

	public class SvPlayer {

		public int	LastBody	{ get { return PlayerPrefs.GetInt("player.LastBody", 0); }	set { PlayerPrefs.SetInt("player.LastBody", value); } }
		public int	Level		{ get { return PlayerPrefs.GetInt("player.Level", 0); }		set { PlayerPrefs.SetInt("player.Level", value); } }
		public int	Score		{ get { return PlayerPrefs.GetInt("player.Score", 0); }		set { PlayerPrefs.SetInt("player.Score", value); } }
		public int	Cash		{ get { return PlayerPrefs.GetInt("player.Cash", 0); }		set { PlayerPrefs.SetInt("player.Cash", value); } }

	}

	public class SvMission {

		public int	Max	{ get { return PlayerPrefs.GetInt("mission.Max", 0); }	set { PlayerPrefs.SetInt("mission.Max", value); } }

		// Missions 0 and 1 are open in a new save: the demo (mission 0) unlocks nothing.
		public bool[]	unlocked	=	SvPrefs.GetBools("mission.unlocked", "11");
		public int[]	score		=	SvPrefs.GetInts("mission.score");



		public void Save() {

			SvPrefs.SetBools("mission.unlocked", unlocked);
			SvPrefs.SetInts("mission.score", score);

		}

	}

	public class SvProfile {

		public string		Name	{ get { return PlayerPrefs.GetString("profile.Name", string.Empty); }	set { PlayerPrefs.SetString("profile.Name", value); } }

		/// <summary>
		/// A picture is no pref: it is kept for this run only.
		/// </summary>
		public Texture2D	Texture;

	}

	public class SvAsset {

		SvPlayer	player;

		/// <summary>
		/// One per body asset; the index is the body's id.
		/// </summary>
		public SvAssetBody[]	body;



		public SvAsset(SvPlayer player, int count) {

			this.player	=	player;

			body	=	new SvAssetBody[count];
			for (int i = 0; i < count; i++) {
				body[i]	=	SvAssetBody.Load((byte)i);
			}

		}

		/// <summary>
		/// Setting stores the body under its id, saves it and makes it the last body.
		/// </summary>
		public SvAssetBody	BodyCurrent {
			get { return body[player.LastBody]; }
			set {
				body[value.id]	=	value;
				value.Save();
				player.LastBody	=	value.id;
			}
		}

	}

	/// <summary>
	/// Arrays as pref strings: bools as "0"/"1" characters, ints separated by commas.
	/// </summary>
	static class SvPrefs {

		public static bool[] GetBools(string key, string valueDefault = "") {

			string	value	=	PlayerPrefs.GetString(key, valueDefault);
			bool[]	array	=	new bool[value.Length];
			for (int i = 0; i < array.Length; i++) {
				array[i]	=	value[i] == '1';
			}
			return array;

		}

		public static void SetBools(string key, bool[] array) {

			char[]	value	=	new char[array.Length];
			for (int i = 0; i < array.Length; i++) {
				value[i]	=	array[i] ? '1' : '0';
			}
			PlayerPrefs.SetString(key, new string(value));

		}

		public static int[] GetInts(string key) {

			string	value	=	PlayerPrefs.GetString(key, string.Empty);
			if (value == string.Empty) {
				return new int[0];
			}
			return Array.ConvertAll(value.Split(','), int.Parse);

		}

		public static void SetInts(string key, int[] array) {

			PlayerPrefs.SetString(key, string.Join(",", array));

		}

	}

}
