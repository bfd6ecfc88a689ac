/*
 * Runs the shop screen. On start it disables the offerwall button, requests Tapjoy offerwall and
 * login-bonus content, clips the scroll list above the footer and fills the coin and item counters
 * from saved preferences. Buy handlers add one item, save it, take coins from the saved balance
 * with a floor of zero and refresh the labels. Tapjoy callbacks enable the offerwall button, show
 * the bonus and turn earned currency into coins. Leaving turns on the footer banner and fades out,
 * and isNoBack blocks that path while loading.
 */
using UnityEngine;
using TapjoyUnity;

public class ShopGameManager : MonoBehaviour {

	private bool isNoBack;
	
	//ユーザー情報
	private UserMasterPref userPref;
	//アイテム料情報
	private ItemInfoPref itemPref;

	private GameObject objGold ;
	private GameObject objHpCrystal;
	private GameObject objContinue;
	private GameObject objKaifuku;

	private GoogleAnalyticsV4 analytics;

	/// <summary>
	/// Every coin change goes through a lock on this object, so each load, change and save of the
	/// user preferences runs as one step.
	/// </summary>
	private System.Object thisLock = new System.Object();

	public TJPlacement tapjoyOfferwall ;
	public TJPlacement tapjoyBonus;
	private string tapjoyPlacementName; 

	/// <summary>
	/// Handlers are attached on enable and detached on disable in matching pairs, so a disabled or
	/// destroyed shop gets no Tapjoy events.
	/// </summary>
	void OnEnable ()
	{
		Tapjoy.OnGetCurrencyBalanceResponse += OnGetCurrencyBalanceResponseHandler;
		Tapjoy.OnSpendCurrencyResponse += OnSpendCurrencyResponseHandler;
		TJPlacement.OnRequestFailure += OnRequestFailureHandler;
		TJPlacement.OnContentReady += OnContentReadyHandler;
		TJPlacement.OnContentDismiss += OnContentDismissHandler;
		TJPlacement.OnRewardRequest += OnRewardRequestHandler;
	}

	void OnDisable ()
	{
		Tapjoy.OnGetCurrencyBalanceResponse -= OnGetCurrencyBalanceResponseHandler;
		Tapjoy.OnSpendCurrencyResponse -= OnSpendCurrencyResponseHandler;
		TJPlacement.OnRequestFailure -= OnRequestFailureHandler;
		TJPlacement.OnContentReady -= OnContentReadyHandler;
		TJPlacement.OnContentDismiss -= OnContentDismissHandler;
		TJPlacement.OnRewardRequest -= OnRewardRequestHandler;
	}

	// Use this for initialization
	void Awake(){

		//アナリティクスの初期化処理
		GameObject objAnal = GameObject.Find("GoogleAnalytics");
		if (objAnal != null) {
			analytics = objAnal.GetComponent<GoogleAnalyticsV4> ();
			if (analytics != null) {
				analytics.LogScreen("Shop");
			}
		}

		// This name must match the one CreatePlacement gets in Start, since the content handlers
		// tell placements apart by name.
		tapjoyPlacementName = "OfferwallPlacement";
	}

