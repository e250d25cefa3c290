/*
 * On scene start, activates the object for the chosen mission and logs a matching screen name.
 * That is the free-mode object when MnMission.mode is 0, otherwise the entry of mission indexed by
 * the mission asset's id. It then spawns the player's avatar at the mission's spawn point and
 * hands it to MnAvatar.
 */
using UnityEngine;
using soltaLix.Builder;

namespace soltaLix.CityDriving
{
	public class MnScene : Singleton<MnScene>
	{
		public GameObject missionFree;
		public GameObject[] mission;

		protected void Awake()
		{
			base.Awake();
		}

		private void Start()
		{
			SetMission();
			SpawnClientAvatar();
		}

		public void SetMission()
		{
			if(MnMission.mode == 0)	//Free Mode
			{
				missionFree.SetActive(true);
				Singleton<MnAnalytics>.ins.LogScreen("Mission_FreeMode");
			}
			
			else	//Event Mode
			{
				mission[MnMission.asset.id].SetActive(true);
				Singleton<MnAnalytics>.ins.LogScreen("Mission_" + MnMission.asset.id);
			}
		}

		private void SpawnClientAvatar()
		{
			Debug.Log("SpawnClientAvatar");
			GameObject avatar = null;

			// Mission assets with mode 1 use the custom base prefab as is; otherwise the base
			// prefab is built from the saved current body's part data.
			if(MnMission.asset != null && MnMission.asset.mode == 1)
			{
				avatar = Instantiate(Singleton<MnAsset>.ins.avatarBaseCustom, Singleton<MnMission>.ins.pointSpawn.position, Singleton<MnMission>.ins.pointSpawn.rotation);
			}
			else
			{
				avatar = Instantiate(Singleton<MnAsset>.ins.avatarBase, Singleton<MnMission>.ins.pointSpawn.position, Singleton<MnMission>.ins.pointSpawn.rotation);
				BuilderData builder = avatar.GetComponent<BuilderData>();
				builder.keyPart.dictionary = Singleton<MnSave>.ins.asset.BodyCurrent.GetBuilderData();
				builder.TryBuildBase();
			}

			Singleton<MnAvatar>.ins.SetAvatar(avatar);
		}
	}
}
