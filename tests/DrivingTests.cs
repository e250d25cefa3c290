/*
 * Plays the driving scene end to end: each test starts a mission with Drive, feeds input, clicks,
 * frames and trigger messages, and checks the car, the mission counters and the UI. Host.Frames
 * advances simulated time, and the pause test shows that 50 frames take one second off the timer;
 * the time figures below rely on that rate. Saves, Messenger listeners and static flags outlive a
 * test, so listeners are removed in a finally block or right after use.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using Example;
using soltaLix;
using soltaLix.CityDriving;

namespace Tests {

	public class DrivingTests : Play {

		[Fact]
		public void Spawn_BuildsSavedCarAndSetsUpControls() {
			var heard = new List<string>();
			System.Action gyro = () => heard.Add("Gyro");
			// Added before Drive so it hears the Gyro message sent while the scene starts. The
			// finally removes it even if Drive throws, because the static Messenger would
			// otherwise keep it for later tests.
			Messenger.AddListener("Gyro", gyro);
			DrivingScene d;
			try {
				// The setup action runs inside Drive, so body 1 is owned and chosen before the car
				// spawns as Sport.
				d = Drive(1, () => { Save.asset.body[1].owned = true; Save.player.LastBody = 1; });
			} finally {
				Messenger.RemoveListener("Gyro", gyro);
			}
			Assert.True(d.mission[1].activeSelf);
			Assert.False(d.missionFree.activeSelf);
			Assert.Equal("Sport", d.mnAvatar.refBody.GetComponent<AssetBody>().assetName);
			Assert.Equal(new Vector3(0, 0, -20), d.mnAvatar.refBody.transform.position);
			Assert.True(d.mnAvatar.refBody.isMine);
			Assert.True(d.controlUI.refTimer.activeSelf);
			Assert.False(d.controlUI.refDemoStart.activeSelf);
			Assert.Equal("You didn't fasten your seatbelt", d.controlUI.textInfo.text);
			Assert.Equal(new[] { "Gyro" }, heard);
			Assert.True(Singleton<soltaLix.xInput.MnInputGyro>.ins.enabled);
			Assert.True(d.controlUI.consoleOuter[1].activeSelf);
			Assert.False(d.controlUI.consoleOuter[0].activeSelf);
		}

		[Fact]
		public void Drive_InputReachesCarAndMissionCounts() {
			DrivingScene d = Drive(1);
			// Tilt steers, Vertical gives gas and Jump pulls the handbrake. With Gear at -1 the
			// same Vertical input brakes instead, starting from the next frame.
			Input.acceleration = new Vector3(0.5f, 0, 0);
			Input.SetAxis("Vertical", 1);
			Input.SetAxis("Jump", 1);
			Input.SetAxis("Gear", 1);
			Car.speed = 100;
			// 50 frames make one second, so speed 100 held that long is expected to add a distance
			// of 1 and set the top speed.
			Host.Frames(50);
			Assert.Equal(0.5f, Car.steerInput, 2);
			Assert.Equal(1, Car.gasInput, 2);
			Assert.Equal(0, Car.brakeInput);
			Assert.Equal(1, Car.handbrakeInput, 2);
			Assert.Equal(1, d.mnMission.distance, 2);
			Assert.Equal(100, d.mnMission.speedMax);

			Input.SetAxis("Gear", -1);
			Host.Frames(1);
			Assert.Equal(0, Car.gasInput);
			Assert.Equal(1, Car.brakeInput, 2);
		}

		[Fact]
		public void Camera_RestoresCyclesAndCustomises() {
			// Saved before the scene builds, so the camera starts on the inner pivot; one click
			// cycles it back to 0.
			DrivingScene d = Drive(1, () => Save.settings.Camera = 1);
			Assert.Equal("camInner", d.mnCamera.pivotCamera.parent.name);
			Assert.True(d.controlUI.refCameraInner.activeSelf);

			Host.Click(d.buttonCamera);
			Assert.Equal(0, Save.settings.Camera);
			Assert.Equal("camOuter", d.mnCamera.pivotCamera.parent.name);
			Assert.False(d.controlUI.refCameraInner.activeSelf);

			RccCamera rcc = d.mnCamera.point[0].GetComponent<RccCamera>();
			Assert.Equal(new[] { 4f, 2.5f }, new[] { rcc.distance, rcc.height });
		}

		[Fact]
		public void CarButtons_LightsSignalsSirenSeatbelt() {
			DrivingScene d = Drive(2);
			var lights = new List<string>();
			// Each click steps the lights: low beam, then high beam, then off.
			for (int i = 0; i < 3; i++) {
				Host.Click(d.buttonLight);
				lights.Add(Car.lowBeamHeadLightsOn + "/" + Car.highBeamHeadLightsOn);
			}
			Assert.Equal(new[] { "True/False", "False/True", "False/False" }, lights);

			d.signalLeft.OnClick();
			Assert.Equal(RCC_CarControllerV3.IndicatorsOn.Left, Car.indicatorsOn);
			// The indicator blinks: it is lit 10 frames (0.2 s) in and dark 20 frames later. A
			// second click on the same side turns the indicators off.
			Host.Frames(10);
			Assert.True(d.signalLeft.refObject.activeSelf);
			Host.Frames(20);
			Assert.False(d.signalLeft.refObject.activeSelf);
			d.signalRight.OnClick();
			Assert.Equal(RCC_CarControllerV3.IndicatorsOn.Right, Car.indicatorsOn);
			d.signalRight.OnClick();
			Assert.Equal(RCC_CarControllerV3.IndicatorsOn.Off, Car.indicatorsOn);

			// ButtonSiren.isActive is static and may be left flipped by an earlier test, so the
			// checks compare with !before. heard starts at before, so a missing message fails the
			// check.
			bool before = soltaLix.CityDriving.Button.ButtonSiren.isActive, heard = before;
			System.Action<bool> siren = value => heard = value;
			Messenger<bool>.AddListener("ButtonSiren", siren);
			Host.Click(d.siren);
			Messenger<bool>.RemoveListener("ButtonSiren", siren);
			Assert.True(d.siren.gameObject.activeSelf);
			Assert.Equal(!before, heard);
			Assert.Equal(!before, d.siren.refObject.activeSelf);

			Host.Click(d.seatbelt);
			Assert.Equal("", d.controlUI.textInfo.text);
			Assert.False(d.controlUI.refInfo.activeSelf);
			Assert.False(d.seatbelt.refObject.activeSelf);

			// A fresh mission-1 drive plus another click must leave the shared flag at !before,
			// not flip it back.
			d = Drive(1);
			Host.Click(d.siren);
			Assert.Equal(!before, soltaLix.CityDriving.Button.ButtonSiren.isActive);
		}

		[Fact]
		public void Pause_StopsAndRestartsTimer() {
			DrivingScene d = Drive(1);
			float time = d.mnMission.time;
			// While paused, 50 frames leave the timer alone; once resumed, they take exactly 1
			// second off.
			Host.Click(d.pause);
			Host.Frames(50);
			Assert.Equal(time, d.mnMission.time);
			Host.Click(d.pause);
			Host.Frames(50);
			Assert.Equal(time - 1, d.mnMission.time, 2);
		}

		[Fact]
		public void TimeAndCrashes_FailWithOffersOnce() {
			DrivingScene d = Drive(1);
			// SendMessage invokes the body's OnCollisionEnter as a crash. That gives one penalty,
			// and the fail screen offers an extra life but not extra time.
			d.mnAvatar.refBody.gameObject.SendMessage("OnCollisionEnter", new Collision(d.wall));
			Assert.Equal(1, d.mnMission.penalty);
			Assert.True(d.resultUI.refFail.activeSelf);
			Assert.True(d.resultUI.refExtraLife.activeSelf);
			Assert.False(d.resultUI.refExtraTime.activeSelf);

			// 0.01 s runs out within two 0.02 s frames. At zero the controls turn off and neither
			// offer is shown a second time.
			d.mnMission.time = 0.01f;
			Host.Frames(2);
			Assert.Equal("0", d.controlUI.textTimer.text);
			Assert.False(d.controlUI.enabled);
			Assert.False(d.resultUI.refExtraLife.activeSelf);
			Assert.False(d.resultUI.refExtraTime.activeSelf);

			// Buying 30 s restarts the clock: 50 frames later, 29 remain.
			d.extraTime.Add(30);
			Host.Frames(50);
			Assert.Equal(29, d.mnMission.time, 2);
		}

		[Fact]
		public void Parking_SensorHintColourThenSuccess() {
			DrivingScene d = Drive(1);
			Collider bay = d.areaPark.GetComponent<Collider>();
			// Entering at speed 5 shows the hint, the sensor and a green bay, but no success.
			// Re-entering and stopping at speed 0 succeeds on the next frame.
			Car.speed = 5;
			CarTrigger("OnTriggerEnter", "triggerPark", bay);
			Host.Frames(2);
			Assert.Equal("Park here perfectly", d.controlUI.textInfo.text);
			Assert.True(d.controlUI.refSensor.activeSelf);
			Assert.True(d.mnAvatar.refBody.sensorPark.gameObject.activeSelf);
			Assert.Equal(Color.green, d.areaPark.spriteArea.color);
			Assert.False(d.resultUI.refSuccess.activeSelf);

			CarTrigger("OnTriggerExit", "triggerPark", bay);
			Assert.Equal("", d.controlUI.textInfo.text);
			Assert.False(d.controlUI.refSensor.activeSelf);
			Assert.Equal(Color.white, d.areaPark.spriteArea.color);
			Assert.True(d.areaPark.refIndicator.activeSelf);

			CarTrigger("OnTriggerEnter", "triggerPark", bay);
			Car.speed = 0;
			Host.Frames(1);
			Assert.True(d.resultUI.refSuccess.activeSelf);
			Assert.False(d.controlUI.refSensor.activeSelf);
		}

		[Fact]
		public void ParkSensor_RatiosPitchAndColours() {
			DrivingScene d = Drive(1);
			Car.speed = 5;
			CarTrigger("OnTriggerEnter", "triggerPark", d.areaPark.GetComponent<Collider>());
			var sensor = d.mnAvatar.refBody.sensorPark;
			// At z = 30 the front ratio is 0 and the back ratio 1, giving pitch 1.2 and images red
			// then green. At z = 28 the front ratio is about 0.46 and the pitch is 1.
			d.mnAvatar.refBody.transform.position = new Vector3(0, 0, 30);
			Host.Frames(1);
			Assert.Equal(0, sensor.ratioFront);
			Assert.Equal(1, sensor.ratioBack);
			Assert.Equal(1.2f, sensor.audioSource.pitch);
			Assert.Equal(Color.red, d.sensorUI.image[0].color);
			Assert.Equal(Color.green, d.sensorUI.image[1].color);

			d.mnAvatar.refBody.transform.position = new Vector3(0, 0, 28);
			Host.Frames(1);
			Assert.Equal(0.46f, sensor.ratioFront, 3);
			Assert.Equal(1, sensor.audioSource.pitch);
		}

		[Fact]
		public void WaitZone_CountsDownThenFinishes() {
			DrivingScene d = Drive(2);
			// Passing the GPS trigger first moves the route on one point before the wait zone is
			// entered.
			CarTrigger("OnTriggerEnter", "triggerBody", d.triggerGps);
			Collider zone = d.areaWait.GetComponent<Collider>();
			CarTrigger("OnTriggerEnter", "triggerBody", zone);
			Assert.Equal(Color.green, d.areaWait.spriteArea.color);
			Assert.False(d.areaWait.refIndicator.activeSelf);

			CarTrigger("OnTriggerStay", "triggerBody", zone);
			Assert.Equal("Wait here\n3", d.controlUI.textInfo.text);
			CarTrigger("OnTriggerExit", "triggerBody", zone);
			Assert.False(d.controlUI.refInfo.activeSelf);
			Assert.True(d.areaWait.refIndicator.activeSelf);
			Assert.Equal(Color.white, d.areaWait.spriteArea.color);

			CarTrigger("OnTriggerEnter", "triggerBody", zone);
			// 150 frames of staying make 3 seconds, enough for the countdown from 3. The hint
			// clears, the route reaches point 2 and the mission succeeds.
			for (int i = 0; i < 150; i++) {
				Host.Frames(1);
				CarTrigger("OnTriggerStay", "triggerBody", zone);
			}
			Assert.Equal("", d.controlUI.textInfo.text);
			Assert.Same(Singleton<MnGPS>.ins.points[2], Singleton<MnGPS>.ins.pointCurrent);
			Assert.True(d.resultUI.refSuccess.activeSelf);
		}

		[Fact]
		public void Gps_PointArrowDistanceAndNext() {
			DrivingScene d = Drive(2);
			MnGPS gps = Singleton<MnGPS>.ins;
			Assert.True(gps.points[0].gameObject.activeSelf);
			Assert.False(gps.points[1].gameObject.activeSelf);
			Assert.Equal(70, ArrowGps.distance, 3);
			Assert.Equal("70 m", d.hudGps.textDistance.text);
			Assert.True(d.hudGps.refArrow.gameObject.activeSelf);

			// Yaw 170 puts the first point behind the car: the arrow angle reads 180 and the back
			// arrow replaces the forward one.
			d.mnAvatar.refBody.transform.rotation = Quaternion.Euler(0, 170, 0);
			Host.Frames(2);
			Assert.Equal(180, ArrowGps.eulerGps90.z, 3);
			Assert.False(d.hudGps.refArrow.gameObject.activeSelf);
			Assert.True(d.hudGps.refArrowBack.gameObject.activeSelf);

			CarTrigger("OnTriggerEnter", "triggerBody", d.triggerGps);
			Assert.Same(gps.points[1], gps.pointCurrent);
			Assert.False(gps.points[0].gameObject.activeSelf);
		}

		[Fact]
		public void TrafficRules_RedLightFacingIsPenalty() {
			DrivingScene d = Drive(1);
			// The red-light trigger is turned 180 degrees before the car enters it, and that entry
			// is expected to cost one penalty.
			d.triggerLightRed.transform.rotation = Quaternion.Euler(0, 180, 0);
			CarTrigger("OnTriggerEnter", "triggerBody", d.triggerLightRed);
			Assert.Equal(1, d.mnMission.penalty);
		}

		[Fact]
		public void Success_TalliesPaysRecordsAndUnlocks() {
			DrivingScene d = Drive(1);
			d.mnMission.speedMax = 80;
			d.mnMission.distance = 2;
			d.mnMission.time = 30;
			d.mnMission.penalty = 1;
			// 300 frames (6 s) let the tally finish. The expected figures are: 30 s earns 60 cash,
			// one penalty costs 100, and the 790 total gives a score of 395, half of it. That
			// score is saved, posted to the leaderboard and unlocks mission 2.
			d.resultUI.SetSuccess();
			Host.Frames(300);
			Assert.Equal(new[] { "790", "395", "80.0 KM/H", "-100" }, new[] { d.resultUI.cashTotal.text, d.resultUI.scoreTotal.text, d.resultUI.valueSpeedMax.text, d.resultUI.cashPenalty.text });
			Assert.Equal(new[] { "30.0 S", "60" }, new[] { d.resultUI.valueTime.text, d.resultUI.cashTime.text });
			Assert.True(d.resultUI.refNewRecord.activeSelf);
			Assert.Equal(790, Save.player.Cash);
			Assert.Equal(395, Save.mission.score[1]);
			Assert.Equal(395, Save.player.Score);
			Assert.Equal(395, Singleton<MnSocial>.ins.scores["Leaderboard"]);
			Assert.True(Save.mission.unlocked[2]);
			Assert.Equal(2, Save.mission.Max);
			Assert.Equal(2, Save.player.Level);

			// Two more penalties cut the score by 100 to 295. Because that is below the stored
			// 395, it sets no record and the saved score stays.
			d.mnMission.penalty = 3;
			d.resultUI.SetSuccess();
			Host.Frames(300);
			Assert.Equal("295", d.resultUI.scoreTotal.text);
			Assert.False(d.resultUI.refNewRecord.activeSelf);
			Assert.Equal(395, Save.mission.score[1]);
		}

		[Fact]
		public void NextMission_MovesAndWraps() {
			DrivingScene d = Drive(2);
			// From mission 2 the next mission wraps to index 0; one more step lands on the mission
			// named Park.
			d.resultUI.ButtonMissionNext();
			Assert.Equal(0, MnMission.indexCurrent);
			Assert.Equal(0, MnMission.asset.id);
			d.resultUI.ButtonMissionNext();
			Assert.Equal("Park", MnMission.asset.assetName);
		}

	}

}
