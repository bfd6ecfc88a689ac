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
				string log = s.Run("wait 0.1");
				Assert.Contains("interstitial ad shown", log);
				Assert.Contains("Interstitial is not ready yet.", log);
				Assert.Contains("HandleInterstitialFailedToLoad event received with message: no fill", log);

				ads.ShowInterstitial(requester, "OnInterstitialClose");
				log = s.Run("wait 0.1");
				Assert.Contains("Interstitial load error.", log);
				Assert.Contains("HandleInterstitialLoaded event received.", log);
				Assert.Equal(3, log.Split("sound: se_ok").Length - 1 + 2);
				Assert.Contains("scene loaded: main_camp", s.Run("wait 1"));
			}
		}
	}
}
