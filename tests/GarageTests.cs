/*
 * Exercises the garage scene. Browsing bodies rebuilds the preview and stats, and buying a body,
 * wheel or colour takes cash only when enough is held, then saves the choice. Garage(n) starts the
 * scene with n cash, as the buy checks show. Preview finds parts in the built car, and Button
 * reads one child of a button grid.
 */
using UnityEngine;
using Xunit;
using Example;
using soltaLix;
using soltaLix.Builder;
using soltaLix.CityDriving;

namespace Tests {

	public class GarageTests : Play {

		/// <summary>
		/// The true argument also searches inactive children of the built preview.
		/// </summary>
		static T Preview<T>() where T : Component {
			return Host.garage.mnGarage.builderData.GetComponentInChildren<T>(true);
		}

		static T Button<T>(Component grid, int index) where T : Component {
			return grid.transform.GetChild(index).GetComponent<T>();
		}

		[Fact]
		public void BrowseBodies_RebuildsPreviewAndStats() {
			GarageScene garage = Garage();
			// Browsing previews Sport with its price but saves nothing: LastBody stays 0.
			garage.indexBody.IndexAdd(1);
			Host.Frames(1);
			Assert.Equal("Sport", Preview<AssetBody>().assetName);
			Assert.Equal(0, Preview<AssetWheel>().id);
			Assert.Equal(new[] { "Sport", "Class A" }, new[] { garage.powers.infos[0].text, garage.powers.infos[1].text });
			Assert.Equal(new[] { "300 Km/h", "2400.0", "40.0" }, new[] { garage.powers.labels[0].text, garage.powers.labels[1].text, garage.powers.labels[2].text });
			Assert.Equal(0.6f, garage.powers.sliders[0].value, 3);
			Assert.True(garage.mnGarage.refObjPrice.activeSelf);
			Assert.Equal("500$", garage.mnGarage.textPrice.text);
			Assert.False(garage.wheels.gameObject.activeInHierarchy);
			Assert.Equal(0, Save.player.LastBody);

			// Two steps back wrap round to Sport again. One step forward reaches Hatch, which is
			// owned, so no price is shown.
			garage.indexBody.IndexAdd(-1);
			garage.indexBody.IndexAdd(-1);
			Host.Frames(1);
			Assert.Equal("Sport", Preview<AssetBody>().assetName);
			garage.indexBody.IndexAdd(1);
			Host.Frames(1);
			Assert.Equal("Hatch", Preview<AssetBody>().assetName);
			Assert.False(garage.mnGarage.refObjPrice.activeSelf);
			Assert.Equal(0, Save.player.LastBody);
		}

		[Fact]
		public void BuyBody_TakesPriceAndMakesItCurrent() {
			// 400 cash is short of the 500 price, so the buy changes nothing. With 600 it leaves
			// 100, owns body 1 and makes it current.
			GarageScene garage = Garage(400);
			garage.indexBody.IndexAdd(1);
			garage.mnGarage.OnButtonBuy();
			Assert.Equal(400, Save.player.Cash);
			Assert.False(Save.asset.body[1].owned);

			Save.player.Cash = 600;
			garage.mnGarage.OnButtonBuy();
			Assert.Equal(100, Save.player.Cash);
			Assert.True(Save.asset.body[1].owned);
			Assert.Equal(1, Save.player.LastBody);
			Assert.False(garage.mnGarage.refObjPrice.activeSelf);
		}

		[Fact]
		public void Wheels_PreviewThenBuy() {
			GarageScene garage = Garage(300);
			// Wheel 1 starts locked with wheel 0 selected. Clicking it only previews it at 200$,
			// and buying it from 300 leaves 100 and selects it.
			ButtonWheel racing = Button<ButtonWheel>(garage.wheels, 1);
			Assert.Equal(2, garage.wheels.transform.childCount);
			Assert.True(racing.iconLock.activeSelf);
			Assert.True(Button<ButtonWheel>(garage.wheels, 0).iconSelection.activeSelf);

			racing.OnClick();
			Host.Frames(1);
			Assert.Equal("200$", garage.mnGarage.textPrice.text);
			Assert.Equal(1, Preview<AssetWheel>().id);
			Assert.Equal(0, Save.asset.BodyCurrent.curWheel);

			garage.mnGarage.OnButtonBuy();
			Assert.Equal(100, Save.player.Cash);
			Assert.True(Save.asset.BodyCurrent.wheel[1]);
			Assert.Equal(1, Save.asset.BodyCurrent.curWheel);
			Assert.False(racing.iconLock.activeSelf);
			Assert.True(racing.iconSelection.activeSelf);
		}

		[Fact]
		public void Colours_PreviewTakesColourThenBuy() {
			GarageScene garage = Garage(100);
			ButtonColor red = Button<ButtonColor>(garage.colors, 1);
			Assert.Equal(Color.red, red.image.color);
			// Red shows on the body's first material before purchase; buying it spends exactly the
			// 100 held.
			red.OnClick();
			Host.Frames(1);
			Assert.Equal(Color.red, Preview<MeshRenderer>().materials[0].GetColor("_Color"));
			Assert.Equal(0, Save.asset.BodyCurrent.curColor);

			garage.mnGarage.OnButtonBuy();
			Assert.Equal(0, Save.player.Cash);
			Assert.True(Save.asset.BodyCurrent.color[1]);
			Assert.Equal(1, Save.asset.BodyCurrent.curColor);
		}

		[Fact]
		public void UnlockBody_OwnsAndSaves() {
			Garage().unlockBody.Unlock(1);
			Assert.True(Save.asset.body[1].owned);
			// Load reads the body back, so this checks that it was saved.
			Assert.True(soltaLix.Save.SvAssetBody.Load(1).owned);
		}

		[Fact]
		public void GridButton_ButtonPerAssetWithSprite() {
			GarageScene garage = Garage();
			var assets = Singleton<MnAsset>.ins.dbPart.GetDB("Body").asset;
			Assert.Equal(assets.Length, garage.grid.transform.childCount);
			for (int i = 0; i < assets.Length; i++) {
				var button = Button<soltaLix.Tool.Button.ButtonAsset>(garage.grid, i);
				Assert.Equal(i, button.index);
				Assert.Same(((soltaLix.Asset.AssetMainM)assets[i]).sprite, button.image.sprite);
			}
		}

	}

}
