using System.Collections.Generic;
using UnityEngine;
using Xunit;
using Example;
using soltaLix;
using soltaLix.Tween;

namespace Tests {

	public class PartsTests : Play {

		[Fact]
		public void Job28_AddCash_PaysAfterDelayWithPopup() {
			GarageScene garage = Garage();
			garage.addCash.delay = 1;
			garage.addCash.Add(50);
			Host.Frames(45);
			Assert.Equal(0, Save.player.Cash);
			Host.Frames(10);
			Assert.Equal(50, Save.player.Cash);
			Assert.Equal("+50$", Singleton<MnPlayer>.ins.textPopup.text);
		}

		[Fact]
		public void Job29_Dials_EaseEngineValueIntoTween() {
			DrivingScene d = Drive(1);
			Car.engineRPM = 8000;
			Car.speed = 100;
			Host.Frames(1);
			Assert.Equal(72, d.panelRPM.tween.transform.localEulerAngles.z, 2);
			Assert.Equal(96, d.panelSpeed.tween.transform.localEulerAngles.z, 2);
			Host.Frames(100);
			Assert.Equal(240, d.panelRPM.tween.transform.localEulerAngles.z, 1);
		}

		[Fact]
		public void Job30_Tweens_GatesAndMotorLoop() {
			Host.Boot();
			GameObject go = new GameObject("tween");
			go.SetActive(false);
			TweenLocalPosition tween = go.AddComponent<TweenLocalPosition>();
			tween.to = new Vector3(0, 10, 0);
			go.AddComponent<TweenMotor>();
			go.AddComponent<TweenAuto>();
			go.SetActive(true);
			Host.Frames(60);
			Assert.Equal(Vector3.zero, tween.transform.localPosition);

			tween.SetBaseRatio(2);
			Assert.Equal(Vector3.zero, tween.transform.localPosition);
			tween.canWork = true;
			tween.SetBaseRatio(2);
			Assert.Equal(new Vector3(0, 20, 0), tween.transform.localPosition);
			tween.isClamped = true;
			tween.SetBaseRatio(2);
			Assert.Equal(new Vector3(0, 10, 0), tween.transform.localPosition);

			var heights = new List<int>();
			for (int i = 0; i < 4; i++) {
				Host.Frames(25);
				heights.Add(Mathf.RoundToInt(tween.transform.localPosition.y));
			}
			// Forward over 0-1 s, reverse over 1.5-2.5 s, forward again from 3 s: seen at 1.7, 2.2, 2.7, 3.2 s.
			Assert.Equal(new[] { 8, 3, 0, 2 }, heights);
		}

		[Fact]
		public void Job31_TrafficCar_EasesMovesSpinsAndIsPushed() {
			DrivingScene d = Drive(-1);
			d.traffic.AddSpeedRatio(0.5f);
			d.traffic.AddSpeedRatio(0.5f);
			Host.Frames(100);
			float z = d.traffic.transform.position.z;
			Assert.InRange(z, 10, 20);
			Assert.NotEqual(Vector3.zero, d.traffic.ax[0].localEulerAngles);
			Host.Frames(50);
			Assert.Equal(z + 10, d.traffic.transform.position.z, 0);

			z = d.traffic.transform.position.z;
			d.traffic.Collided();
			Assert.Contains(Mathf.RoundToInt(d.traffic.transform.position.z - z), new[] { 2, 3 });
		}

		[Fact]
		public void Job32_Teleporter_MovesParentOfMatchingCollider() {
			DrivingScene d = Drive(-1);
			Transform car = d.traffic.transform;
			car.position = new Vector3(5, 0, 199);
			Collider teleporter = d.teleporter.GetComponent<Collider>();
			Host.Trigger("OnTriggerEnter", teleporter, d.triggerWay);
			Assert.Equal(new Vector3(5, 0, 199), car.position);
			Host.Trigger("OnTriggerEnter", teleporter, car.GetComponentInChildren<Collider>());
			Assert.Equal(new Vector3(5, 0, 0), car.position);

			d.teleporter.otherNames = new string[0];
			Host.Trigger("OnTriggerEnter", teleporter, d.triggerWay);
			Assert.Equal(new Vector3(5, 0, 0), d.triggerWay.transform.parent.position);
		}

		[Fact]
		public void Job33_TrafficLights_NextWraps() {
			DrivingScene d = Drive(-1);
			d.lights.AllowNext();
			Assert.Equal(new[] { false, true }, System.Array.ConvertAll(d.lights.refs, r => r.activeSelf));
			d.lights.AllowNext();
			Assert.Equal(new[] { true, false }, System.Array.ConvertAll(d.lights.refs, r => r.activeSelf));
		}

		[Fact]
		public void Job34_ColliderWatcher_TracksTellsAndUnlinks() {
			Host.Boot();
			ColliderWatcher a = Watcher("a"), b = Watcher("b");
			var heard = new List<string>();
			a.AddListenerEnter(other => heard.Add("a+" + other.name));
			a.AddListenerExit(other => heard.Add("a-" + other.name));
			b.AddListenerExit(other => heard.Add("b-" + other.name));
			Host.Trigger("OnTriggerEnter", a.GetComponent<Collider>(), b.GetComponent<Collider>());
			Host.Trigger("OnTriggerEnter", a.GetComponent<Collider>(), b.GetComponent<Collider>());
			a.enabled = false;
			Assert.Equal(new[] { "a+b", "b-a", "a-b" }, heard);
			Assert.False(a.GetComponent<Collider>().enabled);
		}

		static ColliderWatcher Watcher(string name) {
			GameObject go = new GameObject(name);
			go.AddComponent<BoxCollider>().isTrigger = true;
			return go.AddComponent<ColliderWatcher>();
		}

	}

}