	void Start () {
		//ボタンはじめはつかわない
		UIButton tapjoyButton = GameObject.Find("OpenTapjoyButton").GetComponent<UIButton>();
		// The offerwall button stays grey and inactive until OnContentReadyHandler reports that
		// placement ready.
		tapjoyButton.enabled = false;
		tapjoyButton.defaultColor = Color.gray;

		//プレイスメントの初期化処理
		tapjoyOfferwall =  TJPlacement.CreatePlacement(tapjoyPlacementName);
		tapjoyBonus = TJPlacement.CreatePlacement("LoginBonus");
		// Content and balance are requested only when Tapjoy is already connected; otherwise the
		// button stays disabled.
		if(Tapjoy.IsConnected){
			Debug.Log ("Tapjoy Request Content!!");
			Tapjoy.GetCurrencyBalance();
			tapjoyBonus.RequestContent();
			//オファーウォールの初期化処理
			tapjoyOfferwall.RequestContent();
		}

		FeedInOut feedInOut = this.gameObject.AddComponent<FeedInOut>();
		feedInOut.feedIn(this.gameObject,System.String.Empty);

		//スクロール領域設定
		UIPanel panel = GameObject.Find("Scroll View").GetComponent<UIPanel>() ;
		// The bottom of the scroll clip region is moved to the footer's y so the list does not
		// draw under the footer; y is the region's centre and w its height.
		float footerY = GameObject.Find("FooterWidget").transform.localPosition.y;
		Vector4 clip = panel.baseClipRegion;
		// For example, a footer at y = -400 and a region 600 high put the centre at -100, so the
		// region spans -400 to 200.
		clip.y = footerY + clip.w / 2;
		panel.baseClipRegion = clip;


		//メニュー表示
		initBillingMenu();
	}

	void Update () {
		if (Application.platform == RuntimePlatform.Android) {
			// GetKey is true on every frame the key is held, so OnBackMainCamp can run several
			// times; isNoBack blocks it while loading and once it has run.
			if (Input.GetKey (KeyCode.Menu) || Input.GetKey (KeyCode.Escape)) {
				this.OnBackMainCamp ();
			}
		}

		// Being static and public, the flag can be set before the shop exists; the offerwall then
		// opens on the first frame its content is ready, and only once.
		if (firstOpenTapjoyWall && tapjoyOfferwall.IsContentReady()) {
			firstOpenTapjoyWall = false;
			tapjoyOfferwall.ShowContent();
		}
	}

	public void initBillingMenu(){
		userPref = AppPrefController.loadUserMasterPref();
		itemPref = AppPrefController.loadItemInfoPref();

		objGold = GameObject.Find("DialogCoinCount");
		objHpCrystal = GameObject.Find("GameStartCrystalCount");
		objContinue = GameObject.Find("GameContinueCount");
		objKaifuku = GameObject.Find("TairyokuCount");
		
		objGold.GetComponent<UILabel>().text   = userPref.conin.ToString();
		objHpCrystal.GetComponent<UILabel>().text = itemPref.hpUpCount.ToString();
		objContinue.GetComponent<UILabel>().text = itemPref.continueCount.ToString();
		objKaifuku.GetComponent<UILabel>().text = itemPref.hpRecoveryCount.ToString();
		
		// Buttons are only ever given the owned look here; rebuilding the menu never turns a
		// locked button back on.
		if(itemPref.coinBoostCount > 0){
			//ボタン表示を変更
			UIButton btnBoost = GameObject.Find("ShopGoaldBooster").GetComponent<UIButton>();
			btnBoost.defaultColor = btnBoost.pressed ;
			GameObject.Find("ShopGoaldBooster").GetComponent<ShopBillingItem>().isEnableButton = false;
		}
		
		if(userPref.gameEasyMode){
			//ボタン表示を変更
			UIButton btnLevelDown = GameObject.Find("ShopGameLevelDown").GetComponent<UIButton>();
			btnLevelDown.defaultColor = btnLevelDown.pressed ;
			GameObject.Find("ShopGameLevelDown").GetComponent<ShopBillingItem>().isEnableButton = false;
			
			btnLevelDown = GameObject.Find("ShopGameLevelDownCoin").GetComponent<UIButton>();
			btnLevelDown.defaultColor = btnLevelDown.pressed ;
			GameObject.Find("ShopGameLevelDownCoin").GetComponent<CoinItemGoods>().isEnableButton = false;

		}
	}


	public void OnBackMainCamp(){
		// While the loading curtain is up or the screen is already being left (isNoBack), leaving
		// the screen is refused.
		if (this.isNoBack) {
			return;
		}
		this.isNoBack = true;

		// The footer banner is shown again on the way out; this needs an AdObjects object carrying
		// an AdManager in the scene.
		GameObject.Find("AdObjects").GetComponent<AdManager>().enableFooterAd(true);

		FeedInOut feedInOut = new FeedInOut();
		feedInOut.feedOut(this.gameObject,"goCampGame");
	}

