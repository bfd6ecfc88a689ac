/*
 * Drives the camp screen's buttons: the gallery gacha, the character swap, the evolution toggle,
 * two ad buttons and a debug grant. The gacha runs in three steps. OnClickGachaButton checks coins
 * and gallery completion, then slides in a confirm dialog and disables other buttons.
 * OnGachaYesButton charges 200 coins and spawns the animation prefab. GachaEvent then calls
 * OnFinishAllGachaAnimation, which draws and saves the prize. Character and evolution changes
 * tween the character down, swap it in an iTween oncomplete handler, tween it back and re-enable
 * buttons, with state kept on GameManager's CampGameManager and saved through AppPrefController.
 */
using System.Collections;
using UnityEngine;

public class GachaButton : MonoBehaviour {
	public GameObject gachaAnim;
	public GameObject gachaWidget;

	/// <summary>
	/// Skill prefs loaded by OnClickEvolutionButton and read again by OnClickEvolutionButton_Hide,
	/// so the toggled evoEnableView reaches the tween callback.
	/// </summary>
	private SkillMasterPref prefSkill;


	public void OnClickGachaButton () {
		CampSoundManager soundManager = GameObject.Find ("GameManager").GetComponent<CampSoundManager> ();

		// Coins come from the in-memory user prefs; the 200 threshold matches the charge taken in
		// OnGachaYesButton.
		int conNow = GameObject.Find ("GameManager").GetComponent<CampGameManager> ().userPref.conin;

		//コインが200未満の場合はガチャを実行しない。
		if (conNow < 200) {
			soundManager.playNgSe ();

			DialogManager dManager = GameObject.Find ("BlueDialogPrefab").GetComponent<DialogManager> ();
			dManager.nagativeButton = string.Empty;
			dManager.positiveButton = "OK";
			dManager.message = string.Format ("ゴールドが足りません！\nガチャ１回につき、200G が必要です。");
			dManager.positiveCallback = string.Empty;
			dManager.nagativeCallback = string.Empty;
			dManager.showDialog ();
			return;
		}

		// The gallery counts as complete only if every isGetValue entry is true, and the loop
		// stops at the first missing item; an empty array also counts as complete.
		GalleryPref gPref = AppPrefController.loadGalleryPref ();
		bool completed = true;
		foreach (bool gItem in gPref.isGetValue) {
			if (gItem == false) {
				completed = false;
				break;
			}
		}

		if (completed == true) {
			soundManager.playNgSe ();

			DialogManager dManager = GameObject.Find ("BlueDialogPrefab").GetComponent<DialogManager> ();
			dManager.nagativeButton = string.Empty;
			dManager.positiveButton = "OK";
			dManager.message = string.Format ("あなたはすでに、全てのギャラリーをゲットしています！");
			dManager.positiveCallback = string.Empty;
			dManager.nagativeCallback = string.Empty;
			dManager.showDialog ();

			return;
		}

		soundManager.playOkSe ();

		// The curtain shown here is hidden again by OnGachaNoButton or OnFinishAllGachaAnimation.
		UISprite blackCurtain = GameObject.Find ("BlackCurtain").GetComponent<UISprite> ();
		blackCurtain.enabled = true;

		GameObject dialog = GameObject.Find ("GachaConfirmDialog");
		UILabel dialogCoinCount = GameObject.Find ("DialogCoinCount").GetComponent<UILabel> ();
		dialogCoinCount.text = GameObject.Find ("GameManager").GetComponent<CampGameManager> ().userPref.conin.ToString ();

		// ButtonTagControl(false) here is paired with ButtonTagControl(true) in OnGachaNoButton
		// and OnFinishAllGachaAnimation, so the buttons stay off for the whole dialog and
		// animation.
		ButtonTool buttonTool = new ButtonTool ();
		buttonTool.ButtonTagControl (false);

		// The dialog starts at local x -1000 and tweens to x 0, y 0 over 0.3 seconds.
		Vector3 position = new Vector3 (-1000.0f, 0.0f);
		dialog.transform.localPosition = position;

		Hashtable param = new Hashtable ();
		param.Add ("x", 0);
		param.Add ("y", 0);
		param.Add ("time", 0.3f);
		iTween.MoveTo (dialog, param);

		// Screen logging runs only when the manager has an analytics object.
		if (GameObject.Find ("GameManager").GetComponent<CampGameManager> ().analytics != null) {
			GameObject.Find ("GameManager").GetComponent<CampGameManager> ().analytics.LogScreen ("OnClickGacha");
		}

	}


