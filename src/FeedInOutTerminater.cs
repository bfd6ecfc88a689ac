using UnityEngine;

public class FeedInOutTerminater : MonoBehaviour {
	public float timeStamp;
	public GameObject lisnerObj;
	public string callbackFunction;
	public bool isEnd = false;
	
	public void Update() {
		// Sends once, after timeStamp has passed and only when isEnd is set and a callback name is
		// given.
		if (isEnd && Time.timeSinceLevelLoad > timeStamp && callbackFunction != string.Empty) {
			isEnd = false;
			lisnerObj.SendMessage(callbackFunction);
		}
	}
}
