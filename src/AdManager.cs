/*
 * Keeps a top and a bottom banner alive across scene loads. Start builds and loads both with the
 * Android unit ids, then hides the top one. Callers switch each banner on or off later, and a
 * banner that is null is rebuilt and loaded before it is shown.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdManager : MonoBehaviour {
	public BannerView bannerHeader ;
	public BannerView bannerFooter ;

	public string admobAndroidHeader ;
	public string admobAndroidFooter ;
	public string admobiOSHeader;
	public string admobiOSFooter;

	public string headerUnitId;
	public string footerUnitId;

	public int adviewHeader = -9999999;
	public int adviewFooter = -9999999;

	// Use this for initialization
	void Awake () {
		DontDestroyOnLoad (this);
	}

	void Start(){
		//受け取り処理
		headerUnitId = admobAndroidHeader;
		footerUnitId = admobAndroidFooter;
		
		//サイズ
		bannerHeader = new BannerView(headerUnitId, AdSize.Banner, AdPosition.Top);
		bannerFooter = new BannerView(footerUnitId, AdSize.Banner, AdPosition.Bottom);
		
		AdRequest adRequest = new AdRequest.Builder().Build();
		bannerHeader.LoadAd(adRequest);
		bannerFooter.LoadAd(adRequest);

		// Only the bottom banner stays visible after start; the top one is loaded but hidden until
		// enableHeaderAd(true).
		enableHeaderAd (false);
	}


	//上部のみ
	public void enableHeaderAd(bool flg){
		if (flg) {
			if (bannerHeader == null) {
				bannerHeader = new BannerView (headerUnitId, AdSize.Banner, AdPosition.Top);
				AdRequest adRequest = new AdRequest.Builder ().Build ();
				bannerHeader.LoadAd (adRequest);
			}
			bannerHeader.Show ();
		} else {
			bannerHeader.Hide ();
		}
	}

	public void enableFooterAd(bool flg){
		if (flg) {
			if (bannerFooter == null) {
				// A rebuilt bottom banner uses the SmartBanner size, while the one built in Start
				// uses Banner.
				bannerFooter = new BannerView(footerUnitId, AdSize.SmartBanner, AdPosition.Bottom);
				AdRequest adRequest = new AdRequest.Builder ().Build ();
				bannerFooter.LoadAd (adRequest);
			}
			bannerFooter.Show ();
		} else {
			bannerFooter.Hide ();
		}
	}

}
