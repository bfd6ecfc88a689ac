using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests
{
	public class GameResultTests
	{
		// From the title to main_camp, then the run's saves as the jump game leaves them, the footer
		// banner hidden as the game start leaves it, and game_result loaded on the next frame.
		private static HostSession AtResult(string gameInfo, string treasures)
		{
			HostSession s = MainCampTests.Home("");
			File.WriteAllText(Path.Combine(s.Data, "game_info.json"), gameInfo);
			File.WriteAllText(Path.Combine(s.Data, "hihou_1_pref.json"), "{\"getValue\":\"" + treasures + "\"}");
			GameObject.Find("AdObjects").GetComponent<AdManager>().enableFooterAd(false);
			SceneManager.LoadScene("game_result");
			return s;
		}

		[Fact]
		public void ShowsTheRunsBoostedExpCoinsAndTreasuresWithTheFooterBannerAndLocksButtonsUntilTheFadeEnds()
		{
			using (HostSession s = AtResult("{\"expBoost\":true,\"coin\":35,\"score\":\"120\"}", "17,3"))
			{
				Assert.Contains("banner bottom shown", s.Run("wait 0.1"));
				Assert.Contains("UILabel: text \"240\"", s.Run("show ScoreExp"));
				Assert.Contains("UILabel: text \"35\"", s.Run("show ScoreCoin"));
				Assert.Contains("UILabel: text \"EXP x2\", enabled", s.Run("show ExpFeverText"));
				Assert.Contains("alpha 1, enabled", s.Run("show ExpFeverTextImage"));
				Assert.Contains("children: PrefabResultHihou(Clone), PrefabResultHihou(Clone)", s.Run("show GridHihou"));
				Assert.Contains("sprite itemrank_2", s.Run("show ItemRank"));
				Assert.Contains("sprite hihou_sprite_17", s.Run("show HihouImage"));
				Assert.Contains("disabled", s.Run("show HentekoinNone"));
				Assert.Contains("BoxCollider: disabled", s.Run("show ShareButton"));

				Assert.Contains("sound: result_bgm", s.Run("wait 1.5"));
				Assert.Contains("alpha 0", s.Run("show BlackCartain"));
				Assert.Contains("BoxCollider: enabled", s.Run("show ShareButton"));
			}
		}

		[Fact]
		public void HomeButtonBackKeyAndVideoButtonLeadHomeOnceTheFadeHasEnded()
		{
			using (HostSession s = AtResult("{\"expBoost\":false,\"coin\":7,\"score\":\"120\"}", ""))
			{
				s.Run("wait 0.1");
				Assert.Contains("UILabel: text \"120\"", s.Run("show ScoreExp"));
				Assert.Contains("UILabel: text \"none\", enabled", s.Run("show HentekoinNone"));
				Assert.Contains("tap refused: the collider of HomeButton is off", s.Run("tap HomeButton"));
				Assert.DoesNotContain("se_ok", s.Run("key Escape", "wait 1.5", "scene"));

				foreach (string leave in new[] { "tap HomeButton", "key Escape", "tap VideoButton" })
				{
					if (leave != "tap HomeButton")
					{
						SceneManager.LoadScene("game_result");
						s.Run("wait 2");
					}
					Assert.Contains("sound: se_ok", s.Run(leave));
					Assert.DoesNotContain("se_ok", s.Run(leave));
					Assert.Contains("PrefabFeedInOut(Clone): active", s.Run("show PrefabFeedInOut(Clone)"));
					string log = s.Run("wait 0.4", "scene");
					Assert.Contains("scene: game_result", log);
					Assert.Contains("scene loaded: main_camp", s.Run("wait 0.3"));
				}
			}
		}

		[Fact]
		public void ShareOpensTheSharePageWithTheScoreAndTheStoreLink()
		{
			using (HostSession s = AtResult("{\"expBoost\":false,\"coin\":7,\"score\":\"4321\"}", ""))
			{
				string log = s.Run("wait 2", "tap ShareButton", "scene");
				Assert.Contains("open URL: http://twitter.com/home?status=", log);
				Assert.Contains(Uri.EscapeDataString("スコア 4321点"), log);
				Assert.Contains(Uri.EscapeDataString("https://play.google.com/store/apps/details?id=jp.moedroid.touch_action"), log);
				Assert.Contains("scene: game_result", log);
			}
		}
	}
}
