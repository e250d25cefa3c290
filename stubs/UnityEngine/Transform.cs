// Stand-in for the Unity engine: it renders nothing and simulates no physics (written from Unity's docs).
// Transform.cs: the hierarchy and local/world poses.
using System.Collections.Generic;

namespace UnityEngine {
	public class Transform : Component {
		internal Transform p;
		internal readonly List<Transform> children = new();

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		internal Transform() { }

		public Transform parent { get => p; }
		public Transform root => p == null ? this : p.root;
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		public Vector3 position {
			get => p == null ? localPosition : p.TransformPoint(localPosition);
			set => localPosition = p == null ? value : p.InverseTransformPoint(value);
		}
		public Quaternion rotation {
			get => p == null ? localRotation : p.rotation * localRotation;
			set => localRotation = p == null ? value : Quaternion.Inverse(p.rotation) * value;
		}
		public Vector3 lossyScale => p == null ? localScale : Vector3.Scale(p.lossyScale, localScale);
		public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
		public Vector3 forward => rotation * Vector3.forward;

		public Vector3 TransformPoint(Vector3 position) => this.position + rotation * Vector3.Scale(lossyScale, position);
		public Vector3 InverseTransformPoint(Vector3 position) => Div(Quaternion.Inverse(rotation) * (position - this.position), lossyScale);

		static Vector3 Div(Vector3 a, Vector3 b) =>
			new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);

		public void SetParent(Transform parent) => SetParent(parent, true);
		public void SetParent(Transform parent, bool worldPositionStays) {
			if (ReferenceEquals(parent, p)) return;
			for (Transform t = parent; t != null; t = t.p)
				if (t == this) { Debug.LogError("Cannot parent a transform under its own child."); return; }
			bool was = gameObject.activeInHierarchy;
			Vector3 pos = position, scale = lossyScale;
			Quaternion rot = rotation;
			Link(parent);
			if (worldPositionStays) {
				rotation = rot;
				position = pos;
				localScale = p == null ? scale : Div(scale, p.lossyScale);
			}
			EngineStandIn.Changed(gameObject, was);
		}

		internal void Link(Transform parent) {
			p?.children.Remove(this);
			p = parent;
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
