/*
 * Button handlers for the shop scene. They cover going back to the camp with a fade, opening the
 * Tapjoy offerwall, opening the contact form, and starting a restore. The restore locks the back
 * action and the tagged buttons, and onDialogOkClick releases them after the result dialog.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ShopEventListener : MonoBehaviour
{

	/// <summary>
	/// Turns the footer ad back on, which OnShopClick turned off when entering the shop. It then
	/// passes GoMainCamp by name to feedOut.
	/// </summary>
	public void OnTouchBackButton(){
		GameObject objAd = GameObject.Find("AdObjects");
		if (objAd != null) {
			objAd.GetComponent<AdManager>().enableFooterAd(true);
		}

		FeedInOut feedComponent = this.gameObject.AddComponent<FeedInOut>();
		feedComponent.feedOut(this.gameObject,"GoMainCamp");
	}

	/// <summary>
	/// Shows the offerwall only if content is ready; otherwise the tap does nothing.
	/// </summary>
	public void OnOpenTapjoy()
	{
		ShopGameManager gameManager = GameObject.Find ("GameManager").GetComponent<ShopGameManager>();

		// コンテンツが表示可能か、チェックするか否かはお任せします。
		if(gameManager.tapjoyOfferwall.IsContentReady())
		{
			// Tapjoy オファーウォールを開く
			gameManager.tapjoyOfferwall.ShowContent();
		}
	}

	public void GoMainCamp(){
		SceneManager.LoadScene("main_camp");
	}

	//お問い合わせ
	public void OnQueryButton(){
		Application.OpenURL ("https://contact.example/formapp/?step=entry&support");
	}

	//リストア
	public void OnRestoreButton() {

		// Locks the UI before the request. Nothing here unlocks it; onDialogOkClick does.
		GameObject.Find ("GameManager").GetComponent<ShopGameManager> ().IsNoBack (true);

		ButtonTool bt = new ButtonTool ();
		bt.ButtonTagControl (false);

		GameObject billObj = GameObject.Find("StoreKitEventListener");
		if (billObj != null) {
			// The restore result reaches GooglePlayIAB.queryInventorySucceededEvent or
			// queryInventoryFailedEvent, and both show a dialog.
			billObj.GetComponent<GooglePlayIAB>().billingRestoreRequest();
		}
	}

	//通知設定
	public void OnNotificationClick() {
		Debug.Log ("Notification Click!!");
	}

	void onDialogOkClick(){
		ButtonTool bt = new ButtonTool ();
		bt.ButtonTagControl (true);
		GameObject.Find ("GameManager").GetComponent<ShopGameManager> ().IsNoBack (false);
		GameObject.Find ("GameManager").GetComponent<ShopGameManager> ().execCartain (false);
	}

}//end ShopEventListener
