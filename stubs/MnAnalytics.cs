// Stand-in for the analytics service: it logs the screen.
using UnityEngine;
using soltaLix;

public class MnAnalytics : Singleton<MnAnalytics> {

	public void LogScreen(string name) {
		Debug.Log("Analytics screen: " + name);
	}

}
