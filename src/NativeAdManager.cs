/*
 * Fills one native ad slot. Start looks up the title, description and texture targets, registers
 * and starts the ad spot, and requests ad data. The callback fills the UI from the first ad
 * returned and keeps it so OnAdClick can forward clicks.
 */
using UnityEngine;
using System;

public class NativeAdManager : MonoBehaviour {


	private const string IMOBILE_NATIVE_PID   = "YOUR_IMOBILE_PUBLISHER_ID";
	private const string IMOBILE_NATIVE_MID   = "YOUR_IMOBILE_MEDIA_ID";
	private const string IMOBILE_NATIVE_SID   = "YOUR_IMOBILE_SPOT_ID";

	GameObject AdClick;
	UITexture AdImage;
	UILabel AdDescription;
	UILabel AdTitle;

	/// <summary>
	/// Stays null until the ad callback runs, so clicks before then are ignored.
	/// </summary>
	IMobileNativeAdObject currentNativeAdDataForGameObject;

	void Awake() {
	}


	void Start () {
		currentNativeAdDataForGameObject = null;

		AdClick = GameObject.Find ("AdClickBox");
		AdImage = gameObject.GetComponent<UITexture> ();
		AdDescription = gameObject.transform.FindChild ("AdDescription").GetComponent<UILabel> ();
		AdTitle = gameObject.transform.FindChild ("AdTitle").GetComponent<UILabel> ();

		IMobileSdkAdsUnityPlugin.registerInline(IMOBILE_NATIVE_PID, IMOBILE_NATIVE_MID, IMOBILE_NATIVE_SID);
		IMobileSdkAdsUnityPlugin.start(IMOBILE_NATIVE_SID);

		var callback = new Action<IMobileNativeAdObject[]>(
			(IMobileNativeAdObject[] adArray) => {

				//広告を取得する
				IMobileNativeAdObject adData = adArray[0];

				AdTitle.text = adData.AdTitle;
				AdDescription.text = adData.AdDescription;
				AdImage.mainTexture = adData.AdImage;
				currentNativeAdDataForGameObject = adData;
				// Makes this object the listener for clicks on the ad.
				currentNativeAdDataForGameObject.setClickListener(gameObject);

		});

		IMobileSdkAdsUnityPlugin.getNativeAdData(IMOBILE_NATIVE_SID, callback, false);

	}

	public void OnAdClick() {
		Debug.Log ("OnAdCkick!!");

		if (currentNativeAdDataForGameObject != null) {
			Debug.LogFormat ("{0}:{1}:{2}", currentNativeAdDataForGameObject.RecieverGameObjectName, currentNativeAdDataForGameObject.adViewId, currentNativeAdDataForGameObject.NativeAdObjectIndex);
			IMobileNativeAdObject.sendClick (currentNativeAdDataForGameObject.RecieverGameObjectName, currentNativeAdDataForGameObject.adViewId, currentNativeAdDataForGameObject.NativeAdObjectIndex);
		}
	}

}
