/*
 * Loads one interstitial and one bottom banner at start, and keeps the object across scenes.
 * ShowInterstitial stores a game object and a message name. It then shows the loaded interstitial,
 * or sends that message at once when the ad is not ready or failed to load. After a shown ad
 * closes, a new interstitial is requested and the message is sent. Three flags, reset by each
 * request and set by the load events, decide which path is taken.
 */
using UnityEngine;

using GoogleMobileAds.Api;

public class AdmobController : MonoBehaviour
{
	// Androidの場合。
	public string androidUnitId;
	
	// iOSの場合。
	public string iOSUnitId;
	public string iOSBannerUnitId;
	
	private InterstitialAd interstitial;
	private BannerView bannerView;

	/// <summary>
	/// isError is set by a failed load, isSuccess by a finished load, and isRequested once Show has
	/// been called for the current ad; RequestInterstitial clears all three.
	/// </summary>
	private bool isError;
	private bool isRequested;
	private bool isSuccess;

	private GameObject callbackGameObject;
	private string callbackName;
	
	void Start ()
	{
		DontDestroyOnLoad (this);
		RequestInterstitial();
		RequestBannerBottom ();
	}

	//インタースティシャル表示
	public void ShowInterstitial(GameObject obj,string callback)
	{
		//干渉回数チェック
		this.callbackGameObject = obj;
		this.callbackName = callback;
		if (isError == false) {
			if (isSuccess) {
				// Once the current ad has been shown, further calls only replace the stored object
				// and message, which HandleInterstitialClosed then sends.
				if (isRequested == false) {
					isRequested = true;
					this.interstitial.Show ();
				}
			} else {
				Debug.Log ("Interstitial is not ready yet.");
				callFinishFunction ();
			}
		} else {
			//失敗したら再ロードして再度フラグ設定する
			Debug.Log("Interstitial load error.");
			// A fresh request resets the flags, and the caller is not kept waiting: its message is
			// sent right away.
			this.RequestInterstitial ();
			callFinishFunction();
		}
	}


	//bannerを作る処理
	public void RequestBannerBottom(){
		// Androidの場合。
		string ANDROID_AD_UNIT_ID = "INSERT_ANDROID_BANNER_AD_UNIT_ID_HERE";

		this.bannerView = new BannerView(ANDROID_AD_UNIT_ID, AdSize.Banner, AdPosition.Bottom);
		this.bannerView.LoadAd(createAdRequest());
	}


	public void showBannerBottom(){
		this.bannerView.Show ();
	}

	public void hideBannerBottom(){
		this.bannerView.Hide ();
	}

	//インターステーションアドを作る処理
	public void RequestInterstitial()
	{
		//フラグ設定
		isError = false;
		isRequested = false;
		isSuccess = false;

		string unitId;
		unitId = this.androidUnitId;
		Debug.Log ("Request UNITY_ANDROID");

				
		// Initialize an InterstitialAd, releasing the previous one.
		if (this.interstitial != null) {
			this.interstitial.Destroy ();
		}
		this.interstitial = new InterstitialAd(unitId);
		this.interstitial.OnAdLoaded += HandleInterstitialLoaded;
		this.interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
		this.interstitial.OnAdOpening += HandleInterstitialOpened;
		this.interstitial.OnAdClosed += HandleInterstitialClosed;
		this.interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;
		
		// Load an interstitial ad.
		this.interstitial.LoadAd(this.createAdRequest());
		Debug.Log ("interstitial load ad");
	}

	//リクエスト生成
	private AdRequest createAdRequest()
	{
		return new AdRequest.Builder()
			.AddTestDevice(AdRequest.TestDeviceSimulator)
				.AddExtra("color_bg", "000000")
				.Build();
	}


	//コールバック関数実行処理
	private void callFinishFunction(){
		// SendMessage calls the named method on every component of the stored object, so
		// ShowInterstitial must have stored both before any path reaches here.
		this.callbackGameObject.SendMessage (this.callbackName);
	}

	// Handle the Intersitial event.
	public void HandleInterstitialLoaded(object sender, System.EventArgs args)
	{
		Debug.Log ("HandleInterstitialLoaded event received.");

		//フラグ更新
		isSuccess = true;

	}


	public void HandleInterstitialFailedToLoad(object sender,AdFailedToLoadEventArgs args)
	{
		Debug.Log("HandleInterstitialFailedToLoad event received with message: " + args.Message);
		isError = true;
	}
	
	public void HandleInterstitialOpened(object sender, System.EventArgs args)
	{
		Debug.Log ("HandleInterstitialOpened event received");
	}
	
	public void HandleInterstitialClosing(object sender, System.EventArgs args)
	{
		Debug.Log ("HandleInterstitialClosing event received");
	}
	
	public void HandleInterstitialClosed(object sender, System.EventArgs args)
	{
		Debug.Log ("HandleInterstitialClosed event received");
		// The next interstitial is requested before the caller's message is sent, so the flags
		// already describe the new ad when the caller resumes.
		RequestInterstitial ();
		callFinishFunction ();
	}
	
	public void HandleInterstitialLeftApplication(object sender, System.EventArgs args)
	{
		Debug.Log ("HandleInterstitialLeftApplication event received");
	}

}
