/*
 * Each click moves the avatar's headlights through three states: 0 is both off, 1 is low beam and
 * 2 is high beam. The state is static and shared by all instances. The static onRefresh action
 * lets every ButtonLight report the new value through its own onChange event.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using soltaLix.xEvent;

namespace soltaLix.CityDriving.Button {
	[AddComponentMenu("soltaLix/xProject/ButtonLight")]
	public class ButtonLight : MonoBehaviour, IPointerClickHandler {

		static int				valueCurrent;

		public	EventInt		onChange;


		
		void Start() {

			valueCurrent	=	0;
			
			onRefresh	+=	OnRefresh;

			OnRefresh();

		}
		
		void OnDestroy() {
		
			onRefresh	-=	OnRefresh;
	
		}



		public void OnPointerClick(PointerEventData eventData) {

			Work();
		
		}
		
		void Work() {
		
			valueCurrent++;
			// Example: from 2, the increment gives 3, and Repeat wraps it to 0, which turns both
			// beams off.
			valueCurrent	=	(int)Mathf.Repeat(valueCurrent, 3);

			Singleton<MnAvatar>.ins.controller.lowBeamHeadLightsOn 	=	valueCurrent == 1;
			Singleton<MnAvatar>.ins.controller.highBeamHeadLightsOn	=	valueCurrent == 2;
			
			onRefresh();

		}


		void OnRefresh() {
		
			onChange.Invoke(valueCurrent);
			
		}
		
		static	Action	onRefresh	=	delegate{};		

	}

}
