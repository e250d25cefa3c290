/*
 * Ties a vehicle to the scene on start by caching its car controller. In loaded level 4 it shows
 * refChild and, for the local body, moves the shared camera under itself and copies in its camera
 * points; in loaded level 3 it turns on the low beams. SetSensor switches the park sensor and its
 * UI together.
 */
using UnityEngine;

namespace soltaLix.CityDriving
{
	public class RefBody : MonoBehaviour
	{
		[System.NonSerialized]
		public bool isMine;
		public xDictionary.IntTransform keyCamera;

		public GameObject refChild;
		
		public soltaLix.xCommon.SensorPark sensorPark;
		public int idConsole;

		[System.NonSerialized]
		public RCC_CarControllerV3 controller;
		
		private void Start()
		{
			Setup();
		}

		private void Setup()
		{
			controller = GetComponent<RCC_CarControllerV3>();
			SetSpace();
			SetGarage();
		}

		public void SetSensor(bool value)
		{
			sensorPark.gameObject.SetActive(value);
			Singleton<MnControlUI>.ins.SetSensor(value);
		}

		private void SetSpace()
		{
			if(MnLoader.loadedLevel != 4)
				return;

			refChild.SetActive(true);
			SetCamera();
		}

		private void SetCamera()
		{
			if(!isMine)
				return;
				
			Singleton<MnCamera>.ins.transform.SetParent(this.transform);
			ExtTransform.Reset(Singleton<MnCamera>.ins.transform, true);

			for (int i = 0; i < keyCamera._dictionary.Length; i++)
			{
				Singleton<MnCamera>.ins.point[ keyCamera._dictionary[i].key ] = keyCamera._dictionary[i].value;
			}

			Singleton<MnCamera>.ins.Setup();
		}

		private void SetGarage()
		{
			if(MnLoader.loadedLevel != 3)
				return;
			
			controller.lowBeamHeadLightsOn = true;
		}
	}
}
