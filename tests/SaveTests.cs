using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class SaveTests : IDisposable
	{
		private readonly string data = Path.Combine(Path.GetTempPath(), "game-save-" + Guid.NewGuid().ToString("N"));

		public SaveTests()
		{
			Directory.CreateDirectory(data);
			Application.persistentDataPath = data;
		}

		public void Dispose() { Directory.Delete(data, true); }

		[Fact]
		public void SaveRecordsReadBackAndPerCharacterFilesFollowTheSavedCharacter()
		{
			UserMasterPref user = AppPrefController.loadUserMasterPref();
			user.character = 2;
			user.conin = 450;
			AppPrefController.saveUserMasterPref(user);
			SkillMasterPref skill = new SkillMasterPref();
			skill.level[3] = 5;
			skill.exp_v2 = "1234";
			AppPrefController.saveSkillMasterPref(skill);

			Assert.True(File.Exists(Path.Combine(data, "skill_2_pref.json")));
			Assert.Equal(450, AppPrefController.loadUserMasterPref().conin);
			SkillMasterPref back = AppPrefController.loadSkillMasterPref();
			Assert.Equal(5, back.level[3]);
			Assert.Equal("1234", back.exp_v2);

			user.character = 1;
			AppPrefController.saveUserMasterPref(user);
			Assert.Equal("0", AppPrefController.loadSkillMasterPref().exp_v2);
		}

		[Fact]
		public void BrokenFilesFallBackToDefaults()
		{
			AppPrefController.saveUserMasterPref(new UserMasterPref());
			File.WriteAllText(Path.Combine(data, "skill_1_pref.json"), "{\"levelSplit\":\"1,2\",\"nowPoint\":7}");
			File.WriteAllText(Path.Combine(data, "game_info.json"), "{\"score\":\"abc\",\"coin\":3}");
			File.WriteAllText(Path.Combine(data, "item_info.json"), "not json");

			Assert.Equal(1, AppPrefController.loadSkillMasterPref().nowPoint);
			GameStartInfo info = AppPrefController.loadGameInfoPref();
			Assert.Equal("0", info.score);
			Assert.Equal(3, info.coin);
			Assert.Equal(0, AppPrefController.loadItemInfoPref().continueCount);
		}
	}
}
