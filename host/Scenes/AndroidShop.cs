/*
 * Builds the shop scene. One GameManager object carries the shop manager and its event listener.
 * The root holds the blue dialog, the loading sprites, the count labels and a clipped scroll list
 * of goods. Paid goods are ShopBillingItem buttons keyed by a product constant, each with its
 * price label as a child. Gold goods are CoinItemGoods buttons that store a price, an item name,
 * the GameManager object and a callback method name.
 */
using UnityEngine;
using static Host.Build;

namespace Host
{
	// Scene "android_shop".
	public static partial class Scenes
	{
		private static void AndroidShop()
		{
			GameObject root = UiRoot();
			GameObject managerObj = Obj("GameManager");
			ShopGameManager manager = managerObj.AddComponent<ShopGameManager>();
			ShopEventListener listener = managerObj.AddComponent<ShopEventListener>();
			Obj("StoreKitEventListener").AddComponent<StoreKitEventListener>();
			BlueDialog("PrefabBlueDialog", root);

			// The loading curtain: sprites that ShopGameManager.execCartain turns on and off.
			GameObject loading = Obj("NowLoading", root);
			Sprite("NowLoadingCurtain", loading, "black").enabled = false;
			Sprite("NowLoadingText", loading, "now_loading").enabled = false;

			Label("DialogCoinCount", root);
			Label("GameStartCrystalCount", root);
			Label("GameContinueCount", root);
			Label("TairyokuCount", root);

			Obj("FooterWidget", root).At(0, -430);
			GameObject scroll = Obj("Scroll View", root);
			// The panel clips its children to a region 640 wide and 860 high, centred on the
			// panel.
			scroll.AddComponent<UIPanel>().baseClipRegion = new Vector4(0, 0, 640, 860);
			GameObject list = Obj("ShopList", scroll);
			// PaidGood returns the good's object, so each price label becomes a child of that
			// button.
			Label("PriceCrystal", PaidGood("ShopCrystalSet", list, GooglePlayIAB.ITEM_CRYSTAL_SET));
			Label("PriceBoost", PaidGood("ShopGoaldBooster", list, GooglePlayIAB.ITEM_GOLD_BOOSTER));
			Label("PriceLevelDown", PaidGood("ShopGameLevelDown", list, GooglePlayIAB.ITEM_LEVEL_DOWN));
			// Three gold goods cost 100 and the last costs 600. This code only stores the price,
			// name, listener and method name on each component.
			GoldGood("ShopHpCrystalCoin", list, managerObj, 100, "体力アップクリスタル", "OnHpCrystalPurchase");
			GoldGood("ShopContinueCrystalCoin", list, managerObj, 100, "コンティニュークリスタル", "OnContinueCrystalPurchase");
			GoldGood("ShopTairyokuCrystalCoin", list, managerObj, 100, "体力クリスタル", "OnTairyokuCrystalPurchase");
			GoldGood("ShopGameLevelDownCoin", list, managerObj, 600, "イージーモード", "OnGameLevelDownPurchase");

			Button("BackButton", root, listener, "OnTouchBackButton");
			Button("RestoreButton", root, listener, "OnRestoreButton");
			Button("QueryButton", root, listener, "OnQueryButton");
			Button("OpenTapjoyButton", root, listener, "OnOpenTapjoy");
		}

		private static T ShopGood<T>(string name, GameObject parent, string method) where T : MonoBehaviour, new()
		{
			// Button is given no target, so the only click delegate is the one added next, which
			// is aimed at the new component on the same object.
			GameObject go = Button(name, parent, null, null);
			T good = go.AddComponent<T>();
			go.GetComponent<UIButton>().onClick.Add(new EventDelegate(good, method));
			return good;
		}

		private static GameObject PaidGood(string name, GameObject parent, string productKey)
		{
			ShopBillingItem item = ShopGood<ShopBillingItem>(name, parent, "OnClickBilling");
			item.androidItemKey = productKey;
			return item.gameObject;
		}

		private static void GoldGood(string name, GameObject parent, GameObject listener, int price, string itemName, string purchase)
		{
			CoinItemGoods goods = ShopGood<CoinItemGoods>(name, parent, "OnClickCoinItem");
			goods.useCoin = price;
			goods.itemName = itemName;
			goods.eventListener = listener;
			goods.callbackExecute = purchase;
		}
	}
}