	//ダイアログが批准した時の処理
	public void OnGachaYesButton() {
		// Moves the dialog back to x -1000, this time through its world position.
		GameObject dialog = GameObject.Find ("GachaConfirmDialog");
		Vector3 position = new Vector3 (-1000.0f, 0.0f);
		dialog.transform.position = position;

		// Charges 200 coins, clamped at zero; for example 250 coins leaves 50.
		int conNow = GameObject.Find ("GameManager").GetComponent<CampGameManager> ().userPref.conin;
		conNow -= 200;
		if (conNow < 0) {
			conNow = 0;
		}
		GameObject.Find ("GameManager").GetComponent<CampGameManager> ().userPref.conin = conNow;

		// The charge is saved at once, before the animation plays, while the prize is drawn and
		// saved only when the animation reports back.
		AppPrefController.saveUserMasterPref (GameObject.Find ("GameManager").GetComponent<CampGameManager> ().userPref);
		AppPrefController.saveUserOtherInfoPref (GameObject.Find ("GameManager").GetComponent<CampGameManager> ().otherPref);

		// Registering this object as the listener lets GachaEvent send OnFinishAllGachaAnimation
		// here when the animation ends; the clone is parented under gachaWidget at unit scale.
		GameObject anim = Instantiate (gachaAnim);
		anim.GetComponent<GachaEvent> ().lastEventLisener = gameObject;
		anim.transform.parent = gachaWidget.transform;
		anim.transform.localScale = new Vector2 (1.0f, 1.0f);
	}

	/// <summary>
	/// Cancels without charging: hides the dialog and curtain and turns the buttons back on.
	/// </summary>
	public void OnGachaNoButton() {
		GameObject dialog = GameObject.Find ("GachaConfirmDialog");
		Vector3 position = new Vector3 (-1000.0f, 0.0f);
		dialog.transform.position = position;

		UISprite blackCurtain = GameObject.Find ("BlackCurtain").GetComponent<UISprite> ();
		blackCurtain.enabled = false;

		ButtonTool buttonTool = new ButtonTool ();
		buttonTool.ButtonTagControl (true);
	}


	/// <summary>
	/// Receives GachaEvent's end-of-animation message, restores the screen, then draws the prize.
	/// </summary>
	public void OnFinishAllGachaAnimation() {
		ButtonTool buttonTool = new ButtonTool ();
		buttonTool.ButtonTagControl (true);

		UISprite blackCurtain = GameObject.Find ("BlackCurtain").GetComponent<UISprite> ();
		blackCurtain.enabled = false;

		//ギャラガチャの実行
		int result = this.GetGalleryGachaResult ();
		DialogManager dManager = GameObject.Find ("BlueDialogPrefab").GetComponent<DialogManager>();

		dManager.nagativeButton = string.Empty;
		// The shown number is the drawn index plus one in two digits, so index 4 reads No.05.
		dManager.message = string.Format ("やったね！！\nギャラリーNo.{0:00}\nをゲットしました！！", result + 1);
		dManager.positiveCallback = string.Empty;
		dManager.nagativeCallback = string.Empty;
		dManager.showDialog ();
	}

