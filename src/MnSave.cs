using soltaLix.Save;

namespace soltaLix {

	/// <summary>
	/// The save, kept in PlayerPrefs: properties write at once, arrays on their Save(), and all is
	/// read back when MnSave wakes. Needs MnAsset awake first, for the count of bodies.
	/// </summary>
	public class MnSave : Singleton<MnSave> {

		[System.NonSerialized]
		public SvSettings	settings;
		[System.NonSerialized]
		public SvPlayer		player;
		[System.NonSerialized]
		public SvMission	mission;
		[System.NonSerialized]
		public SvProfile	profile;
		[System.NonSerialized]
		public SvAsset		asset;



		protected override void Awake() {

			base.Awake();

			settings	=	new SvSettings();
			player		=	new SvPlayer();
			mission		=	new SvMission();
			profile		=	new SvProfile();
			asset		=	new SvAsset(player, Singleton<MnAsset>.ins.dbPart.GetDB("Body").asset.Length);

		}

	}

}
