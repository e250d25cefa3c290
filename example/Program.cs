// The start: boots the game on the engine stand-in and plays one session on the main path
// (settings, mission list, garage, driving, parking, result), printing what the screens show.
using System;
using UnityEngine;
using soltaLix;
using soltaLix.CityDriving;
using static Example.Host;

namespace Example {

	public static class Program {

		static void Print(string screen, string text) {

			Console.WriteLine("[" + screen + "] " + text);

		}

		public static int Main() {

			Boot();
			// One frame runs before any menu field is read.
			Frames(1);
			MnSave	save	=	Singleton<MnSave>.ins;

			// Menu: settings.
			menu.camera.value	=	1;
			menu.control.value	=	1;
			menu.quality.value	=	2;
			menu.language.value	=	1;
			// Each choice is read back from where it landed: the save, QualitySettings and the
			// dropdown caption.
			Print("Settings", "camera " + save.settings.Camera + ", control " + save.settings.Control + ", quality " + QualitySettings.names[QualitySettings.GetQualityLevel()] + ", language " + menu.language.captionText.text + ": " + MnLocalize.Get("WaitHere"));
			// Language goes back to option 0 once the translated string has been printed.
			menu.language.value	=	0;
			// OnClick toggles effects once; the mixer values read next are printed with each
			// toggle's checkmark.
			menu.effect.OnClick();
			float effect, music;
			Singleton<MnMixer>.ins.audioMixer.GetFloat("refMasterEffect", out effect);
			Singleton<MnMixer>.ins.audioMixer.GetFloat("refMasterMusic", out music);
			Print("Settings", "effects " + (menu.effect.checkmark.activeSelf ? "on" : "off") + " (mixer " + effect + "), music " + (menu.music.checkmark.activeSelf ? "on" : "off") + " (mixer " + music + ")");

			// Menu: mission list.
			foreach (soltaLix.CityDriving.Helper.ButtonMission button in menu.missions) {
				// Locked missions show no score.
				Print("Missions", button.textHeader.text + (button.refLock.activeSelf ? " (locked)" : " score " + button.textScore.text));
			}
			// Mission 1 opens the popup; ButtonStart leaves the menu, and two frames pass before
			// the garage is read.
			menu.missions[1].ButtonSelect();
			Print("Mission", menu.popMission.headerMission.text + ": " + menu.popMission.infoMission.text);
			menu.popMission.ButtonStart();
			Frames(2);

			// Garage.
			PrintGarage();
			// Moves the preview on to the next body.
			garage.indexBody.IndexAdd(1);
			Frames(1);
			PrintGarage();
			// This first buy is printed as refused; the cash shown after it tells whether anything
			// was spent.
			garage.mnGarage.OnButtonBuy();
			Print("Garage", "buy refused, cash " + save.player.Cash);
			// 60 frames of 0.02 s make 1.2 s, longer than the delay of 1 set just above.
			garage.addCash.delay	=	1;
			garage.addCash.Add(1000);
			Frames(60);
			Print("Garage", "reward " + Singleton<MnPlayer>.ins.textPopup.text + ", cash " + save.player.Cash);
			garage.mnGarage.OnButtonBuy();
			Print("Garage", "bought " + save.asset.BodyCurrent.id + ", cash " + save.player.Cash);
			// The second button of each grid is clicked, its price printed, then bought.
			garage.wheels.transform.GetChild(1).GetComponent<ButtonWheel>().OnClick();
			Print("Garage", "wheel price " + garage.mnGarage.textPrice.text);
			garage.mnGarage.OnButtonBuy();
			garage.colors.transform.GetChild(1).GetComponent<ButtonColor>().OnClick();
			Print("Garage", "colour price " + garage.mnGarage.textPrice.text);
			garage.mnGarage.OnButtonBuy();
			Frames(1);
			// One more frame passes before the saved choices and the preview colour are read.
			Print("Garage", "saved wheel " + save.asset.BodyCurrent.curWheel + ", colour " + save.asset.BodyCurrent.curColor + ", preview " + garage.mnGarage.builderData.GetComponentInChildren<MeshRenderer>().materials[0].GetColor("_Color") + ", cash " + save.player.Cash);

			// Driving.
			Singleton<MnLoader>.ins.LoadLevel(4);
			// Two frames pass after scene 4 loads before the driving fields are read.
			Frames(2);
			MnAvatar	avatar	=	driving.mnAvatar;
			Print("Driving", "car " + avatar.refBody.GetComponent<AssetBody>().assetName + ", timer " + driving.controlUI.textTimer.text + ", info: " + driving.controlUI.textInfo.text);

			Input.SetAxis("Vertical", 1);
			Input.SetAxis("Gear", 1);
			// Full throttle and a speed of 80; 50 frames then make one second of driving.
			avatar.controller.speed	=	80;
			Frames(50);
			Print("Driving", "gas " + avatar.controller.gasInput.ToString("F2") + ", distance " + driving.mnMission.distance.ToString("F2") + ", top speed " + driving.mnMission.speedMax + ", timer " + driving.controlUI.textTimer.text);

			// Click takes the same path as a pointer, so an inactive or disabled button would
			// ignore it.
			Click(driving.buttonCamera);
			Click(driving.buttonLight);
			Click(driving.seatbelt);
			Print("Driving", "camera " + save.settings.Camera + (driving.controlUI.refCameraInner.activeSelf ? " (inner controls)" : "") + ", low beam " + avatar.controller.lowBeamHeadLightsOn + ", info: '" + driving.controlUI.textInfo.text + "'");

			// Parking: the car's four park triggers enter the bay, then it stops.
			Input.SetAxis("Vertical", 0);
			// The bay built for mission 1, the mission started from the menu.
			Collider	bay	=	driving.areaPark.GetComponent<Collider>();
			// true includes inactive children; the four corner triggers are picked by name.
			foreach (Transform child in avatar.refBody.GetComponentsInChildren<Transform>(true)) {
				if (child.name == "triggerPark") {
					Trigger("OnTriggerEnter", bay, child.GetComponent<Collider>());
				}
			}
			Frames(1);
			Print("Parking", driving.controlUI.textInfo.text + ", sensor " + (driving.controlUI.refSensor.activeSelf ? "on" : "off"));
			// Speed 0, then 300 frames: six seconds stopped inside the bay before the result is
			// read.
			avatar.controller.speed	=	0;
			Frames(300);

			MnResultUI	result	=	driving.resultUI;
			Print("Result", "speed " + result.valueSpeedMax.text + " = " + result.cashSpeedMax.text + ", distance " + result.valueDistance.text + " = " + result.cashDistance.text + ", time " + result.valueTime.text + " = " + result.cashTime.text + ", penalty " + result.valuePenalty.text + " = " + result.cashPenalty.text + ", mission " + result.cashMission.text);
			Print("Result", "cash " + result.cashTotal.text + ", score " + result.scoreTotal.text + (result.refNewRecord.activeSelf ? ", new record" : ""));
			Print("Save", "cash " + save.player.Cash + ", score " + save.player.Score + ", leaderboard " + Singleton<MnSocial>.ins.scores["Leaderboard"] + ", level " + save.player.Level + ", mission 2 " + (save.mission.unlocked[2] ? "unlocked" : "locked"));

			// The engine logs a script's exception and goes on, as Unity does; the session counts it.
			return EngineStandIn.exceptions.Count == 0 ? 0 : 1;

		}

		static void PrintGarage() {

			PowersPanel	powers	=	garage.powers;
			// An active price object means the body is not owned yet, so its price is shown.
			Print("Garage", powers.infos[0].text + " " + powers.infos[1].text + ", " + powers.labels[0].text + ", torque " + powers.labels[1].text + ", steer " + powers.labels[2].text + (garage.mnGarage.refObjPrice.activeSelf ? ", price " + garage.mnGarage.textPrice.text : ", owned"));

		}

	}

}
