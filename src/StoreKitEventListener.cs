/*
 * Sets up Google Play in-app billing for the shop and applies purchases to saved preferences.
 * Start shows the shop's loading curtain, adds a GooglePlayIAB component pointed back at this
 * listener and initialises billing with androidKey. The execute methods each load a preference
 * record, add the bought goods and save it. PurchaseDialog shows a one-button message whose press
 * re-enables buttons, lifts the curtain and rebuilds the shop menu.
 */
using UnityEngine;
using Prime31;

public class StoreKitEventListener : MonoBehaviour {

	//ショップゲームマネージャ
	private ShopGameManager manager;
	//Google Play接続可否処理
	public bool isConnected;

	public string androidKey = string.Empty;

	public void Awake(){
		isConnected = false;
	}

	public void Start () {

		//マネージャ初期化
		manager = GameObject.Find("GameManager").GetComponent<ShopGameManager>();
		// The curtain and back block stay on until purchaseEventButtonControl lifts them.
		if (manager != null) {
			manager.NowLoadingView(true);
		}

		//Google Play初期化
		GooglePlayIAB googelPlay = this.gameObject.AddComponent<GooglePlayIAB>();
		googelPlay.listener = this;

		GoogleIAB.init(androidKey);
	}


	public void PurchaseDialog(string message){
		DialogManager dialog = GameObject.Find("PrefabBlueDialog").GetComponent<DialogManager>();
		dialog.message=string.Format(message);
		dialog.positiveButton="YES";
		dialog.nagativeButton=string.Empty;
		dialog.positiveCallback="OnClickMessageButton";
		dialog.nagativeCallback = string.Empty;
		dialog.eventListhner = this.gameObject;
		dialog.showDialog();
	}


	//画面操作を有効にする処理
	public void purchaseEventButtonControl(){
		
		ButtonTool bntool = new ButtonTool();
		bntool.ButtonTagControl(true);
		
		manager.IsNoBack(false);
		manager.execCartain(false);
		// Rebuilding the menu shows the counts saved by the execute methods.
		manager.initBillingMenu();
	}

	//SP版設定
	public void executeCrystalSet3(){

		ItemInfoPref itemPref = AppPrefController.loadItemInfoPref();
		itemPref.continueCount+=10;
		itemPref.hpRecoveryCount+=10;
		itemPref.hpUpCount+=10;
		
		AppPrefController.saveItemInfoPref(itemPref);
	}

	//コインブースト処理
	public void executeGoldBoost(){

		ItemInfoPref itemPref = AppPrefController.loadItemInfoPref();
		// The boost count is set to 10, not added to, so buying again while some remain resets it
		// to 10.
		itemPref.coinBoostCount=10;
		
		AppPrefController.saveItemInfoPref(itemPref);
		
	}


	//コイン購入処理
	public void executeGoldPurchase(int addGold){

		UserMasterPref userPref = AppPrefController.loadUserMasterPref();
		userPref.conin += addGold;
		
		AppPrefController.saveUserMasterPref(userPref);

	}

	//レベル切り替え
	public void executeLevelDown(){

		UserMasterPref userPref = AppPrefController.loadUserMasterPref();
		userPref.gameEasyMode = true;
		
		AppPrefController.saveUserMasterPref(userPref);

		UserOtherInfoPref pref = AppPrefController.loadUserOtherInfoPref();
		pref.enableEasyMode = true;
		AppPrefController.saveUserOtherInfoPref(pref);
	}

	//クリックイベント
	public void OnClickMessageButton(){
		purchaseEventButtonControl ();
	}
}
