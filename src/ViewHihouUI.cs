/*
 * Builds and clears the hihou item grid from HihouParams and the saved item flags. Awake loads the
 * flags into pref, and GachaButton calls it again to reload them. createHihouItemList reads that
 * cached copy.
 */
using UnityEngine;

public class ViewHihouUI : MonoBehaviour {

	public GameObject prefabItem;
	public HihouPref pref;

	public void Awake () {
		this.pref = AppPrefController.loadHihouPref();
	}


	public void createHihouItemList() {
		HihouParams hParams = new HihouParams ();
		GameObject obj = GameObject.Find ("HihouUIGrid");

		int countCmped = 0;
		for (int i = 0; i < hParams.hihou.Length; i++) {
			GameObject hihouItem = Instantiate(prefabItem) as GameObject;
			hihouItem.transform.parent = obj.transform;
			hihouItem.transform.localPosition = new Vector3 (0, 0);
			hihouItem.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);

			UISprite itemRank = hihouItem.transform.FindChild ("ItemRank").GetComponent<UISprite> ();
			// Every item shows its rank sprite; the item image is set only for owned items.
			itemRank.spriteName = "itemrank_" + hParams.hihou [i].rank.ToString ();

			if (this.pref.itemFlg [i]) {
				UISprite icon = hihouItem.transform.FindChild ("HihouImage").GetComponent<UISprite> ();
				icon.spriteName = hParams.hihou [i].spriteName;
				countCmped++;

			}

			obj.GetComponent<UIGrid>().AddChild(hihouItem.transform);
		}

		//ラベルの表示と、ボタンの有効性について
		int nowPercent = (int)((float)countCmped / (float)hParams.hihou.Length * 100);

		// The percentage is truncated, so 39 of 40 gives 97; only a full set reaches 100, the one
		// case that shows the completion button.
		UILabel levelLabel = GameObject.Find ("NowHihou").GetComponent<UILabel>();
		levelLabel.text =  string.Format("{0}%", nowPercent);

		GameObject btnFinish = GameObject.Find ("HihouCompButton");
		if (nowPercent == 100) {
			btnFinish.GetComponent<UISprite> ().enabled = true;
		} else {
			btnFinish.GetComponent<UISprite> ().enabled = false;
		}

		//スクロールビューの長さを変更する処理
		float height = obj.GetComponent<UIGrid>().cellHeight * (hParams.hihou.Length / 4);
		// Height uses integer division by 4, so 42 items give 10 rows of cellHeight.
		GameObject footerMargin = GameObject.Find("ScrollViewHihouUIAnchor").transform.FindChild("FooterMargin").gameObject;
		footerMargin.transform.localPosition = new Vector3(15.0f, (height + 290.0f) * -1);

	}

	public void closeHihouItemList() {
		GameObject obj = GameObject.Find ("HihouUIGrid");
		//Destroyでアイテムをすべて削除する。
		for (int i = obj.transform.childCount - 1; i >= 0; i--) {
			Destroy(obj.transform.GetChild(i).gameObject);
		}

	}

}
