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

		// The result screen asks for an interstitial and goes home once it is closed.
		[Fact]
		public void InterstitialCallsBackOnCloseAtOnceWhenNotReadyAndAfterALoadError()
		{
			using (HostSession s = MainCampTests.Home(""))
			{
				SceneManager.LoadScene("game_result");
				s.Run("wait 2.5");
				AdmobController ads = GameObject.Find("AdObjects").GetComponent<AdmobController>();
				GameObject requester = GameObject.Find("GameManager");

				InterstitialAd.failNextLoadForTest = "no fill";
				ads.ShowInterstitial(requester, "OnInterstitialClose");
				ads.ShowInterstitial(requester, "OnInterstitialClose");
				string first = s.Run("wait 0.1");
				Assert.Contains("interstitial ad shown", first);
				Assert.Contains("Interstitial is not ready yet.", first);
				Assert.Contains("HandleInterstitialFailedToLoad event received with message: no fill", first);

				ads.ShowInterstitial(requester, "OnInterstitialClose");
				string second = s.Run("wait 0.1");
				Assert.Contains("Interstitial load error.", second);
				Assert.Contains("HandleInterstitialLoaded event received.", second);
				// Each call back plays the home button's sound.
				Assert.Equal(3, (first + second).Split("sound: se_ok").Length - 1);
				Assert.Contains("scene loaded: main_camp", s.Run("wait 1"));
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
		public void HeaderBannerOnlyOnTheTouchScreenFooterHiddenInTheShopAndDuringARun()
		{
			using (HostSession s = MainCampTests.Home(""))
			{
				Assert.False(GameObject.Find("AdObjects").GetComponent<AdManager>().bannerHeader.IsShown);
				Assert.Contains("banner top shown", s.Run("tap BtnCommunication", "wait 1"));
				Assert.Contains("banner top hidden", s.Run("wait 1", "tap BackButton", "wait 1.5"));
				Assert.Contains("banner bottom hidden", s.Run("tap FooterButton_5", "wait 2"));
				Assert.Contains("banner bottom shown", s.Run("tap BackButton", "wait 1.5"));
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
		public void RankingCallbacksLogSuccessForStatusZeroAndTheOpenedRankingIsClearedByAResume()
		{
			using (HostSession s = MainCampTests.Home(""))
			{
				GameObject game = GameObject.Find("GameManager");
				game.SendMessage("OnLobiuserCreate", "{\"status_code\":\"1\"}");
				Assert.DoesNotContain("Create user sucess", s.Run("wait 0.1"));
				game.SendMessage("OnLobiuserCreate", "{\"status_code\":\"0\"}");
				Assert.Contains("Create user sucess", s.Run("wait 0.1"));
				game.SendMessage("OnLobiRankingOpen");
				Assert.True(game.GetComponent<CampGameManager>().isForceEndCancel);
				s.Run("pause", "resume");
				Assert.False(game.GetComponent<CampGameManager>().isForceEndCancel);

				SceneManager.LoadScene("game_result");
				s.Run("wait 0.1");
				GameObject.Find("GameManager").SendMessage("OnLobiuserCreate", "{\"status_code\":\"0\"}");
				Assert.Contains("Create user sucess", s.Run("wait 0.1"));
			}
		}
	}
}