	/// <summary>
	/// Toggles between character 1 and 2, and any other stored value becomes 1. The choice is saved
	/// before the tween, and the prefab swap happens in OnClickCharachangeButton_Hide when the
	/// downward move completes.
	/// </summary>
	public void OnClickCharaChangeButton() {
		ButtonTool buttonTool = new ButtonTool ();
		buttonTool.ButtonTagControl (false);

		CampGameManager manager = GameObject.Find ("GameManager").GetComponent<CampGameManager> ();
		if(manager.userPref.character == 1) {
			manager.userPref.character = 2;
		} else {
			manager.userPref.character = 1;
		}
			
		AppPrefController.saveUserMasterPref (manager.userPref);

		// Resets the character to the origin and drops it to y -15 over 0.5 seconds; iTween then
		// calls the oncomplete method on this object.
		GameObject chara = GameObject.Find ("Character");
		Vector3 position = new Vector3 (0.0f, 0.0f);
		chara.transform.position = position;

		Hashtable param = new Hashtable ();
		param.Add ("x", 0);
		param.Add ("y", -15);
		param.Add ("time", 0.5f);
		param.Add ("easetype", iTween.EaseType.easeInOutQuint);
		param.Add ("oncomplete", "OnClickCharachangeButton_Hide");
		param.Add ("oncompletetarget", gameObject);
		iTween.MoveTo (chara, param);

		GameObject.Find ("GameManager").GetComponent<CampSoundManager> ().playOkSe ();
	}

	/// <summary>
	/// Until the evolution flag is set (by levelling skill 10 in SkillItemButton), only a hint
	/// dialog appears and no buttons are disabled.
	/// </summary>
	public void OnClickEvolutionButton() {
		CampSoundManager soundManager = GameObject.Find ("GameManager").GetComponent<CampSoundManager>();

		prefSkill = AppPrefController.loadSkillMasterPref ();
		if (prefSkill.evolution == false) {
			DialogManager dManager = GameObject.Find ("BlueDialogPrefab").GetComponent<DialogManager> ();
			dManager.nagativeButton = string.Empty;
			dManager.message = string.Format ("スキル「肉体の解放」を習得しよう！キャラクターの姿に変化が発生するぞ！");
			dManager.positiveCallback = string.Empty;
			dManager.nagativeCallback = string.Empty;
			dManager.showDialog ();

			return;
		}

		soundManager.playEvolution ();

		ButtonTool buttonTool = new ButtonTool ();
		buttonTool.ButtonTagControl (false);

		// Flips evoEnableView and saves it; the new value reaches the character clone in
		// OnClickEvolutionButton_Hide.
		if (prefSkill.evoEnableView) {
			prefSkill.evoEnableView = false;
		} else {
			prefSkill.evoEnableView = true;
		}

		AppPrefController.saveSkillMasterPref (prefSkill);

		GameObject chara = GameObject.Find ("Character");
		Vector3 position = new Vector3 (0.0f, 0.0f);
		chara.transform.position = position;

		Hashtable param = new Hashtable ();
		param.Add ("x", 0);
		param.Add ("y", -15);
		param.Add ("time", 0.5f);
		param.Add ("easetype", iTween.EaseType.easeInOutQuint);
		param.Add ("oncomplete", "OnClickEvolutionButton_Hide");
		param.Add ("oncompletetarget", gameObject);
		iTween.MoveTo (chara, param);
	}

	/// <summary>
	/// Runs when the downward tween ends and relies on the prefSkill field set by
	/// OnClickEvolutionButton. The character restarts at y -15 and springs back to 0 with elastic
	/// easing before buttons are re-enabled.
	/// </summary>
	public void OnClickEvolutionButton_Hide() {
		GameObject clone = GameObject.Find ("PREF_CHARA_CLONE");
		clone.GetComponent<CharacterControler> ().changeEvolution (prefSkill.evoEnableView);

		GameObject chara = GameObject.Find ("Character");
		Vector3 position = new Vector3 (0.0f, -15.0f);
		chara.transform.position = position;

		Hashtable param = new Hashtable ();
		param.Add ("x", 0);
		param.Add ("y", 0);
		param.Add ("time", 0.5f);
		param.Add ("easetype", iTween.EaseType.easeOutElastic);
		iTween.MoveTo (chara, param);

		ButtonTool buttonTool = new ButtonTool ();
		buttonTool.ButtonTagControl (true);
	}

