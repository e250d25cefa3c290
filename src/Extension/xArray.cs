using System;

namespace soltaLix.Extension {

	public static class xArray {

		/// <summary>
		/// The default value past the end.
		/// </summary>
		public static T Get<T>(this T[] array, int index) {

			if (array == null || index < 0 || index >= array.Length) {
				return default(T);
			}

			return array[index];

		}

		/// <summary>
		/// The two flags' meaning is not known; every caller passes false, and they change nothing.
		/// </summary>
		public static T Get<T>(ref T[] array, int index, bool flag0, bool flag1) {

			return Get(array, index);

		}

		/// <summary>
		/// With isGrow the array grows to fit index; otherwise an index past the end is ignored.
		/// </summary>
		public static void Set<T>(ref T[] array, int index, T value, bool isGrow) {

			if (array == null) {
				array	=	new T[0];
			}

			if (index >= array.Length) {
				if (!isGrow) {
					return;
				}
				Array.Resize(ref array, index + 1);
			}

			array[index]	=	value;

		}

	}

}
