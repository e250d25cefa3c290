/*
 * Cycles through refs, keeping only one active after each AllowNext call; starting from index 0,
 * three refs go 1, 2, 0.
 */
using UnityEngine;

namespace soltaLix.xCommon
{
	public class TrafficLightGroup : MonoBehaviour
	{
		public GameObject[] refs;
		int valueCurrent;

		public void AllowNext()
		{
			for (int i = 0; i < refs.Length; i++)
			{
				refs[i].SetActive(false);
			}

			valueCurrent = (int)Mathf.Repeat(valueCurrent+1, refs.Length);
			refs[valueCurrent].SetActive(true);
		}
	}
}
