/*
 * Static helpers that reset a transform to its parent's origin, or move it between two other
 * transforms in world space, with no clamping of the ratio.
 */
using UnityEngine;

namespace soltaLix {

	public static class ExtTransform {

		public static void Reset(Transform transform, bool isScale = false) {

			transform.localPosition	=	Vector3.zero;
			transform.localRotation	=	Quaternion.identity;

			if (isScale) {
				transform.localScale	=	Vector3.one;
			}

		}

		public static void Lerp(Transform transform, Transform from, Transform to, float ratio) {

			transform.position	=	Vector3.LerpUnclamped(from.position, to.position, ratio);
			transform.rotation	=	Quaternion.LerpUnclamped(from.rotation, to.rotation, ratio);

		}

		/// <summary>
		/// The transform's own pose is the start, so a ratio of 0.5 halves the remaining gap on
		/// each call.
		/// </summary>
		public static void LerpTo(Transform transform, Transform to, float ratio) {

			Lerp(transform, transform, to, ratio);

		}

	}

}
