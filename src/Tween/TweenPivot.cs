/*
 * A component with no fields or behaviour of its own.
 */
using UnityEngine;

namespace soltaLix.Tween {

	public class TweenPivot : MonoBehaviour {

		

	}

}
