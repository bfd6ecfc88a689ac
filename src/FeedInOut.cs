/*
 * Creates a full-screen overlay from a prefab under "UI Root" and tweens its alpha over 0.5 s.
 * feedOut fades the overlay from clear to opaque, and feedIn fades it from opaque to clear. In
 * both cases the prefab's FeedInOutTerminater is set to send the callback name to the listener 0.6
 * s later, which is a tenth of a second after the tween ends.
 */
using UnityEngine;

public class FeedInOut:MonoBehaviour {
	private float timeStamp;
	private GameObject cartainObj;

	public void feedOut(GameObject lisener, string callback) {
		Object prefab = Resources.Load ("prefab/PrefabFeedInOut");
		cartainObj = (GameObject)Instantiate (prefab);
		cartainObj.transform.parent = GameObject.Find ("UI Root").transform;
		// After re-parenting, a local zero position and unit scale keep the overlay centered at
		// its prefab size.
		cartainObj.transform.localPosition = new Vector3 (0, 0);
		cartainObj.transform.localScale = new Vector3 (1, 1);
		UISprite image = cartainObj.GetComponent<UISprite> ();
		image.alpha = 0.0f;
		
		FeedInOutTerminater teminater = cartainObj.GetComponent<FeedInOutTerminater> ();
		TweenAlpha.Begin (cartainObj, 0.5f, 1.0f, 0);
		// This uses level time, so a call at 10.0 s fires the callback on the first Update after
		// 10.6 s.
		teminater.timeStamp = Time.timeSinceLevelLoad + 0.6f;
		teminater.isEnd = true;
		teminater.lisnerObj = lisener;
		teminater.callbackFunction = callback;
	}
	
	public void feedIn(GameObject lisener, string callback) {
		Object prefab = Resources.Load ("prefab/PrefabFeedInOut");
		
		cartainObj = (GameObject)Instantiate (prefab);

		cartainObj.transform.parent = GameObject.Find ("UI Root").transform;
		cartainObj.transform.localPosition = new Vector3 (0, 0);


		cartainObj.transform.localScale = new Vector3 (1, 1);
		UISprite image = cartainObj.GetComponent<UISprite> ();
		image.alpha = 1.0f;
		
		FeedInOutTerminater teminater = cartainObj.GetComponent<FeedInOutTerminater> ();
		TweenAlpha.Begin (cartainObj, 0.5f, 0, 0);
		teminater.timeStamp = Time.timeSinceLevelLoad + 0.6f;
		teminater.isEnd = true;
		teminater.lisnerObj = lisener;
		teminater.callbackFunction = callback;
	}
}
