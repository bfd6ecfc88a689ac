/*
 * Shop button that charges in-game gold for an item. A click loads the saved user prefs, finds the
 * shared dialog object and shows one of two dialogs: a notice when the saved balance is too low,
 * or a YES/NO confirmation. When the player confirms, the dialog calls OnPositiveClick on this
 * object, which sends callbackExecute to eventListener, and that listener does the actual
 * purchase.
 */
using UnityEngine;

public class CoinItemGoods : MonoBehaviour
{
	public int useCoin = 0;
	public string itemName;
	public GameObject eventListener;
	public string callbackExecute;
	public bool isEnableButton = true;


	//タッチイベント
	public void OnClickCoinItem(){
		if (isEnableButton) {
			UserMasterPref userMasterPref = AppPrefController.loadUserMasterPref ();
			DialogManager dialog = GameObject.Find ("PrefabBlueDialog").GetComponent<DialogManager> ();
			// Balance check only: no gold is deducted here. Both messages put itemName before
			// useCoin ({1} then {0}), so useCoin 100 and itemName "X" give "X:100…".
			if (userMasterPref.conin < useCoin) {
				dialog.message = string.Format ("ゴールドが足りません。\n{1}:{0}ゴールド必要です。", useCoin, itemName);
				dialog.positiveButton = "YES";
				dialog.nagativeButton = string.Empty;
				dialog.positiveCallback = string.Empty;
				dialog.nagativeCallback = string.Empty;
				dialog.eventListhner = this.gameObject;
				dialog.showDialog ();
			} else {
				dialog.message = string.Format ("ゴールドを使用して、{1} を購入しますか？\n消費:{0}G", useCoin, itemName);
				dialog.positiveButton = "YES";
				dialog.nagativeButton = "NO";
				// The dialog uses this name to call back into OnPositiveClick on eventListhner.
				dialog.positiveCallback = "OnPositiveClick";
				dialog.nagativeCallback = string.Empty;
				dialog.eventListhner = this.gameObject;
				dialog.showDialog ();
			}
		}
	}

	public void OnPositiveClick(){
		// SendMessage invokes callbackExecute by name on eventListener, so that method must exist
		// there.
		eventListener.SendMessage (callbackExecute);
	}


}//end CoinItemGoods
