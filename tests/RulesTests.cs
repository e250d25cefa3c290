/*
 * Drives menu, garage and driving scenes through the helpers of the Play base class and checks the
 * rules behind each job: receipts unlock content, unaffordable parts are refused, sliders clamp,
 * saves read back, demo runs pay nothing, spawning branches by mission index, layouts pick their
 * input, park counters clamp, and the GPS stops at its last point. Each test reads shared
 * singletons and the Save state after driving the scene.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using Example;
using soltaLix;
using soltaLix.CityDriving;

namespace Tests {

	/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
	public class RulesTests : Play {

		[Fact]
		public void Purchases_StayUnpaidUntilReceipt() {
			MenuScene menu = Menu();
			Assert.True(Singleton<MnProduct>.ins.isInit);
			// Turning the mission object off and on lets it refresh its lock against the new
			// receipt.
			Singleton<MnProduct>.ins.GetProduct("AllMissions").SetReceiptForTest();
			menu.missions[2].gameObject.SetActive(false);
			menu.missions[2].gameObject.SetActive(true);
			Assert.False(menu.missions[2].refLock.activeSelf);

			GarageScene garage = Garage();
			// Moving to body 1 before the receipt shows a price; moving back to index 0 after it
			// shows the price gone and body 1 kept as LastBody.
			garage.indexBody.IndexAdd(1);
			Assert.True(garage.mnGarage.refObjPrice.activeSelf);
			Singleton<MnProduct>.ins.GetProduct("AllVehicles").SetReceiptForTest();
			garage.indexBody.IndexAdd(0);
			Assert.False(garage.mnGarage.refObjPrice.activeSelf);
			Assert.Equal(1, Save.player.LastBody);
		}

		[Fact]
		public void Parts_RefusedWhenShortFreeAndBoughtNeedNoBuy() {
			GarageScene garage = Garage(150);
			var wheel = garage.wheels.transform.GetChild(1).GetComponent<ButtonWheel>();
			wheel.OnClick();
			garage.mnGarage.OnButtonBuy();
			// Cash still reads 150 after the buy press, so the wheel costs more than that and it
			// stays locked and unequipped.
			Assert.Equal(150, Save.player.Cash);
			Assert.True(wheel.iconLock.activeSelf);
			Assert.Equal(0, Save.asset.BodyCurrent.curWheel);

			var colors = System.Array.ConvertAll(new[] { 0, 1 }, i => garage.colors.transform.GetChild(i).GetComponent<ButtonColor>());
			colors[1].OnClick();
			garage.mnGarage.OnButtonBuy();
			// Colour 1 is chosen and bought, then colour 0 is picked, which needs no purchase.
			colors[0].OnClick();
			Assert.Equal(0, Save.asset.BodyCurrent.curColor);
			colors[1].OnClick();
			garage.mnGarage.OnButtonBuy();
			Assert.Equal(1, Save.asset.BodyCurrent.curColor);
			Assert.Equal(50, Save.player.Cash);
			// With 50 cash, taking 51 would go negative, so AddCash returns false and the balance
			// stays 50.
			Assert.False(Singleton<MnPlayer>.ins.AddCash(-51));
			Assert.Equal(50, Save.player.Cash);
		}

		[Fact]
		public void Powers_TierClassAndSliderClamp() {
			GarageScene garage = Garage();
			Assert.Equal("Class C", garage.powers.infos[1].text);
			// Setting maxspeed to 300 on body 1 pushes the speed slider to its cap of 1, while the
			// label reads 600 Km/h.
			Singleton<MnAsset>.ins.dbPart.GetDB("Body").asset[1].GetComponent<RCC_CarControllerV3>().maxspeed = 300;
			garage.indexBody.IndexAdd(1);
			// The power panel needs a frame to apply the new body.
			Host.Frames(1);
			Assert.Equal(1, garage.powers.sliders[0].value);
			Assert.Equal("600 Km/h", garage.powers.labels[0].text);
		}

		[Fact]
		public void Save_NewSaveDefaultsAndReadBack() {
			GarageScene garage = Garage(300);
			Assert.Equal(new[] { true, true }, Save.mission.unlocked);
			Assert.Equal(new[] { 1, 1 }, new[] { Save.settings.Effect, Save.settings.Music });
			Assert.Equal(0, Save.asset.BodyCurrent.id);

			garage.wheels.transform.GetChild(1).GetComponent<ButtonWheel>().OnClick();
			garage.mnGarage.OnButtonBuy();
			garage.unlockBody.Unlock(1);
			Save.settings.Layout = 1;
			soltaLix.Extension.xArray.Set(ref Save.mission.score, 1, 120, true);
			Save.mission.Save();

			// A new MnSave loads from what was stored: cash 100 rather than 300, plus layout,
			// score, wheel and owned body.
			MnSave fresh = new GameObject("save").AddComponent<MnSave>();
			Assert.Equal(100, fresh.player.Cash);
			Assert.Equal(1, fresh.settings.Layout);
			Assert.Equal(new[] { 0, 120 }, fresh.mission.score);
			Assert.Equal(new[] { false, true }, fresh.asset.BodyCurrent.wheel);
			Assert.Equal(1, fresh.asset.BodyCurrent.curWheel);
			Assert.True(fresh.asset.body[1].owned);
		}

		[Fact]
		public void Result_DemoPaysNothingAndLateSuccessStays() {
			DrivingScene d = Drive(0);
			Assert.True(d.controlUI.refDemoStart.activeSelf);
			Assert.False(d.controlUI.refTimer.activeSelf);
			// The demo run ignores the wall hit: no penalty and no fail screen.
			d.mnAvatar.refBody.gameObject.SendMessage("OnCollisionEnter", new Collision(d.wall));
			Assert.Equal(0, d.mnMission.penalty);
			Assert.False(d.resultUI.refFail.activeSelf);

			CarTrigger("OnTriggerEnter", "triggerPark", d.mission[0].GetComponentInChildren<Collider>());
			// Three hundred frames give the result screen time to appear; the demo shows its own
			// result and leaves cash and Max at 0.
			Host.Frames(300);
			Assert.True(d.resultUI.refDemo.activeSelf);
			Assert.False(d.resultUI.refSuccess.activeSelf);
			Assert.Equal(0, Save.player.Cash);
			Assert.Equal(0, Save.mission.Max);

			d = Drive(1);
			// A success with only 2 time left still ends as success, not fail.
			d.mnMission.time = 2;
			d.resultUI.SetSuccess();
			Host.Frames(300);
			Assert.True(d.resultUI.refSuccess.activeSelf);
			Assert.False(d.resultUI.refFail.activeSelf);
		}

		[Fact]
		public void Spawn_FreeModeAndOwnCarBranches() {
			// Mission -1 is free mode, so GPS, timer and siren stay hidden and the default Hatch
			// body spawns.
			DrivingScene d = Drive(-1);
			Assert.True(d.missionFree.activeSelf);
			Assert.False(d.hudGps.gameObject.activeSelf);
			Assert.False(d.controlUI.refTimer.activeSelf);
			Assert.False(d.siren.gameObject.activeSelf);
			Assert.Equal("Hatch", d.mnAvatar.refBody.GetComponent<AssetBody>().assetName);

			d = Drive(2);
			// Mission 2 uses a custom avatar clone without an AssetBody.
			Assert.Equal("AvatarCustom(Clone)", d.mnAvatar.refBody.name);
			Assert.Null(d.mnAvatar.refBody.GetComponent<AssetBody>());
			Assert.True(d.mission[2].activeSelf);
		}

		[Fact]
		public void Control_OtherLayoutsLeaveGyroOff() {
			var heard = new List<string>();
			System.Action wheel = () => heard.Add("SteeringWheel");
			// The listener is added before Drive so the broadcast sent during setup is heard;
			// finally removes it so it cannot leak into later tests.
			Messenger.AddListener("SteeringWheel", wheel);
			try {
				Drive(1, () => Save.settings.Control = 4);
			} finally {
				Messenger.RemoveListener("SteeringWheel", wheel);
			}
			Assert.Equal(new[] { "SteeringWheel" }, heard);
			Assert.False(Singleton<soltaLix.xInput.MnInputGyro>.ins.enabled);
			// The tilt is ignored because the gyro is off, so steering follows the -1 axis within
			// two decimal places.
			Input.acceleration = new Vector3(1, 0, 0);
			Input.SetAxis("Horizontal", -1);
			Host.Frames(50);
			Assert.Equal(-1, Car.steerInput, 2);
		}

		[Fact]
		public void Park_CounterClampsAtZeroAndNeedsFour() {
			DrivingScene d = Drive(1);
			Collider bay = d.areaPark.GetComponent<Collider>();
			Car.speed = 5;
			// An exit with no prior enter leaves the counter at 0 rather than -1.
			CarTrigger("OnTriggerExit", "triggerPark", bay);
			Assert.Equal(0, d.areaPark.countTrigger);
			List<Collider> parks = CarColliders("triggerPark");
			// Three of the car's park colliders at speed 0 are one short of four, so the area
			// stays white and no success shows.
			for (int i = 0; i < 3; i++) Host.Trigger("OnTriggerEnter", bay, parks[i]);
			Car.speed = 0;
			Host.Frames(2);
			Assert.Equal(Color.white, d.areaPark.spriteArea.color);
			Assert.False(d.resultUI.refSuccess.activeSelf);
		}

		[Fact]
		public void TrafficRules_SameFacingRedLightAndLastGpsPoint() {
			DrivingScene d = Drive(2);
			// A red light entered while facing the same way adds no penalty.
			CarTrigger("OnTriggerEnter", "triggerBody", d.triggerLightRed);
			Assert.Equal(0, d.mnMission.penalty);

			MnGPS gps = Singleton<MnGPS>.ins;
			// Four calls go past the end, yet the current point stays on the last one, index 2,
			// and it remains active.
			for (int i = 0; i < 4; i++) gps.NextPoint();
			Assert.Same(gps.points[2], gps.pointCurrent);
			Assert.True(gps.points[2].gameObject.activeSelf);
		}

	}

}
