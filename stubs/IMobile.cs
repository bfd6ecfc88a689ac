// Stand-in for the i-mobile native ad SDK: a request calls back on the next frame with one blank
// native ad (placeholder texts, blank image); a click is printed. No network.
using System;
using UnityEngine;

public static class IMobileSdkAdsUnityPlugin
{
	private static int nextAdViewId = 1;

	public static void registerInline(string publisherId, string mediaId, string spotId)
	{
	}

	public static void start(string spotId)
	{
	}

	/// <summary>Calls back on the next frame with one blank ad; the bool the scripts pass is not used.</summary>
	public static void getNativeAdData(string spotId, Action<IMobileNativeAdObject[]> callback, bool option)
	{
		int adViewId = nextAdViewId++;
		Engine.Later(() => {
			callback(new[] { new IMobileNativeAdObject(adViewId, 0) });
		});
	}
}

public class IMobileNativeAdObject
{
	public string AdTitle { get; private set; }
	public string AdDescription { get; private set; }
	public Texture AdImage { get; private set; }
	public string RecieverGameObjectName { get; private set; }
	public int adViewId { get; private set; }
	public int NativeAdObjectIndex { get; private set; }

	internal IMobileNativeAdObject(int adViewId, int index)
	{
		AdTitle = "Sponsored";
		AdDescription = "Advertisement";
		AdImage = new Texture2D(1, 1);
		RecieverGameObjectName = "";
		this.adViewId = adViewId;
		NativeAdObjectIndex = index;
	}

	/// <summary>Remembers the object that receives this ad's clicks.</summary>
	public void setClickListener(GameObject listener)
	{
		RecieverGameObjectName = listener.name;
	}

	/// <summary>The player tapped the ad: the advertiser's page would open.</summary>
	public static void sendClick(string recieverGameObjectName, int adViewId, int nativeAdObjectIndex)
	{
		Debug.Log("native ad clicked: advertiser page opened (ad " + adViewId + ", index " + nativeAdObjectIndex + ")");
	}
}
