using System.IO;
using Xunit;

namespace Tests
{
	public class TitleTests
	{
		[Fact]
		public void FirstStartShowsHelpAfterMigratingTheSaveThenStartsAtHome()
		{
			HostSession first = new HostSession();
			using (first)
			{
				File.WriteAllText(Path.Combine(first.Data, "user_master_pref.json"), "{\"exp\":\"321\",\"character\":2,\"upgrade\":0}");
				Assert.DoesNotContain("sound: se_ok", first.Run("wait 1.5", "click"));
				string log = first.Run("wait 0.5", "click", "wait 2", "scene");
				Assert.Contains("scene: help", log);
				Assert.Contains("\"isHelpViewed\":true", first.File("user_other_info.json"));
				Assert.Contains("\"upgrade\":2", first.File("user_master_pref.json"));
				Assert.Contains("\"character\":1", first.File("user_master_pref.json"));
				Assert.Contains("\"exp_v2\":\"321\"", first.File("skill_1_pref.json"));

				log = first.Run("tap BackButton", "key Escape", "wait 0.3", "scene");
				Assert.Equal(2, log.Split("sound: se_ok").Length);
				Assert.Contains("scene: help", log);
				Assert.Contains("scene: main_camp", first.Run("wait 0.3", "scene"));
			}
			using (HostSession second = new HostSession(first.Data))
				Assert.Contains("scene loaded: main_camp", second.Run("wait 2", "click", "wait 2"));
		}
	}
}
