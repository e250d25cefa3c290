/*
 * UnityEvent with one int argument, marked serializable so the inspector can show and store it.
 */
using System;
using UnityEngine.Events;

namespace soltaLix.xEvent {

	[Serializable]
	public class EventInt : UnityEvent<int> {

	}

}
