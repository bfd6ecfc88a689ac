using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests
{
	public class AdsTests
	{
		[Fact]
		public void AesGivesBackTheTextJapaneseIncluded()
		{
			AesAlgorithm aes = new AesAlgorithm();
			string sealedText = aes.encodeResultBase64String("スコア 1234点 score");
			Assert.NotEqual("スコア 1234点 score", sealedText);
			Assert.Equal("スコア 1234点 score", aes.decodeResultString(sealedText));
		}

		// Back on home: an interstitial, then the exit dialog; at once when no ad is ready or the load
		// failed; nothing while the ranking is open, until the app is resumed.
		[Fact]
		public void BackKeyOnHomeShowsTheInterstitialThenTheExitDialogButNotWhileTheRankingIsOpen()
		{
			using (HostSession s = MainCampTests.Home(""))
			{
				InterstitialAd.failNextLoadForTest = "no fill";
				string log = s.Run("key Escape", "wait 0.2", "show DialogExit");
				Assert.DoesNotContain("interstitial ad shown", log);
				Assert.Contains("position (9.5, 0, 0)", log);
				log = s.Run("wait 0.1", "show DialogExit");
				Assert.Contains("interstitial ad shown", log);
				Assert.Contains("HandleInterstitialFailedToLoad event received with message: no fill", log);
				Assert.Contains("position (0, 0, 0)", log);

				Assert.Contains("position (9.5, 0, 0)", s.Run("tap dialog_exit_no", "show DialogExit"));
				log = s.Run("key Escape", "wait 0.3", "show DialogExit");
				Assert.Contains("Interstitial load error.", log);
				Assert.Contains("position (0, 0, 0)", log);

				s.Run("tap dialog_exit_no", "send GameManager OnLobiRankingOpen");
				log = s.Run("key Escape", "wait 0.3", "show DialogExit");
				Assert.DoesNotContain("nterstitial", log);
				Assert.Contains("position (9.5, 0, 0)", log);
				Assert.Contains("interstitial ad shown", s.Run("pause", "resume", "key Escape", "wait 0.3"));

				AdmobController ads = GameObject.Find("AdObjects").GetComponent<AdmobController>();
				s.Run("tap dialog_exit_no");
				ads.RequestInterstitial();
				ads.ShowInterstitial(GameObject.Find("GameManager"), "OnInterstitialClose");
				log = s.Run("show DialogExit");
				Assert.Contains("Interstitial is not ready yet.", log);
				Assert.Contains("position (0, 0, 0)", log);
			}
		}

		[Fact]
		public void MainCameraIsFittedToTheScreenThenTheFitterRemovesItself()
		{
			using (HostSession s = new HostSession())
			{
				SceneManager.LoadScene("touch");
				string shown = s.Run("wait 0.1", "show Main Camera");
				Assert.Contains("orthographicSize 5.108", shown);
				Assert.DoesNotContain("MainCameraClass", shown);
			}
		}

		[Fact]
		public void NoHeaderBannerAtHomeAndTheFooterHiddenDuringARun()
		{
			using (HostSession s = MainCampTests.Home(""))
			{
				Assert.False(GameObject.Find("AdObjects").GetComponent<AdManager>().bannerHeader.IsShown);
				string log = s.Run("tap GameStartButton", "wait 0.1", "scene");
				Assert.Contains("banner bottom hidden", log);
				Assert.Contains("scene: jumper_game", log);
			}
		}

		[Fact]
		public void NativeAdShowsTheAdAndForwardsTapsOnceItHasCome()
		{
			using (HostSession s = MainCampTests.Home(""))
			{
				SceneManager.LoadScene("main_camp");
				s.Run("wait 0.02");
				Assert.DoesNotContain("native ad clicked", s.Run("tap AdClickBox"));
				Assert.Contains("text \"Sponsored\"", s.Run("wait 0.1", "show AdTitle"));
				Assert.Contains("text \"Advertisement\"", s.Run("show AdDescription"));
				Assert.Contains("native ad clicked", s.Run("tap AdClickBox"));
			}
		}

		[Fact]
		public void RankingUserCreatedLogsSuccessOnlyForStatusZero()
		{
			using (HostSession s = MainCampTests.Home(""))
			{
				Assert.DoesNotContain("Create user sucess", s.Run("send GameManager OnLobiuserCreate {\"status_code\": \"1\"}"));
				Assert.Contains("Create user sucess", s.Run("send GameManager OnLobiuserCreate {\"status_code\": \"0\"}"));
			}
		}
	}
}
