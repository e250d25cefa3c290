/*
 * Drives the end-of-mission windows. A failure shows the fail window and, only on the first
 * failure, an offer of extra life or extra time. A success with mission id 0 shows the demo
 * window. Any other id runs two coroutines side by side: one counts the itemized rewards in
 * one-second stages, and the other counts total cash and score over five seconds. The second then
 * pays the cash, saves the best score, reports the player's running score and unlocks the next
 * mission.
 */
using UnityEngine;
using System.Collections;

namespace soltaLix.CityDriving
{
	public class MnResultUI : Singleton<MnResultUI>
	{
		[Header("Window")]
		public GameObject refFail;
		public GameObject refSuccess;
		public GameObject refDemo;

		[Header("WnFail")]
		public GameObject refExtraLife;
		public GameObject refExtraTime;

		[Header("WnSuccess")]
		public UnityEngine.UI.Text valueSpeedMax;
		public UnityEngine.UI.Text cashSpeedMax;
		public UnityEngine.UI.Text valueDistance;
		public UnityEngine.UI.Text cashDistance;
		public UnityEngine.UI.Text valueTime;
		public UnityEngine.UI.Text cashTime;
		public UnityEngine.UI.Text valuePenalty;
		public UnityEngine.UI.Text cashPenalty;
		public UnityEngine.UI.Text cashMission;
		public UnityEngine.UI.Text cashTotal;
		public UnityEngine.UI.Text scoreTotal;
		public GameObject refNewRecord;
		public GameObject refAnimFinish;

		/// <summary>
		/// Counts SetFail calls for this component's lifetime; nothing here resets it, so an offer
		/// can appear only once.
		/// </summary>
		private int failCount;

		/// <summary>
		/// Hides all three windows so that each result call shows exactly one.
		/// </summary>
		private void DisableAll()
		{
			refDemo.SetActive(false);
			refFail.SetActive(false);
			refSuccess.SetActive(false);
		}

		/// <summary>
		/// Raises the saved highest mission to the next index if it is lower, flags that index as
		/// unlocked, saves, and sets the player's level to the highest mission, so replaying an
		/// earlier mission never lowers it.
		/// </summary>
		private void UnlockMissionNext()
		{
			if(Singleton<MnSave>.ins.mission.Max < MnMission.indexCurrent+1)
			{
				Singleton<MnSave>.ins.mission.Max = MnMission.indexCurrent+1;
			}

			soltaLix.Extension.xArray.Set<bool>(ref Singleton<MnSave>.ins.mission.unlocked, MnMission.indexCurrent+1, true, true);
			Singleton<MnSave>.ins.mission.Save();
			Singleton<MnSave>.ins.player.Level = Singleton<MnSave>.ins.mission.Max;
		}

		public void SetFail()
		{
			DisableAll();
			refFail.SetActive(true);
			failCount++;
			SetLifeReward();
		}

		/// <summary>
		/// Hides both offers first, and from the second failure on they stay hidden. Otherwise,
		/// remaining time above zero offers an extra life, and time at or below zero offers extra
		/// time.
		/// </summary>
		private void SetLifeReward()
		{
			refExtraLife.SetActive(false);
			refExtraTime.SetActive(false);
			if(failCount > 1 )
			{
				return;
			}

			refExtraLife.SetActive( Singleton<MnMission>.ins.time > 0 );
			refExtraTime.SetActive( Singleton<MnMission>.ins.time <= 0 );
		}

		public void SetSuccess()
		{
			DisableAll();
			Singleton<MnControlUI>.ins.enabled = false;

			if(MnMission.asset.id == 0)
			{
				refDemo.SetActive(true);
			}
			else
			{
				StartCoroutine(AnimWnSuccess());
				StartCoroutine(AnimWnValue());
			}
		}

		public void ButtonMissionNext()
		{
			// Wraps to the first mission after the last: with 5 missions, index 4 becomes
			// Repeat(5, 5) = 0.
			MnMission.indexCurrent = (int)Mathf.Repeat( MnMission.indexCurrent + 1, Singleton<MnAsset>.ins.dbAsset.GetDB("Mission").asset.Length);
			MnMission.asset = Singleton<MnAsset>.ins.dbAsset.GetDB("Mission").GetByIndex(MnMission.indexCurrent) as AssetMission;
		}

		public void ButtonMissionSame()
		{

		}

