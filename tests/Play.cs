// Test helpers: start the game through the example's host and reach a screen as the player would.
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using Example;
using soltaLix;
using soltaLix.CityDriving;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests {

	public abstract class Play : IDisposable {

		protected MnSave Save => Singleton<MnSave>.ins;

		/// <summary>Boots the game to the menu.</summary>
		protected MenuScene Menu() {
			Host.Boot();
			Host.Frames(1);
			return Host.menu;
		}

		/// <summary>The garage, reached by the free-drive button, with cash to spend.</summary>
		protected GarageScene Garage(int cash = 0) {
			Menu();
			Save.player.Cash = cash;
			Host.menu.freeMode.ButtonSelect();
			Host.Frames(2);
			return Host.garage;
		}

		/// <summary>Drives mission index (-1: free drive), through the garage when it asks for it.</summary>
		protected DrivingScene Drive(int index, Action setup = null) {
			Menu();
			setup?.Invoke();
			if (index < 0) {
				Host.menu.freeMode.ButtonSelect();
			} else {
				Host.menu.missions[index].ButtonSelect();
				Host.menu.popMission.ButtonStart();
			}
			if (MnLoader.loadedLevel == 3) {
				Host.Frames(1);
				Singleton<MnLoader>.ins.LoadLevel(4);
			}
			Host.Frames(2);
			return Host.driving;
		}

		protected RCC_CarControllerV3 Car => Host.driving.mnAvatar.controller;

		/// <summary>The car's colliders with this name.</summary>
		protected List<Collider> CarColliders(string name) {
			var colliders = new List<Collider>();
			foreach (Transform child in Host.driving.mnAvatar.refBody.GetComponentsInChildren<Transform>(true)) {
				if (child.name == name) colliders.Add(child.GetComponent<Collider>());
			}
			return colliders;
		}

		/// <summary>The physics engine's messages for each collider of the car with this name.</summary>
		protected void CarTrigger(string message, string name, Collider other) {
			foreach (Collider collider in CarColliders(name)) {
				Host.Trigger(message, other, collider);
			}
		}

		/// <summary>A script that throws fails the test, whatever it asserted.</summary>
		public void Dispose() {
			Assert.Empty(EngineStandIn.exceptions);
		}

	}

}
