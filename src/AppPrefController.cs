/*
 * Saves and loads the game's settings as JSON files under Application.persistentDataPath with
 * LitJson, using one path helper per file. Skill, hihou and gallery files are kept per character,
 * so their paths take the index from getCharacterIndex. That method reads the user master file on
 * first use and caches the result in mCharacterIndex. Each load method logs the exception message
 * and returns a new default object when its file is missing or cannot be parsed. Save methods
 * overwrite the whole file and let IO exceptions propagate to the caller.
 */
using UnityEngine;
using System;
using System.IO;
using LitJson;

public class AppPrefController {
	public AppPrefController() {
	}
	
	public static string getUserMasterPrefFileName() {
		return Application.persistentDataPath + "/user_master_pref.json";	
	}
	public static string getSkillPrefFileName(int charIndex) {
		// charIndex 2 gives "<persistentDataPath>/skill_2_pref.json"; the hihou and gallery
		// helpers follow the same pattern.
		return Application.persistentDataPath + string.Format ("/skill_{0}_pref.json",charIndex);
	}
	public static string getGameInfoPrefFileName() {
		return Application.persistentDataPath + "/game_info.json";
	}
	public static string getItemInfoPrefFileName() {
		return Application.persistentDataPath + "/item_info.json";
	}
	public static string getHihouPrefFileName(int charIndex) {
		return Application.persistentDataPath + string.Format("/hihou_{0}_pref.json",charIndex);
	}
	public static string getGalleryPrefFileName(int charIndex) {
		return Application.persistentDataPath + string.Format("/gallery_{0}_pref.json",charIndex);
	}
	public static string getUserOtherInfoPrefFileName() {
		return Application.persistentDataPath + "/user_other_info.json";
	}

	// ------------------------
	// ユーザーの基本情報読み込み（キャラ番号、ユーザーネーム、GSユーザーネーム）
	// ------------------------
	public static UserMasterPref loadUserMasterPref() {
		UserMasterPref ret = new UserMasterPref();
		try {
			StreamReader sr = File.OpenText(getUserMasterPrefFileName());
			string fileStr = sr.ReadToEnd();
			sr.Close();
			// If parsing throws, the catch below replaces ret with a default object, so callers
			// never receive null from a failed read.
			ret = LitJson.JsonMapper.ToObject<UserMasterPref>(fileStr);
		}
		catch(Exception e) {
			Debug.Log (e.Message);
			ret = new UserMasterPref();
		}
		// Refreshing the cache here keeps later per-character loads and saves pointed at the
		// character that was just read.
		mCharacterIndex = ret.character;
		return ret;
	}
	
	public static void saveUserMasterPref(UserMasterPref pref) {
		string jsonstring = LitJson.JsonMapper.ToJson(pref);
		StreamWriter sw = new StreamWriter(getUserMasterPrefFileName(),false);
		sw.Write(jsonstring);
		sw.Close();
		// Saving a different character changes which skill, hihou and gallery files the following
		// calls read and write.
		mCharacterIndex = pref.character;
	}
	
	// ------------------------
	// スキル状態読み込み
	// ------------------------
	public static SkillMasterPref loadSkillMasterPref() {
		SkillMasterPref ret;
		try {
			int charIndex = getCharacterIndex();
			StreamReader sr = File.OpenText(getSkillPrefFileName(charIndex));
			string fileStr = sr.ReadToEnd();
			sr.Close();
			ret = LitJson.JsonMapper.ToObject<SkillMasterPref>(fileStr);
			string[] separator = new string []{","};
			// levelSplit holds the levels as comma-separated text, for example "3,0,5". Fewer
			// entries than level.Length, or any entry that is not a number, ends in the catch and
			// resets the whole pref. Extra entries are ignored.
			string[] splitLevel = ret.levelSplit.Split (separator,System.StringSplitOptions.None);
			for (int i=0; i<ret.level.Length; ++i) {
				if (!int.TryParse (splitLevel [i], out ret.level [i])) {
					// The explicit throw sends a failed parse to the same catch, so a half-filled
					// level array is never returned.
					throw new System.Exception();
				}
			}
		}
		catch(Exception e) {
			Debug.Log (e.Message);
			ret = new SkillMasterPref();
		}
		return ret;
	}
	
	public static void saveSkillMasterPref(SkillMasterPref pref) {
		// Only the fields copied into tmp are written. The level array is flattened into
		// levelSplit, so levels {3,0,5} are saved as "3,0,5" and split back apart on load.
		SkillMasterPref tmp = new SkillMasterPref ();
		tmp.nowPoint = pref.nowPoint;
		string tmpStr = string.Empty;
		for (int i=0; i<pref.level.Length; ++i) {
			if(i>0)tmpStr+=",";
			tmpStr+=pref.level[i].ToString();
		}
		tmp.levelSplit = tmpStr;
		tmp.evolution = pref.evolution;
		tmp.evoEnableView = pref.evoEnableView;
		tmp.exp_v2 = pref.exp_v2;
		string jsonstring = LitJson.JsonMapper.ToJson(tmp);
		int charIndex = getCharacterIndex();
		StreamWriter sw = new StreamWriter(getSkillPrefFileName(charIndex),false);
		sw.Write(jsonstring);
		sw.Close();
	}

