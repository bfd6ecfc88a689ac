using System.IO;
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
			using (HostSession s = new HostSession())
			{
				File.WriteAllText(Path.Combine(s.Data, "user_other_info.json"), "{\"isHelpViewed\":true}");
				s.Run("wait 2", "click", "wait 2");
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
	}
}
