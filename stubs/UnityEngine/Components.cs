// Stand-in for the Unity engine: it renders nothing and simulates no physics (written from Unity's docs).
// Components.cs: GameObject, Component, Behaviour, MonoBehaviour (look-ups, SendMessage, coroutines, Invoke).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public sealed class GameObject : Object {
		internal readonly List<Component> comps = new();
		internal bool self = true, keep, dying;

		public Transform transform { get; }
		/// <summary>
		/// A plain field, so any string is accepted here, whereas Unity throws when a tag that is
		/// not defined is assigned.
		/// </summary>
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name) {
			this.name = name;
			transform = new Transform();
			Attach(transform);
			EngineStandIn.objects.Add(this);
		}

		internal void Attach(Component c) {
			c.go = this;
			comps.Add(c);
			if (c is MonoBehaviour b) EngineStandIn.behaviours.Add(b);
		}

		public bool activeSelf => self;
		public bool activeInHierarchy => self && !dying && !destroyed && (transform.m_Parent == null || transform.m_Parent.gameObject.activeInHierarchy);

		public void SetActive(bool value) {
			if (destroyed || value == self) return;
			bool was = activeInHierarchy;
			self = value;
			EngineStandIn.Changed(this, was);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type componentType) {
			var c = (Component)Activator.CreateInstance(componentType, true);
			Attach(c);
			if (c is MonoBehaviour b && activeInHierarchy) EngineStandIn.Wake(b);
			return c;
		}

		public T GetComponent<T>() {
			foreach (var c in comps) if (c is T t) return t;
			return default;
		}
		public T[] GetComponents<T>() {
			var list = new List<T>();
			foreach (var c in comps) if (c is T t) list.Add(t);
			return list.ToArray();
		}
		public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
		public T GetComponentInChildren<T>(bool includeInactive) {
			if (!includeInactive && !activeInHierarchy) return default;
			T r = GetComponent<T>();
			if (r != null) return r;
			foreach (var ch in transform.children)
				if ((r = ch.gameObject.GetComponentInChildren<T>(includeInactive)) != null) return r;
			return default;
		}
		public T[] GetComponentsInChildren<T>(bool includeInactive) {
			var list = new List<T>();
			InChildren(list, includeInactive);
			return list.ToArray();
		}
		void InChildren<T>(List<T> list, bool includeInactive) {
			if (!includeInactive && !activeInHierarchy) return;
			list.AddRange(GetComponents<T>());
			foreach (var ch in transform.children) ch.gameObject.InChildren(list, includeInactive);
		}
		public T GetComponentInParent<T>() {
			for (Transform t = transform; t != null; t = t.m_Parent) { T r = t.gameObject.GetComponent<T>(); if (r != null) return r; }
			return default;
		}

		// Calls the method on every MonoBehaviour of this object, disabled ones too; not on an inactive object.
		public void SendMessage(string methodName, object value) {
			// A method name that no component has is ignored silently here, while Unity's default
			// for this overload logs an error that the message has no receiver.
			if (!activeInHierarchy) return;
			foreach (var c in comps.ToArray()) if (c is MonoBehaviour b && !b.destroyed) EngineStandIn.Send(b, methodName, value);
		}
	}

	public class Component : Object {
		internal GameObject go;
		public GameObject gameObject => go;
		public Transform transform => go.transform;
		public override string name { get => go?.name; set => go.name = value; }
		/// <summary>
		/// Read-only in this stub, unlike Unity, where Component.tag can also be set.
		/// </summary>
		public string tag { get => go.tag; }

		public T GetComponent<T>() => go.GetComponent<T>();
		public T[] GetComponents<T>() => go.GetComponents<T>();
		public T GetComponentInParent<T>() => go.GetComponentInParent<T>();
		public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>(false);
		public T GetComponentInChildren<T>(bool includeInactive) => go.GetComponentInChildren<T>(includeInactive);
		public T[] GetComponentsInChildren<T>(bool includeInactive) => go.GetComponentsInChildren<T>(includeInactive);
	}

	public class Behaviour : Component {
		[SerializeField] bool m_Enabled = true;
		public bool enabled {
			get => m_Enabled;
			set { if (m_Enabled == value) return; m_Enabled = value; if (this is MonoBehaviour b) EngineStandIn.Refresh(b); }
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, live, started; // live: OnEnable called and no OnDisable since

		// Runs at once up to the first yield; refused (null) on an inactive object, like Unity.
		public Coroutine StartCoroutine(IEnumerator routine) {
			if (!gameObject.activeInHierarchy) {
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			return EngineStandIn.StartRoutine(this, routine);
		}

		// Calls the method after time seconds of scaled time; 0 runs it in the next frame's update.
		public void Invoke(string methodName, float time) => EngineStandIn.invokes.Add(new EngineStandIn.Pending
			{ owner = this, method = methodName, at = EngineStandIn.time + Math.Max(0f, time), frame = EngineStandIn.frame });
		public void CancelInvoke(string methodName) => EngineStandIn.invokes.RemoveAll(i => i.owner == this && i.method == methodName);
		public bool IsInvoking(string methodName) => EngineStandIn.invokes.Exists(i => i.owner == this && i.method == methodName);
	}
}