	// ------------------------
	// ゲームスタートの情報読み込み
	// ------------------------
	public static GameStartInfo loadGameInfoPref() {
		GameStartInfo ret;
		try {
			StreamReader sr = File.OpenText(getGameInfoPrefFileName());
			string fileStr = sr.ReadToEnd();
			sr.Close();
			ret = LitJson.JsonMapper.ToObject<GameStartInfo>(fileStr);
			decimal res;
			// A score that is not a decimal, for example "abc" or a missing value, is reset to "0"
			// instead of discarding the rest of the file.
			if (decimal.TryParse(ret.score,out res) == false) {
				ret.score = "0";
			}
		}
		catch(Exception e) {
			Debug.Log (e.Message);
			ret = new GameStartInfo();
		}
		return ret;

	}

	public static void saveGameInfoPref(GameStartInfo pref) {
		string jsonstring = LitJson.JsonMapper.ToJson(pref);
		StreamWriter sw = new StreamWriter(getGameInfoPrefFileName(),false);
		sw.Write(jsonstring);
		sw.Close();
		
	}

	// ------------------------
	// アイテム管理状態読み込み
	// ------------------------
	public static ItemInfoPref loadItemInfoPref() {
		ItemInfoPref ret;
		try {
			StreamReader sr = File.OpenText(getItemInfoPrefFileName());
			string fileStr = sr.ReadToEnd();
			sr.Close();
			ret = LitJson.JsonMapper.ToObject<ItemInfoPref>(fileStr);
		}
		catch(Exception e) {
			Debug.Log (e.Message);
			ret = new ItemInfoPref();
		}
		return ret;

	}
	
	public static void saveItemInfoPref(ItemInfoPref pref) {
		string jsonstring = LitJson.JsonMapper.ToJson(pref);
		StreamWriter sw = new StreamWriter(getItemInfoPrefFileName(),false);
		sw.Write(jsonstring);
		sw.Close();
		
	}
	
	// ------------------------
	// 秘宝管理読み込み
	// ------------------------
	public static HihouPref loadHihouPref() {
		HihouPref ret;
		try {
			int charIndex = getCharacterIndex();
			// The file read depends on the cached character, so calling saveUserMasterPref first
			// switches which hihou data loads.
			StreamReader sr = File.OpenText(getHihouPrefFileName(charIndex));
			string fileStr = sr.ReadToEnd();
			sr.Close();
			ret = LitJson.JsonMapper.ToObject<HihouPref>(fileStr);
		}
		catch(Exception e) {
			Debug.Log (e.Message);
			ret = new HihouPref();
		}
		return ret;
		
	}
	
	public static void saveHihouPref(HihouPref pref) {
		string jsonstring = LitJson.JsonMapper.ToJson(pref);
		int charIndex = getCharacterIndex();
		StreamWriter sw = new StreamWriter(getHihouPrefFileName(charIndex),false);
		sw.Write(jsonstring);
		sw.Close();
	}
	
	// ------------------------
	// 画像管理読み込み
	// ------------------------
	public static GalleryPref loadGalleryPref() {
		GalleryPref ret;
		try {
			int charIndex = getCharacterIndex();
			StreamReader sr = File.OpenText(getGalleryPrefFileName(charIndex));
			string fileStr = sr.ReadToEnd();
			sr.Close();
			ret = LitJson.JsonMapper.ToObject<GalleryPref>(fileStr);
		}
		catch(Exception e) {
			Debug.Log (e.Message);
			ret = new GalleryPref();
		}
		return ret;
		
	}
	
	public static void saveGalleryPref(GalleryPref pref) {
		string jsonstring = LitJson.JsonMapper.ToJson(pref);
		int charIndex = getCharacterIndex();
		StreamWriter sw = new StreamWriter(getGalleryPrefFileName(charIndex),false);
		sw.Write(jsonstring);
		sw.Close();
	}

	// ------------------------
	// ユーザーその他情報管理読み込み
	// ------------------------
	public static UserOtherInfoPref loadUserOtherInfoPref() {
		UserOtherInfoPref ret;
		try {
			StreamReader sr = File.OpenText(getUserOtherInfoPrefFileName());
			string fileStr = sr.ReadToEnd();
			sr.Close();
			ret = LitJson.JsonMapper.ToObject<UserOtherInfoPref>(fileStr);
		}
		catch(Exception e) {
			Debug.Log (e.Message);
			ret = new UserOtherInfoPref();
		}
		return ret;
		
	}
	
	public static void saveUserOtherInfoPref(UserOtherInfoPref pref) {
		string jsonstring = LitJson.JsonMapper.ToJson(pref);
		int charIndex = getCharacterIndex();
		StreamWriter sw = new StreamWriter(getUserOtherInfoPrefFileName(),false);
		sw.Write(jsonstring);
		sw.Close();
	}

	/// <summary>
	/// The index is loaded lazily on first use, and -1 means it has not been loaded yet. If the
	/// master file is missing, whatever character a default UserMasterPref holds is cached.
	/// </summary>
	private static int getCharacterIndex() {
		if (mCharacterIndex < 0) {
			UserMasterPref tmp = loadUserMasterPref ();
			mCharacterIndex = tmp.character;
		}
		return mCharacterIndex;
	}
	/// <summary>
	/// loadUserMasterPref and saveUserMasterPref both overwrite this value.
	/// </summary>
	private static int mCharacterIndex = -1;
}
