/*
 * Tests the reusable parts on their own or inside a scene: delayed cash, dashboard dials, tweens,
 * traffic cars, teleporters, traffic lights and collider watchers. Times rely on 50 frames per
 * second of simulated time, which matches the tween loop comment placing 85 frames at 1.7 s. Parts
 * are added to inactive objects and then activated, so every component and field is set before
 * they start.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using Example;
using soltaLix;
using soltaLix.Tween;

namespace Tests {

	public class PartsTests : Play {

		[Fact]
		public void AddCash_PaysAfterDelayWithPopup() {
			GarageScene garage = Garage();
			// With a 1 s delay, 45 frames (0.9 s) pay nothing, and 10 more frames (1.1 s in) pay
			// 50 with a popup.
			garage.addCash.delay = 1;
			garage.addCash.Add(50);
			Host.Frames(45);
			Assert.Equal(0, Save.player.Cash);
			Host.Frames(10);
			Assert.Equal(50, Save.player.Cash);
			Assert.Equal("+50$", Singleton<MnPlayer>.ins.textPopup.text);
		}

		[Fact]
		public void Dials_EaseEngineValueIntoTween() {
			DrivingScene d = Drive(1);
			Car.engineRPM = 8000;
			Car.speed = 100;
			// After one frame the RPM needle is at 72, 30% of the 240 it settles on after 100 more
			// frames, so the dials ease toward the value.
			Host.Frames(1);
			Assert.Equal(72, d.panelRPM.tween.transform.localEulerAngles.z, 2);
			Assert.Equal(96, d.panelSpeed.tween.transform.localEulerAngles.z, 2);
			Host.Frames(100);
			Assert.Equal(240, d.panelRPM.tween.transform.localEulerAngles.z, 1);
		}

		[Fact]
		public void Tweens_GatesAndMotorLoop() {
			Host.Boot();
			GameObject go = new GameObject("tween");
			go.SetActive(false);
			TweenLocalPosition tween = go.AddComponent<TweenLocalPosition>();
			tween.to = new Vector3(0, 10, 0);
			go.AddComponent<TweenMotor>();
			go.AddComponent<TweenAuto>();
			go.SetActive(true);
			// canWork is not set here, and the 60 frames of motor and auto play leave the tween at
			// zero. SetBaseRatio is ignored until canWork is set.
			Host.Frames(60);
			Assert.Equal(Vector3.zero, tween.transform.localPosition);

			tween.SetBaseRatio(2);
			Assert.Equal(Vector3.zero, tween.transform.localPosition);
			tween.canWork = true;
			// Unclamped, ratio 2 goes past the end to y = 20; with isClamped it gives the end
			// value 10.
			tween.SetBaseRatio(2);
			Assert.Equal(new Vector3(0, 20, 0), tween.transform.localPosition);
			tween.isClamped = true;
			tween.SetBaseRatio(2);
			Assert.Equal(new Vector3(0, 10, 0), tween.transform.localPosition);

			var heights = new List<int>();
			// Worked example: at 1.7 s the reverse is 0.2 s in, so y = 10 × 0.8 = 8; at 2.2 s, y =
			// 3; at 3.2 s the new forward run is 0.2 s in, so y = 2.
			for (int i = 0; i < 4; i++) {
				Host.Frames(25);
				heights.Add(Mathf.RoundToInt(tween.transform.localPosition.y));
			}
			// Forward over 0-1 s, reverse over 1.5-2.5 s, forward again from 3 s: seen at 1.7, 2.2, 2.7, 3.2 s.
			Assert.Equal(new[] { 8, 3, 0, 2 }, heights);
			go.GetComponent<TweenAuto>().enabled = false;
			Host.Frames(100);
			Assert.Equal(Vector3.zero, tween.transform.localPosition);
		}

		/// <summary>
		/// Builds a tween on an inactive object, adding the optional component it drives first and
		/// turning canWork on, then activates it.
		/// </summary>
		static T Tween<T>(System.Type part = null) where T : TweenBase {
			GameObject go = new GameObject(typeof(T).Name);
			go.SetActive(false);
			if (part != null) go.AddComponent(part);
			T tween = go.AddComponent<T>();
			tween.canWork = true;
			go.SetActive(true);
			return tween;
		}

		[Fact]
		public void Tweens_EachMapsRatioToItsProperty() {
			Host.Boot();
			var mixer = Tween<TweenAudioMixerFloat>();
			mixer.key = "music"; mixer.from = -80;
			// SetTarget makes the current value (-40 at ratio 0.5) the new from and 10 the new to.
			mixer.SetBaseRatio(0.5f);
			mixer.SetTarget(10);
			Assert.Equal(new[] { -40f, 10f }, new[] { mixer.from, mixer.to });
			var volume = Tween<TweenAudioVolume>(typeof(AudioSource));
			volume.to = 1;
			volume.SetBaseRatio(0.25f);
			Assert.Equal(0.25f, volume.GetComponent<AudioSource>().volume);
			var alpha = Tween<TweenCanvasAlpha>(typeof(CanvasGroup));
			alpha.SetBaseRatio(1);
			Assert.Equal(0, alpha.GetComponent<CanvasGroup>().alpha);
			var color = Tween<TweenGraphicColor>(typeof(UnityEngine.UI.Image));
			color.to = Color.red; color.from = Color.red;
			color.SetBaseRatio(0.5f);
			Assert.Equal(Color.red, color.GetComponent<UnityEngine.UI.Graphic>().color);
			var raycast = Tween<TweenGraphicRaycast>(typeof(UnityEngine.UI.Text));
			raycast.threshold = 0.5f;
			raycast.SetBaseRatio(0.5f);
			Assert.False(raycast.GetComponent<UnityEngine.UI.Text>().raycastTarget);
			var sprite = Tween<TweenRendererSpriteColor>(typeof(SpriteRenderer));
			sprite.to = Color.black; sprite.from = Color.black;
			sprite.SetBaseRatio(0.3f);
			Assert.Equal(Color.black, sprite.GetComponent<SpriteRenderer>().color);
			var material = Tween<TweenMaterialColor>();
			// The expected colour, half grey with half alpha, means the start colour is zero in
			// all four channels, halfway to white.
			material.material = new Material(); material.propertyName = "_Tint"; material.to = Color.white;
			material.SetBaseRatio(0.5f);
			Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 0.5f), material.material.GetColor("_Tint"));
			var shown = Tween<TweenGameObject>();
			shown.threshold = 0.5f;
			shown.SetBaseRatio(0.5f);
			Assert.False(shown.gameObject.activeSelf);

			var euler = Tween<TweenLocalEuler>();
			euler.to = new Vector3(0, 90, 0);
			euler.SetBaseRatio(0.5f);
			Assert.Equal(45, euler.transform.localEulerAngles.y, 3);
			var add = Tween<TweenLocalEulerAdd>();
			add.max = new Vector3(0, 0, 20);
			add.SetBaseRatio(0.5f);
			// TweenLocalEulerAdd adds on every call: two half ratios of max 20 reach 20.
			add.SetBaseRatio(0.5f);
			Assert.Equal(20, add.transform.localEulerAngles.z, 3);
			var scale = Tween<TweenLocalScale>();
			scale.to = new Vector3(3, 3, 3);
			scale.SetBaseRatio(0.5f);
			Assert.Equal(new Vector3(2, 2, 2), scale.transform.localScale);

			Transform a = new GameObject("a").transform, b = new GameObject("b").transform;
			b.position = new Vector3(0, 0, 10);
			var move = Tween<TweenTransform>();
			move.from = a; move.to = b;
			move.SetBaseRatio(0.5f);
			Assert.Equal(new Vector3(0, 0, 5), move.transform.position);
			var moveTo = Tween<TweenTransformTo>();
			moveTo.to = b;
			moveTo.SetBaseRatio(0.5f);
			// TweenTransformTo starts from where it is: the first half step reaches z = 5, and the
			// second, halfway from 5 to 10, reaches 7.5.
			moveTo.SetBaseRatio(0.5f);
			Assert.Equal(new Vector3(0, 0, 7.5f), moveTo.transform.position);
			var parent = Tween<TweenSetParent>();
			parent.to = b;
			// Below ratio 1 nothing is reparented; at 1 the object joins b and takes b's position.
			parent.SetBaseRatio(0.9f);
			Assert.Null(parent.transform.parent);
			parent.SetBaseRatio(1);
			Assert.Same(b, parent.transform.parent);
			Assert.Equal(b.position, parent.transform.position);
		}

		[Fact]
		public void TrafficCar_EasesMovesSpinsAndIsPushed() {
			DrivingScene d = Drive(-1);
			// Two half speed ratios make full speed. After 100 frames the car is between 10 and
			// 20, and the next 50 frames (1 s) add 10, so full speed covers 10 units per second.
			d.traffic.AddSpeedRatio(0.5f);
			d.traffic.AddSpeedRatio(0.5f);
			Host.Frames(100);
			float z = d.traffic.transform.position.z;
			Assert.InRange(z, 10, 20);
			Assert.NotEqual(Vector3.zero, d.traffic.ax[0].localEulerAngles);
			Host.Frames(50);
			Assert.Equal(z + 10, d.traffic.transform.position.z, 0);

			z = d.traffic.transform.position.z;
			// A collision pushes the car forward by 2 or 3.
			d.traffic.Collided();
			Assert.Contains(Mathf.RoundToInt(d.traffic.transform.position.z - z), new[] { 2, 3 });
		}

		[Fact]
		public void Teleporter_MovesParentOfMatchingCollider() {
			DrivingScene d = Drive(-1);
			Transform car = d.traffic.transform;
			car.position = new Vector3(5, 0, 199);
			Collider teleporter = d.teleporter.GetComponent<Collider>();
			// triggerWay's collider is skipped at first, while the car's collider moves the car
			// from z = 199 to 0, keeping x. Emptying otherNames lets triggerWay through as well.
			Host.Trigger("OnTriggerEnter", teleporter, d.triggerWay);
			Assert.Equal(new Vector3(5, 0, 199), car.position);
			Host.Trigger("OnTriggerEnter", teleporter, car.GetComponentInChildren<Collider>());
			Assert.Equal(new Vector3(5, 0, 0), car.position);

			d.teleporter.otherNames = new string[0];
			Host.Trigger("OnTriggerEnter", teleporter, d.triggerWay);
			Assert.Equal(new Vector3(5, 0, 0), d.triggerWay.transform.parent.position);
		}

		[Fact]
		public void TrafficLights_NextWraps() {
			DrivingScene d = Drive(-1);
			d.lights.AllowNext();
			// With two lights, each AllowNext moves the active one on and wraps back to the first.
			Assert.Equal(new[] { false, true }, System.Array.ConvertAll(d.lights.refs, r => r.activeSelf));
			d.lights.AllowNext();
			Assert.Equal(new[] { true, false }, System.Array.ConvertAll(d.lights.refs, r => r.activeSelf));
		}

		[Fact]
		public void ColliderWatcher_TracksTellsAndUnlinks() {
			Host.Boot();
			ColliderWatcher a = Watcher("a"), b = Watcher("b");
			var heard = new List<string>();
			a.AddListenerEnter(other => heard.Add("a+" + other.name));
			a.AddListenerExit(other => heard.Add("a-" + other.name));
			b.AddListenerExit(other => heard.Add("b-" + other.name));
			// The repeated enter is reported once, and a plain collider without a watcher still
			// notifies a. Disabling a reports the exits it tracks and turns its collider off. b
			// also hears a leave, so the pair registered on both watchers.
			Host.Trigger("OnTriggerEnter", a.GetComponent<Collider>(), b.GetComponent<Collider>());
			Host.Trigger("OnTriggerEnter", a.GetComponent<Collider>(), b.GetComponent<Collider>());
			GameObject plain = new GameObject("c");
			Host.Trigger("OnTriggerEnter", a.GetComponent<Collider>(), plain.AddComponent<BoxCollider>());
			a.enabled = false;
			Assert.Equal(new[] { "a+b", "a+c", "a-c", "b-a", "a-b" }, heard);
			Assert.False(a.GetComponent<Collider>().enabled);
		}

		static ColliderWatcher Watcher(string name) {
			GameObject go = new GameObject(name);
			go.AddComponent<BoxCollider>().isTrigger = true;
			return go.AddComponent<ColliderWatcher>();
		}

	}

}
