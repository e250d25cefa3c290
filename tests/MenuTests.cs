/*
 * Checks the main menu. Free drive, the demo and missions set MnMission's static mode, index and
 * asset, then load a level. Settings controls save and reapply their values, and the showcase,
 * offer timer and profile fill from their data. LoadLevel(0) returns to the menu, so a second menu
 * visit can be checked in the same test.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;
using Example;
using soltaLix;
using soltaLix.CityDriving;

namespace Tests {

	public class MenuTests : Play {

		[Fact]
		public void FreeDrive_LoadsGarageWithNoMission() {
			MenuScene menu = Menu();
			menu.freeMode.ButtonSelect();
			// Free drive uses mode 0 with no mission (index -1 and a null asset) and opens level
			// 3, where the garage is active.
			Assert.Equal(0, MnMission.mode);
			Assert.Equal(-1, MnMission.indexCurrent);
			Assert.Null(MnMission.asset);
			Assert.Equal(3, MnLoader.loadedLevel);
			Assert.True(Host.garage.mnGarage.gameObject.activeInHierarchy);
		}

		[Fact]
		public void DemoOnce_SecondClickDoesNothing() {
			Host.Click(Menu().demo);
			Assert.Equal(4, MnLoader.loadedLevel);
			Assert.Equal(1, MnMission.mode);
			Assert.Equal(0, MnMission.asset.id);

			// Back in the menu, a second demo click stays on level 0, so the demo is expected to
			// start only once.
			Singleton<MnLoader>.ins.LoadLevel(0);
			Host.Click(Host.menu.demo);
			Assert.Equal(0, MnLoader.loadedLevel);
		}

		[Fact]
		public void MissionList_ShowsLockOrScoreAndStarts() {
			MenuScene menu = Menu();
			Assert.Equal("Parking", menu.missions[1].textHeader.text);
			Assert.True(menu.missions[1].refScore.activeSelf);
			Assert.False(menu.missions[1].refLock.activeSelf);
			Assert.True(menu.missions[2].refLock.activeSelf);

			// Mission 1 shows its score and starts in level 3. Mission 2, selected after a return
			// to the menu, loads level 4.
			menu.missions[1].ButtonSelect();
			Assert.Equal("Park in the marked bay before the time runs out.", menu.popMission.infoMission.text);
			Assert.Equal(1, MnMission.indexCurrent);
			menu.popMission.ButtonStart();
			Assert.Equal(3, MnLoader.loadedLevel);

			Singleton<MnLoader>.ins.LoadLevel(0);
			Host.menu.missions[2].ButtonSelect();
			Host.menu.popMission.ButtonStart();
			Assert.Equal(4, MnLoader.loadedLevel);
		}

		[Fact]
		public void SettingsDropdowns_SaveAndShow() {
			MenuScene menu = Menu();
			Assert.Equal("Outer", menu.camera.captionText.text);
			menu.camera.value = 1;
			menu.control.value = 2;
			menu.layout.value = 1;
			Assert.Equal(new byte[] { 1, 2, 1 }, new[] { Save.settings.Camera, Save.settings.Control, Save.settings.Layout });
			// Changing the save behind the dropdown and then toggling its object shows that the
			// dropdown rereads the save when enabled.
			Save.settings.Camera = 0;
			menu.camera.gameObject.SetActive(false);
			menu.camera.gameObject.SetActive(true);
			Assert.Equal(0, menu.camera.value);

			menu.quality.value = 2;
			Assert.Equal(2, QualitySettings.GetQualityLevel());
			Singleton<MnQuality>.ins.SetValue(1);
			Assert.Equal(1, menu.quality.value);

			Assert.Equal(new[] { "English", "Spanish" }, menu.language.options.ConvertAll(o => o.text));
			Assert.Equal("English", menu.language.captionText.text);
			menu.language.value = 1;
			// The finally puts English back even if the check fails, so the next assertion and
			// later tests see English text.
			try {
				Assert.Equal("Espera aquí", MnLocalize.Get("WaitHere"));
			} finally {
				menu.language.value = 0;
			}
			Assert.Equal("Wait here", MnLocalize.Get("WaitHere"));
		}

		[Fact]
		public void SoundToggles_FlipSaveCheckmarkAndSetMixer() {
			MenuScene menu = Menu();
			UnityEngine.Audio.AudioMixer mixer = Singleton<MnMixer>.ins.audioMixer;
			float Mixer(string name) { mixer.GetFloat(name, out float value); return value; }
			menu.effect.OnClick();
			menu.music.OnClick();
			// Switching a sound off sets its mixer level to -80 and saves 0; switching it on again
			// gives 0 and saves 1.
			Assert.Equal(new float[] { -80, -80 }, new[] { Mixer("refMasterEffect"), Mixer("refMasterMusic") });
			menu.music.OnClick();
			Assert.Equal(0, Mixer("refMasterMusic"));
			Assert.Equal(0, Save.settings.Effect);
			Assert.False(menu.effect.checkmark.activeSelf);
			Assert.Equal(1, Save.settings.Music);
			Assert.True(menu.music.checkmark.activeSelf);

			// Reloading the menu reapplies the saved effect setting, overwriting the 0 written
			// straight into the mixer.
			mixer.SetFloat("refMasterEffect", 0);
			Singleton<MnLoader>.ins.LoadLevel(0);
			Assert.Equal(-80, Mixer("refMasterEffect"));
		}

		[Fact]
		public void Showcase_FillsFromListAndOpensLink() {
			MenuScene menu = Menu();
			string file = Path.GetTempFileName();
			File.WriteAllBytes(file, new byte[] { 1, 2, 3 });
			MnShowcase.list.Clear();
			MnShowcase.list.Add(new Dictionary<string, object> {
				{ "textName", "Other game" }, { "url", "https://example.org/game" },
				{ "image0", "file://" + file }, { "image1", "file://" + file } });
			// Index 1 lies past the single entry, so Setup leaves the name empty.
			menu.showcase.index = 1;
			menu.showcase.Setup();
			Assert.Equal("", menu.showcase.textName.text);

			menu.showcase.index = 0;
			menu.showcase.Setup();
			// Two frames let the images load from the temporary file. The static list is cleared
			// before the assertions so it cannot leak into other tests.
			Host.Frames(2);
			MnShowcase.list.Clear();
			Assert.Equal("Other game", menu.showcase.textName.text);
			Assert.Equal(new byte[] { 1, 2, 3 }, menu.showcase.loadSprite[1].GetComponent<UnityEngine.UI.Image>().sprite.texture.rawData);
			Host.Click(menu.showcase.openURL);
			Assert.Equal(new[] { "https://example.org/game" }, Application.openedURLs);
		}

		[Fact]
		public void OfferTimer_CountsDownThenHides() {
			MenuScene menu = Menu();
			string[] shown = menu.offerTimer.GetComponent<UnityEngine.UI.Text>().text.Split(':');
			// The label counts down to 4:00 tomorrow, so its hour field must equal the whole hours
			// left until then.
			int hours = (int)(System.DateTime.Today.AddDays(1).AddHours(4) - System.DateTime.Now).TotalHours;
			Assert.Equal(3, shown.Length);
			Assert.Equal(hours, int.Parse(shown[0]));
			Assert.True(menu.offer.activeSelf);

			// The label stays inactive while its components are added, so target and endHour are
			// set before the timer starts. With -25 the end lies in the past, and the target
			// hides.
			GameObject target = new GameObject("offer");
			GameObject label = new GameObject("label");
			label.SetActive(false);
			label.AddComponent<UnityEngine.UI.Text>();
			var timer = label.AddComponent<soltaLix.Tool.OfferTimer>();
			timer.target = target;
			timer.endHour = -25;
			label.SetActive(true);
			Host.Frames(2);
			Assert.False(target.activeSelf);
		}

		[Fact]
		public void Profile_CopiesSignedInNameToSave() {
			Menu();
			Assert.Equal("", Save.profile.Name);
			MnFacebook.Profile profile = Singleton<MnFacebook>.ins.profile;
			profile.name = "Ana";
			profile.texture = new Texture2D(1, 1);
			// onRefresh copies the signed-in name and texture into the save.
			profile.onRefresh();
			Assert.Equal("Ana", Save.profile.Name);
			Assert.Same(profile.texture, Save.profile.Texture);
		}

	}

}
