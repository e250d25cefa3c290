// Stand-in for the Unity engine: it renders nothing and simulates no physics (written from Unity's docs).
// Transform.cs: the hierarchy and local/world poses.
using System.Collections.Generic;

namespace UnityEngine {
	public class Transform : Component {
		internal Transform m_Parent;
		internal readonly List<Transform> children = new();

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		internal Transform() { }

		/// <summary>
		/// Only a getter here, unlike Unity, where assigning parent reparents the transform as
		/// SetParent does; code under test must call SetParent.
		/// </summary>
		public Transform parent { get => m_Parent; }
		public Transform root => m_Parent == null ? this : m_Parent.root;
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		public Vector3 position {
			get => m_Parent == null ? localPosition : m_Parent.TransformPoint(localPosition);
			set => localPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value);
		}
		public Quaternion rotation {
			get => m_Parent == null ? localRotation : m_Parent.rotation * localRotation;
			set => localRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value;
		}
		public Vector3 lossyScale => m_Parent == null ? localScale : Vector3.Scale(m_Parent.lossyScale, localScale);
		public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
		public Vector3 forward => rotation * Vector3.forward;

		public Vector3 TransformPoint(Vector3 position) => this.position + rotation * Vector3.Scale(lossyScale, position);
		public Vector3 InverseTransformPoint(Vector3 position) => Div(Quaternion.Inverse(rotation) * (position - this.position), lossyScale);

		static Vector3 Div(Vector3 a, Vector3 b) =>
			new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);

		public void SetParent(Transform parent) => SetParent(parent, true);
		public void SetParent(Transform parent, bool worldPositionStays) {
			if (ReferenceEquals(parent, m_Parent)) return;
			for (Transform t = parent; t != null; t = t.m_Parent)
				if (t == this) { Debug.LogError("Cannot parent a transform under its own child."); return; }
			bool was = gameObject.activeInHierarchy;
			Vector3 pos = position, scale = lossyScale;
			Quaternion rot = rotation;
			Link(parent);
			if (worldPositionStays) {
				rotation = rot;
				position = pos;
				localScale = m_Parent == null ? scale : Div(scale, m_Parent.lossyScale);
			}
			EngineStandIn.Changed(gameObject, was);
		}

		internal void Link(Transform parent) {
			m_Parent?.children.Remove(this);
			m_Parent = parent;
			parent?.children.Add(this);
		}

		public void LookAt(Transform target) {
			Vector3 d = target.position - position;
			if (d.sqrMagnitude > 1e-12f) rotation = Quaternion.LookRotation(d, Vector3.up);
		}
		// Moves in local axes (Space.Self); scale does not apply.
		public void Translate(Vector3 translation) => position += rotation * translation;
		// Rotates in local axes (Space.Self).
		public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);
	}
}
