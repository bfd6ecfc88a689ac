/*
 * Button for a paid store item. A click locks the back action and the tagged buttons, then starts
 * a Google Play purchase whose result arrives through the billing event handlers. onDialogOkClick
 * undoes the lock and calls execCartain(false).
 */
using UnityEngine;

//課金アイテム共通のボタンイベント
public class ShopBillingItem : MonoBehaviour {
	
	/// <summary>
	/// The only key passed to purchaseProduct; iOSItemKey is never read here.
	/// </summary>
	public string androidItemKey = string.Empty;
	public string iOSItemKey = string.Empty;
	public bool isEnableButton = true;
	
	private ShopGameManager manager;

	void Awake(){
		manager = GameObject.Find ("GameManager").GetComponent<ShopGameManager> ();
	}
	
	/// <summary>
	/// The lock stays in place until onDialogOkClick runs.
	/// </summary>
	public void OnClickBilling(){
		if (isEnableButton) {
			manager.IsNoBack (true);

			ButtonTool bt = new ButtonTool ();
			bt.ButtonTagControl (false);

			Debug.Log ("Purchase Start : " + androidItemKey);

			GoogleIAB.purchaseProduct (androidItemKey);
		}
	}

	void onDialogOkClick(){
		ButtonTool bt = new ButtonTool ();
		bt.ButtonTagControl (true);
		manager.IsNoBack (false);
		manager.execCartain (false);
	}

}//end ShopBillingItem
