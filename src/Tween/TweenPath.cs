/*
 * Extends TweenBase with an array of TweenPoint components and does not override SetRatio.
 */
namespace soltaLix.Tween {

	public class TweenPath : TweenBase {

		public TweenPoint[]	tweenPoints;


	}

}