	public void goCampGame(){
		Application.LoadLevel("main_camp");
	}

	//体力
	public void OnHpCrystalPurchase(){
		itemPref = AppPrefController.loadItemInfoPref();
		itemPref.hpUpCount++;
		GameObject.Find("GameStartCrystalCount").GetComponent<UILabel>().text = itemPref.hpUpCount.ToString();
		AppPrefController.saveItemInfoPref(itemPref);
		
		lock(thisLock){
			userPref = AppPrefController.loadUserMasterPref();
			int conin = userPref.conin;
			// The price is 100 coins whether or not the balance covers it: with 60 coins the item
			// is still added and the balance drops to 0.
			conin -= 100;
			if(conin < 0){
				conin = 0;
			}
			userPref.conin = conin;
			
			AppPrefController.saveUserMasterPref(userPref);
			
			//ヘッダ部分更新
			GameObject.Find("DialogCoinCount").GetComponent<UILabel>().text = userPref.conin.ToString();
		}
	}


	//コンティニュー
	public void OnContinueCrystalPurchase(){
		itemPref = AppPrefController.loadItemInfoPref();
		itemPref.continueCount++;
		GameObject.Find("GameContinueCount").GetComponent<UILabel>().text = itemPref.continueCount.ToString();
		AppPrefController.saveItemInfoPref(itemPref);
		
		lock(thisLock){
			userPref = AppPrefController.loadUserMasterPref();
			int conin = userPref.conin;
			conin -= 100;
			if(conin < 0){
				conin = 0;
			}
			userPref.conin = conin;
			
			AppPrefController.saveUserMasterPref(userPref);
			
			//ヘッダ部分更新
			GameObject.Find("DialogCoinCount").GetComponent<UILabel>().text = userPref.conin.ToString();
		}
	}


	//体力回復
	public void OnTairyokuCrystalPurchase(){
		itemPref = AppPrefController.loadItemInfoPref();
		itemPref.hpRecoveryCount++;
		GameObject.Find("TairyokuCount").GetComponent<UILabel>().text = itemPref.hpRecoveryCount.ToString();
		AppPrefController.saveItemInfoPref(itemPref);
		
		lock(thisLock){
			userPref = AppPrefController.loadUserMasterPref();
			int conin = userPref.conin;
			conin -= 100;
			if(conin < 0){
				conin = 0;
			}
			userPref.conin = conin;
			
			AppPrefController.saveUserMasterPref(userPref);
			
			//ヘッダ部分更新
			GameObject.Find("DialogCoinCount").GetComponent<UILabel>().text = userPref.conin.ToString();
		}

	}

	//ゲームレベル
	public void OnGameLevelDownPurchase(){
		// Level down costs 600 coins, floored at 0 like the others, and writes the easy-mode flag
		// into both preference records.
		lock(thisLock){
			userPref = AppPrefController.loadUserMasterPref();
			int conin = userPref.conin;
			conin -= 600;
			if(conin < 0){
				conin = 0;
			}
			userPref.conin = conin;
			userPref.gameEasyMode = true;
			
			AppPrefController.saveUserMasterPref(userPref);

			UserOtherInfoPref pref = AppPrefController.loadUserOtherInfoPref();
			pref.enableEasyMode = true;
			AppPrefController.saveUserOtherInfoPref(pref);
		}

		initBillingMenu();
	}

	public void NowLoadingView(bool flg){
		IsNoBack (flg);
	}

	//カーテンの表示非表示
	public void execCartain(bool flg){
		GameObject objCartain = GameObject.Find("NowLoading");
		// Every child of NowLoading must carry a UISprite; each one is enabled or disabled to
		// match flg.
		for (int i = 0; i < objCartain.transform.childCount; i++) {
			UISprite uiObj =  objCartain.transform.GetChild(i).gameObject.GetComponent<UISprite>() ;
			uiObj.enabled = flg;
		}
	}

