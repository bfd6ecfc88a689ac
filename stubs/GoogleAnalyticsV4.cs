// Stand-in for the Google Analytics V4 SDK (Unity plugin): a component whose screen hits are printed. No network.
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
	public void LogScreen(string title)
	{
		Debug.Log("analytics screen: " + title);
	}
}
