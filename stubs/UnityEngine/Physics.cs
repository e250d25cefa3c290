// Stand-in for the Unity engine: it renders nothing and simulates no physics (written from Unity's docs).
// Physics.cs: colliders as data (the host sends trigger/collision messages) and a box-only Raycast.
using System;

namespace UnityEngine {
	public class Collider : Component {
		public bool isTrigger;
		public bool enabled = true;
		public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
	}

	public class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public class Rigidbody : Component { }

	public class Collision {
		// STAND-IN ONLY: Unity's physics makes these; here the host does, to send OnCollisionEnter/Exit.
		public Collision(Collider collider) { this.collider = collider; }
		public Collider collider { get; }
	}

	public struct RaycastHit {
		public float distance;
	}

	public struct LayerMask {
		[SerializeField] int m_Mask;
		public static implicit operator int(LayerMask mask) => mask.m_Mask;
		public static implicit operator LayerMask(int intVal) => new LayerMask { m_Mask = intVal };
	}

	public static class Physics {
		// Nearest enabled BoxCollider (triggers too) of an active object whose layer is in layerMask, as a world
		// axis-aligned box (center, size times lossyScale; rotation ignored). A ray starting inside a box misses it.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) {
			hitInfo = default;
			Vector3 d = direction.normalized;
			if (d.sqrMagnitude == 0) return false;
			float best = maxDistance;
			bool hit = false;
			foreach (var g in EngineStandIn.objects.ToArray()) {
				if (!g.activeInHierarchy || (layerMask & (1 << g.layer)) == 0) continue;
				foreach (var c in g.comps) {
					if (!(c is BoxCollider box) || !box.enabled) continue;
					Vector3 s = g.transform.lossyScale, ctr = g.transform.position + Vector3.Scale(box.center, s), size = Vector3.Scale(box.size, s);
					float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
					for (int i = 0; i < 3 && enter <= exit; i++) {
						float half = Math.Abs(size[i]) * 0.5f, lo = ctr[i] - half, hi = ctr[i] + half;
						if (Math.Abs(d[i]) < 1e-9f) { if (origin[i] < lo || origin[i] > hi) exit = float.NegativeInfinity; continue; }
						float t1 = (lo - origin[i]) / d[i], t2 = (hi - origin[i]) / d[i];
						enter = Math.Max(enter, Math.Min(t1, t2));
						exit = Math.Min(exit, Math.Max(t1, t2));
					}
					if (enter <= exit && enter >= 0 && enter <= best && !(hit && enter == best)) {
						best = enter;
						hit = true;
						hitInfo = new RaycastHit { distance = enter };
					}
				}
			}
			return hit;
		}
	}
}