	/// <summary>
	/// The curtain and the back block are always set together, so the screen cannot be left while
	/// the curtain is up.
	/// </summary>
	public void IsNoBack(bool flg){
		execCartain (flg);
		this.isNoBack = flg;
	}

	public void OnRequestSuccessHandler (TJPlacement placement)
	{
		Debug.Log("tapjoy: OnRequestSuccessHandler" );
		tapjoyBonus.RequestContent();
		tapjoyOfferwall.RequestContent();
	}

	public void OnRequestFailureHandler (TJPlacement placement, string error)
	{
		Debug.Log ("tapjoy:OnRequestFailureHandler:" + placement.GetName() );
	}

	public void OnContentReadyHandler (TJPlacement placement) 
	{
		Debug.Log ("Tapjoy Content Ready " + placement.GetName()  );
		// The offerwall's readiness enables its button, while login-bonus content is shown as soon
		// as it is ready.
		if(placement.GetName() == this.tapjoyPlacementName){
			UIButton tapjoyButton = GameObject.Find("OpenTapjoyButton").GetComponent<UIButton>();
			tapjoyButton.enabled = true;
			tapjoyButton.defaultColor = Color.white;
		}else if(placement.GetName() == "LoginBonus"){
			this.tapjoyBonus.ShowContent();
		}
	}
	
	public void OnContentDismissHandler (TJPlacement placement)
	{
		// Closing the offerwall greys its button, requests new content for it and asks for the
		// currency balance, so currency earned in the wall is credited through
		// OnGetCurrencyBalanceResponseHandler.
		if(placement.GetName() == this.tapjoyPlacementName){
			UIButton tapjoyButton = GameObject.Find("OpenTapjoyButton").GetComponent<UIButton>();
			tapjoyButton.enabled = false;
			tapjoyButton.defaultColor = Color.gray;
			tapjoyOfferwall.RequestContent();

			Tapjoy.GetCurrencyBalance();
		}

	}
	
	public void OnRewardRequestHandler (TJPlacement placement, TJActionRequest request, string itemId, int quantity)
	{
		if(placement.GetName() == "LoginBonus"){
			//ログインBONUS処理
			//100コイン払い出し
			lock(thisLock){
				userPref = AppPrefController.loadUserMasterPref();
				int conin = userPref.conin;
				// Each login-bonus reward adds a fixed 100 coins, whatever quantity is passed in.
				conin += 100;
				
				userPref.conin = conin;
				
				AppPrefController.saveUserMasterPref(userPref);
				
				//ヘッダ部分更新
				GameObject.Find("DialogCoinCount").GetComponent<UILabel>().text = userPref.conin.ToString();
			}

		}
	}

	//tapjoy推移処理
	public void OnGetCurrencyBalanceResponseHandler (string currencyName, int balance)
	{
		Debug.Log("C#: OnGetCurrencyBalanceResponseHandler: currencyName: " + currencyName + ", balance: " + balance);
		if (balance > 0)
		{
			// The whole Tapjoy balance is spent and the same amount is added to coins; for
			// example, a balance of 250 with 40 coins gives 290. The local credit does not wait
			// for the spend response.
			Tapjoy.SpendCurrency(balance);
			//コイン払い出し
			lock(thisLock){
				userPref = AppPrefController.loadUserMasterPref();
				int conin = userPref.conin;
				conin += balance;
			
				userPref.conin = conin;
			
				AppPrefController.saveUserMasterPref(userPref);
			
				//ヘッダ部分更新
				GameObject.Find("DialogCoinCount").GetComponent<UILabel>().text = userPref.conin.ToString();
			}

		}
	}
	
	public void OnSpendCurrencyResponseHandler (string currencyName, int balance)
	{
		Debug.Log("C#: OnSpendCurrencyResponseHandler: currencyName: " + currencyName + ", balance: " + balance);
	}

	public static bool firstOpenTapjoyWall = false;

}