	//キャラクター衣装チェンジ中の非表示処理
	public void OnClickCharachangeButton_Hide() {
		// Loads the prefab for the character saved in OnClickCharaChangeButton, reloads skill
		// prefs and recalculates scores.
		CampGameManager manager = GameObject.Find ("GameManager").GetComponent<CampGameManager>();
		manager.loadCharacterPrefab (manager.userPref.character);
		manager.skillPref = AppPrefController.loadSkillMasterPref ();
		manager.updateUserScores ();

		GameObject hihouUI = GameObject.Find ("HihouUI");
		// Calling Awake directly makes ViewHihouUI reload its hihou prefs.
		hihouUI.GetComponent<ViewHihouUI> ().Awake ();

		GameObject chara = GameObject.Find ("Character");
		Vector3 position = new Vector3 (0.0f, -15.0f);
		chara.transform.position = position;

		Hashtable param = new Hashtable ();
		param.Add ("x", 0);
		param.Add ("y", 0);
		param.Add ("time", 0.5f);
		param.Add ("easetype", iTween.EaseType.easeOutElastic);
		iTween.MoveTo (chara, param);

		ButtonTool buttonTool = new ButtonTool ();
		buttonTool.ButtonTagControl (true);
	}

	//ギャラガチャの実行
	private int GetGalleryGachaResult() {
		// Draws a random gallery index among items not yet owned, marks it owned and saves;
		// returns -1 when every item is already owned.
		GalleryPref gPref = AppPrefController.loadGalleryPref ();

		ArrayList emptyIndexes = new ArrayList ();
		for (int i = 0; i < gPref.isGetValue.Length; i++) {
			if (gPref.isGetValue [i] == false) {
				emptyIndexes.Add (i);
			}
		}

		if (emptyIndexes.Count <= 0) {
			return -1;
		}

		// Random.Range with ints excludes its upper bound, so with 4 unowned items it yields 0 to
		// 11 and modulo 4 hits each slot three times; the slot is then mapped back to the real
		// gallery index.
		int gIndex = UnityEngine.Random.Range (0, emptyIndexes.Count * 3) % emptyIndexes.Count;
		gIndex = (int)emptyIndexes [gIndex];
		gPref.isGetValue [gIndex] = true;

		AppPrefController.saveGalleryPref (gPref);

		return gIndex;
	}

	public void OnClickCmButton() {
		// Shows an ad only when the ad SDK reports one ready; otherwise the click does nothing.
		if (Maio.CanShow ()) {
			// 広告再生
			Maio.Show();
		}
	}

	public void OnClickDebug() {
		//コイン追加
		GameObject.Find ("GameManager").GetComponent<CampGameManager> ().userPref.conin = 99999;
		AppPrefController.saveUserMasterPref(GameObject.Find ("GameManager").GetComponent<CampGameManager> ().userPref);

		// exp_v2 is kept as a string; SkillItemButton.OnLevelUp parses it with long.Parse.
		GameObject.Find ("GameManager").GetComponent<CampGameManager> ().skillPref.exp_v2 = "999999999";
		AppPrefController.saveSkillMasterPref(GameObject.Find ("GameManager").GetComponent<CampGameManager> ().skillPref);

		//ひほうセーブ
		HihouPref hPref = AppPrefController.loadHihouPref ();
		for (int i = 0; i < hPref.itemFlg.Length; i++) {
			hPref.itemFlg [i] = true;
		}

		AppPrefController.saveHihouPref (hPref);
	}


	//ごーるど動画
	public void OnClickCmGold() {
		GameObject gameManager = GameObject.Find ("GameManager");
		// Nothing happens if GameManager is missing or the rewarded video has not loaded yet.
		if (gameManager != null) {
			var rewardBasedVideo = gameManager.GetComponent<CampGameManager> ().rewardBasedVideo;
			// Display the rewarded video ad.
			if (rewardBasedVideo.IsLoaded ()) {
				rewardBasedVideo.Show ();
			}
		}
	}

}
