/*
 * A component holding a single speed value, which defaults to 1.
 */
using UnityEngine;

namespace soltaLix.Tween {

	public class TweenPoint : MonoBehaviour {

		public float		speed		=	1;

	}

}
