using TapjoyUnity;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests
{
	public class AndroidShopTests
	{
		private const string Rich = "'conin':750";
		private const string Greyed = "colour RGBA(0.72, 0.64, 0.48, 1)";

		// Into the shop as the home screen's shop button does (footer banner hidden); the shop
		// scene is built on the next frame.
		private static HostSession AtShop(string master = Rich, string items = null)
		{
			HostSession s = MainCampTests.Home(master, "", items);
			GameObject.Find("AdObjects").GetComponent<AdManager>().enableFooterAd(false);
			SceneManager.LoadScene("android_shop");
			return s;
		}

		private static string Text(HostSession s, string name) { return s.Run("show " + name).Split('"')[1]; }

		[Fact]
		public void OpeningShowsSavedCountsRaisesTheCurtainUntilBillingAnswersAndRefusesOwnedGoods()
		{
			using (HostSession s = AtShop("'conin':900,'gameEasyMode':true", "'hpUpCount':3,'continueCount':4,'hpRecoveryCount':5,'coinBoostCount':2"))
			{
				GoogleIAB.SetSkuForTest(GooglePlayIAB.ITEM_CRYSTAL_SET, "¥360");
				Assert.Contains("sprite black, alpha 1, enabled", s.Run("wait 0.034", "show NowLoadingCurtain"));
				Assert.Contains("sprite black, alpha 1, disabled", s.Run("wait 0.1", "show NowLoadingCurtain"));
				Assert.Equal("¥360", Text(s, "PriceCrystal"));
				Assert.Equal("900", Text(s, "DialogCoinCount"));
				Assert.Equal("3", Text(s, "GameStartCrystalCount"));
				Assert.Equal("4", Text(s, "GameContinueCount"));
				Assert.Equal("5", Text(s, "TairyokuCount"));
				foreach (string good in new[] { "ShopGoaldBooster", "ShopGameLevelDown", "ShopGameLevelDownCoin" })
					Assert.Contains(Greyed, s.Run("show " + good));
				string log = s.Run("tap ShopGoaldBooster", "tap ShopGameLevelDown", "tap ShopGameLevelDownCoin", "wait 0.5", "show PrefabBlueDialog");
				Assert.DoesNotContain("Purchase Start", log);
				Assert.Contains("local (-1000, 0, 0)", log);
			}
		}

		[Fact]
		public void GoldGoodsAskFirstThenTakeTheGoldAndNoticeWhenTooLittle()
		{
			using (HostSession s = AtShop())
			{
				s.Run("wait 0.5", "tap ShopHpCrystalCoin", "wait 0.5");
				Assert.Contains("体力アップクリスタル", Text(s, "BlueDialogText"));
				Assert.Equal("NO", Text(s, "BlueDialogNagativeText"));
				s.Run("tap BlueDialogPositiveBtn", "wait 0.5");
				Assert.Equal("650", Text(s, "DialogCoinCount"));
				Assert.Equal("1", Text(s, "GameStartCrystalCount"));
				Assert.Contains("\"hpUpCount\":1", s.File("item_info.json"));

				s.Run("tap ShopGameLevelDownCoin", "wait 0.5", "tap BlueDialogPositiveBtn", "wait 0.5");
				Assert.Equal("50", Text(s, "DialogCoinCount"));
				Assert.Contains("\"gameEasyMode\":true", s.File("user_master_pref.json"));
				Assert.Contains("\"enableEasyMode\":true", s.File("user_other_info.json"));
				Assert.Contains(Greyed, s.Run("show ShopGameLevelDownCoin"));

				s.Run("tap ShopContinueCrystalCoin", "wait 0.5");
				Assert.StartsWith("ゴールドが足りません。", Text(s, "BlueDialogText"));
				s.Run("tap BlueDialogPositiveBtn", "wait 0.5");
				Assert.Equal("0", Text(s, "GameContinueCount"));
				Assert.Contains("\"conin\":50", s.File("user_master_pref.json"));
			}
		}

		[Fact]
		public void UnpaidPurchaseEndsInTheFailureNoticeAndRestoreInTheSuccessNotice()
		{
			using (HostSession s = AtShop())
			{
				string log = s.Run("wait 0.5", "tap ShopCrystalSet", "wait 0.5", "show NowLoadingCurtain", "tap RestoreButton");
				Assert.Equal("購入のキャンセルまたはエラーが発生しました。", Text(s, "BlueDialogText"));
				Assert.Contains("alpha 1, enabled", log);
				Assert.Contains("tap refused", log);
				log = s.Run("tap BlueDialogPositiveBtn", "wait 0.5", "show NowLoadingCurtain", "show PrefabBlueDialog");
				Assert.Contains("alpha 1, disabled", log);
				Assert.Contains("local (-1000, 0, 0)", log);
				Assert.Equal("0", Text(s, "GameStartCrystalCount"));

				s.Run("tap RestoreButton", "wait 0.5");
				Assert.Equal("リストアが正常に終了しました。", Text(s, "BlueDialogText"));
			}
		}

		[Fact]
		public void PaidGoodsAddTheirItemsAndRestoreTurnsEasyModeOn()
		{
			using (HostSession s = AtShop())
			{
				GoogleIAB.SetPayableForTest(GooglePlayIAB.ITEM_CRYSTAL_SET);
				GoogleIAB.SetPayableForTest(GooglePlayIAB.ITEM_GOLD_BOOSTER);
				GoogleIAB.SetOwnedForTest(GooglePlayIAB.ITEM_LEVEL_DOWN);
				s.Run("wait 0.5", "tap ShopCrystalSet", "wait 0.5");
				Assert.Equal("購入処理が正常に終了しました。", Text(s, "BlueDialogText"));
				s.Run("tap BlueDialogPositiveBtn", "wait 0.5");
				foreach (string count in new[] { "GameStartCrystalCount", "GameContinueCount", "TairyokuCount" })
					Assert.Equal("10", Text(s, count));

				s.Run("tap ShopGoaldBooster", "wait 0.5", "tap BlueDialogPositiveBtn", "wait 0.5");
				Assert.Contains("\"coinBoostCount\":10", s.File("item_info.json"));
				Assert.Contains(Greyed, s.Run("show ShopGoaldBooster"));

				s.Run("tap RestoreButton", "wait 0.5", "tap BlueDialogPositiveBtn", "wait 0.5");
				Assert.Contains("\"gameEasyMode\":true", s.File("user_master_pref.json"));
				Assert.Contains(Greyed, s.Run("show ShopGameLevelDown"));
			}
		}

		[Fact]
		public void TapjoyWallOpensWhenReadyAndItsBalanceBecomesGold()
		{
			using (HostSession s = AtShop())
			{
				Assert.Contains("colour gray, disabled", s.Run("wait 0.034", "show OpenTapjoyButton"));
				string log = s.Run("wait 0.5", "show OpenTapjoyButton");
				Assert.Contains("colour white, enabled", log);
				Assert.Contains("Tapjoy placement LoginBonus shown", log);
				Tapjoy.SetBalanceForTest(250);
				log = s.Run("tap OpenTapjoyButton", "wait 0.1");
				Assert.Contains("Tapjoy placement OfferwallPlacement closed", log);
				Assert.Equal("1000", Text(s, "DialogCoinCount"));
				Assert.Contains("\"conin\":1000", s.File("user_master_pref.json"));
				s.Run("tap OpenTapjoyButton", "wait 0.1");
				Assert.Contains("\"conin\":1000", s.File("user_master_pref.json"));
			}
		}

		[Fact]
		public void LoginBonusRewardGivesAHundredCoinsOnce()
		{
			using (HostSession s = AtShop())
			{
				TJPlacement.SetRewardForTest("LoginBonus", "bonus", 1);
				s.Run("wait 0.5");
				Assert.Equal("850", Text(s, "DialogCoinCount"));
				Assert.Contains("\"conin\":850", s.File("user_master_pref.json"));
				SceneManager.LoadScene("android_shop");
				Assert.Contains("Tapjoy placement LoginBonus closed", s.Run("wait 0.5"));
				Assert.Equal("850", Text(s, "DialogCoinCount"));
			}
		}

		[Fact]
		public void HomeScreenTapjoyButtonOpensTheWallOnceItsContentIsReady()
		{
			using (HostSession s = MainCampTests.Home(Rich))
			{
				string log = s.Run("tap BtnTapjoy", "wait 0.5");
				Assert.Contains("scene loaded: android_shop", log);
				Assert.Equal(2, log.Split("OfferwallPlacement shown").Length);
			}
		}

		[Fact]
		public void BackLeavesWithTheFooterBannerButNotWhileTheCurtainIsUp()
		{
			using (HostSession s = AtShop())
			{
				Assert.Contains("open URL: https://contact.example/", s.Run("wait 0.5", "tap QueryButton"));
				string log = s.Run("tap ShopGoaldBooster", "wait 0.5", "key Escape", "wait 1", "scene");
				Assert.Contains("scene: android_shop", log);
				log = s.Run("tap BlueDialogPositiveBtn", "wait 0.5", "key Escape", "key Escape", "show PrefabFeedInOut(Clone)#3", "wait 1", "scene");
				Assert.Contains("no object PrefabFeedInOut(Clone)#3", log);
				Assert.Contains("banner bottom shown", log);
				Assert.Contains("scene: main_camp", log);
			}
		}
	}
}
