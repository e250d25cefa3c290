// Stand-in for the Unity engine: it renders nothing and simulates no physics (written from Unity's docs).
// UI.cs: UnityEngine.Events, EventSystems and UI as data (nothing is drawn; the host clicks).
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events {
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

	// Runtime listeners only; they are not serialized, so a clone gets an empty event.
	[Serializable]
	public class UnityEvent {
		[NonSerialized] readonly List<UnityAction> calls = new();
		public void AddListener(UnityAction call) => calls.Add(call);
		public void Invoke() { foreach (var c in calls.ToArray()) c(); }
	}

	[Serializable]
	public class UnityEvent<T0> {
		[NonSerialized] readonly List<UnityAction<T0>> calls = new();
		public void AddListener(UnityAction<T0> call) => calls.Add(call);
		public void Invoke(T0 arg0) { foreach (var c in calls.ToArray()) c(arg0); }
	}
}

namespace UnityEngine.EventSystems {
	public interface IEventSystemHandler { }
	public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
	public class EventSystem : MonoBehaviour { }
	public class BaseEventData { public BaseEventData(EventSystem eventSystem) { } }
	public class PointerEventData : BaseEventData { public PointerEventData(EventSystem eventSystem) : base(eventSystem) { } }
}

namespace UnityEngine.UI {
	public class Graphic : MonoBehaviour {
		public Color color = Color.white;
		public bool raycastTarget = true;
	}

	public class Text : Graphic { public string text = ""; }

	public class Image : Graphic { public Sprite sprite; }

	public class Slider : MonoBehaviour {
		public float minValue, maxValue = 1f;
		[SerializeField] float m_Value;
		// Clamped to minValue..maxValue.
		public float value { get => Mathf.Clamp(m_Value, minValue, maxValue); set => m_Value = Mathf.Clamp(value, minValue, maxValue); }
	}

	public class Dropdown : MonoBehaviour {
		[Serializable]
		public class OptionData {
			public string text;
			public OptionData(string text) { this.text = text; }
		}

		[Serializable] public class DropdownEvent : UnityEvent<int> { }

		public Text captionText;
		[SerializeField] int m_Value;
		[SerializeField] List<OptionData> m_Options = new();
		public DropdownEvent onValueChanged = new DropdownEvent();

		public List<OptionData> options { get => m_Options ??= new List<OptionData>(); }

		// Raises onValueChanged only when the value changes (not clamped to the options here).
		public int value {
			get => m_Value;
			set {
				if (value == m_Value) return;
				m_Value = value;
				RefreshShownValue();
				onValueChanged.Invoke(value);
			}
		}

		public void AddOptions(List<string> options) {
			foreach (var s in options) this.options.Add(new OptionData(s));
			RefreshShownValue();
		}

		public void RefreshShownValue() {
			if (captionText != null && m_Value >= 0 && m_Value < options.Count) captionText.text = options[m_Value].text;
		}
	}
}