		private IEnumerator AnimWnSuccess()
		{
			float timeCurrent = 0;
			float timeMax = 5;
			float timeNormal = 0;

			float totalMoneyFloat = 0;
			// Example: speedMax 80 gives 280, distance 2 gives 50, time 30 at priceTime 10 gives
			// 300, one penalty takes away 100, and a price of 500 is added. That makes 1030 cash
			// and a score of ceil(515) = 515. These rates match the per-line counts in
			// AnimWnValue.
			totalMoneyFloat += Singleton<MnMission>.ins.speedMax *3.5f;
			totalMoneyFloat += Singleton<MnMission>.ins.distance * 25;
			totalMoneyFloat += Singleton<MnMission>.ins.time * MnMission.asset.priceTime;
			totalMoneyFloat -= Singleton<MnMission>.ins.penalty*100;
			totalMoneyFloat += MnMission.asset.price;
			int totalMoney = Mathf.CeilToInt(totalMoneyFloat);
			int tempScore = Mathf.CeilToInt(totalMoney*0.5f);

			// Only the cash is floored at zero; tempScore is derived above, before this floor.
			if(totalMoney < 0)
				totalMoney = 0;

			refSuccess.SetActive(true);
			Messenger<bool>.Broadcast("LoopCoin", true);
			yield return new WaitForEndOfFrame();

			while(timeCurrent < timeMax)
			{
				timeCurrent += MnTime.unscaledDeltaTime;
				timeNormal = timeCurrent/timeMax;
				// Mathf.Lerp clamps its fraction to 1, so the pass that pushes timeCurrent past
				// timeMax still writes the exact final values.
				scoreTotal.text = Mathf.Lerp(0, tempScore, timeNormal).ToString("F0");
				cashTotal.text = Mathf.Lerp(0, totalMoney, timeNormal).ToString("F0");
				yield return new WaitForEndOfFrame();
			}
			Messenger<bool>.Broadcast("LoopCoin", false);

			yield return new WaitForEndOfFrame();
			// Cash is added only after the five-second count ends.
			Singleton<MnPlayer>.ins.AddCash(totalMoney);


			refAnimFinish.SetActive(true);
			yield return new WaitForEndOfFrame();
			// Compares against the stored score before keeping the better of the two, so an equal
			// score also counts as a record.
			refNewRecord.SetActive( tempScore >= soltaLix.Extension.xArray.Get<int>( Singleton<MnSave>.ins.mission.score, MnMission.asset.id ) );
			soltaLix.Extension.xArray.Set<int>( ref Singleton<MnSave>.ins.mission.score, MnMission.asset.id, Mathf.Max(tempScore, soltaLix.Extension.xArray.Get<int>( Singleton<MnSave>.ins.mission.score, MnMission.asset.id )), true );
			Singleton<MnSave>.ins.mission.Save();
			Singleton<MnSave>.ins.player.Score += tempScore;
			Singleton<MnSocial>.ins.ReportScore("Leaderboard", Singleton<MnSave>.ins.player.Score);

			yield return new WaitForEndOfFrame();
			UnlockMissionNext();

			yield return null;
		}

		/// <summary>
		/// Counts the five reward lines one after another, one second each, so the breakdown ends
		/// about when the five-second total count in AnimWnSuccess does.
		/// </summary>
		private IEnumerator AnimWnValue()
		{
			float timeCurrent = 0;
			float timeMax = 1;
			float timeNormal = 0;

			timeCurrent = 0;
			timeNormal = 0;
			while(timeCurrent < timeMax)
			{
				timeCurrent += MnTime.unscaledDeltaTime;
				timeNormal = timeCurrent/timeMax;
				valueSpeedMax.text = Mathf.Lerp(0, Singleton<MnMission>.ins.speedMax, timeNormal).ToString("F1") + " KM/H";
				cashSpeedMax.text = Mathf.Lerp(0,Singleton<MnMission>.ins.speedMax * 3.5f, timeNormal).ToString("F0");
				yield return new WaitForEndOfFrame();
			}

			timeCurrent = 0;
			timeNormal = 0;
			while(timeCurrent < timeMax)
			{
				timeCurrent += MnTime.unscaledDeltaTime;
				timeNormal = timeCurrent/timeMax;
				valueDistance.text = Mathf.Lerp(0, Singleton<MnMission>.ins.distance, timeNormal).ToString("F1") + " KM";
				cashDistance.text = Mathf.Lerp(0, Singleton<MnMission>.ins.distance*25, timeNormal).ToString("F0");
				yield return new WaitForEndOfFrame();
			}

			timeCurrent = 0;
			timeNormal = 0;
			while(timeCurrent < timeMax)
			{
				timeCurrent += MnTime.unscaledDeltaTime;
				timeNormal = timeCurrent/timeMax;
				valueTime.text = Mathf.Lerp(0, Singleton<MnMission>.ins.time, timeNormal).ToString("F1") + " S";
				cashTime.text = Mathf.Lerp(0, Singleton<MnMission>.ins.time*MnMission.asset.priceTime, timeNormal).ToString("F0");
				yield return new WaitForEndOfFrame();
			}

			timeCurrent = 0;
			timeNormal = 0;
			while(timeCurrent < timeMax)
			{
				timeCurrent += MnTime.unscaledDeltaTime;
				timeNormal = timeCurrent/timeMax;
				valuePenalty.text = Mathf.Lerp(0, Singleton<MnMission>.ins.penalty, timeNormal).ToString("F0");
				// The penalty line gets a leading minus, matching the subtraction in the total.
				cashPenalty.text = "-" + Mathf.Lerp(0, Singleton<MnMission>.ins.penalty *100, timeNormal).ToString("F0");
				yield return new WaitForEndOfFrame();
			}

			timeCurrent = 0;
			timeNormal = 0;
			while(timeCurrent < timeMax)
			{
				timeCurrent += MnTime.unscaledDeltaTime;
				timeNormal = timeCurrent/timeMax;
				cashMission.text = Mathf.Lerp(0, MnMission.asset.price, timeNormal).ToString("F0");
				yield return new WaitForEndOfFrame();
			}

			yield return null;
		}
	}
}
