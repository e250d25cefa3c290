/*
 * Static shortcuts to Unity's Time values; lateDeltaTime gives the same frame delta as deltaTime,
 * and isPaused works by switching timeScale.
 */
using UnityEngine;

namespace soltaLix {

	public static class MnTime {

		public static float	deltaTime			{ get { return Time.deltaTime; } }
		public static float	fixedDeltaTime		{ get { return Time.fixedDeltaTime; } }
		public static float	unscaledDeltaTime	{ get { return Time.unscaledDeltaTime; } }
		public static float	lateDeltaTime		{ get { return Time.deltaTime; } }

		/// <summary>
		/// Pausing stops the scaled time; unscaledDeltaTime keeps running.
		/// </summary>
		public static bool	isPaused {
			get { return Time.timeScale == 0; }
			// Unpausing always sets timeScale to 1, so an earlier scale such as 0.5 is not
			// restored; a scale of 0.5 also reads as not paused.
			set { Time.timeScale = value ? 0 : 1; }
		}

	}

}
