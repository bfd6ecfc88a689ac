/*
 * One row in the skill list. checkEnable updates the level, cost and point labels and decides
 * whether the row can be pressed, storing that in isActiveButton. OnClick asks for confirmation,
 * and the dialog's YES calls OnLevelUp, which spends exp, raises the level, saves and rebuilds the
 * whole list through ViewSkillUI.
 */
using UnityEngine;

public class SkillItemButton : MonoBehaviour {
	public SkillExpItem skill;
	public int nowLevel;
	public int skillIndex;
	/// <summary>
	/// checkEnable disables the row whenever this is 0 to 2; the default -1 has no effect.
	/// </summary>
	public int backIndexLevel = -1;
	public bool isActiveButton = true;


	/// <summary>
	/// The next level's cost is skill.exp[nowLevel], so exp needs an entry for each level below
	/// maxlevel. Example: nowLevel 1, exp[1] 500 and nowExp 400 greys the row and returns false.
	/// </summary>
	public bool checkEnable(decimal nowExp) {
		if (skill.maxlevel > nowLevel) {
			UILabel lCounter = transform.FindChild ("LevelCounter").gameObject.GetComponent<UILabel>();
			lCounter.text = nowLevel.ToString ();

			//ポイント
			UILabel eCounter = transform.FindChild ("ExpCounter").gameObject.GetComponent<UILabel>();
			eCounter.text = skill.exp [nowLevel].ToString ();
		} else {
			UILabel lCounter = transform.FindChild ("LevelCounter").gameObject.GetComponent<UILabel>();
			lCounter.text = "MAX";

			UILabel eCounter = transform.FindChild ("ExpCounter").gameObject.GetComponent<UILabel>();
			eCounter.text = string.Empty;

			UILabel aCounter = transform.FindChild ("AddCounter").gameObject.GetComponent<UILabel>();
			aCounter.text = string.Empty;

			// Greying copies the pressed colour into the default and hover colours.
			UIButton button = gameObject.GetComponent<UIButton>();
			button.hover = button.pressed;
			button.defaultColor = button.pressed;

			this.isActiveButton = false;

			return false;

		}




		UILabel addCounter = transform.FindChild ("AddCounter").gameObject.GetComponent<UILabel>();
		addCounter.text = skill.point.ToString ();

		//経験値
		if (nowExp < skill.exp [nowLevel]) {
			//無効状態にする。
			UIButton button = gameObject.GetComponent<UIButton>();
			button.hover = button.pressed;
			button.defaultColor = button.pressed;

			this.isActiveButton = false;

			return false;
		}

		//このスキルそのものを解除、初期化する場合
		if (backIndexLevel >= 0 && backIndexLevel < 3) {
			//無効状態にする。
			UIButton button = gameObject.GetComponent<UIButton>();
			button.hover = button.pressed;
			button.defaultColor = button.pressed;

			this.isActiveButton = false;

			return false;
		}

		{
			//有効状態にする
			UIButton button = gameObject.GetComponent<UIButton>();
			button.hover = Color.white;
			button.defaultColor = Color.white;
		}

		this.isActiveButton = true;

		return true;
	}




	public void OnClick () {
		// Greyed rows ignore clicks.
		if (!this.isActiveButton) {
			return;
		}

		DialogManager dManager = GameObject.Find ("BlueDialogPrefab").GetComponent<DialogManager> ();

		dManager.message = string.Format ("必要 EXP:{0} レベルアップしますか？", skill.exp [nowLevel]);
		// YES calls OnLevelUp on this object through eventListhner.
		dManager.positiveCallback = "OnLevelUp";
		dManager.nagativeCallback = string.Empty;
		dManager.positiveButton = "YES";
		dManager.nagativeButton = "NO";
		dManager.eventListhner = gameObject;
		dManager.showDialog (false);
	}

	public void OnLevelUp () {


		CampGameManager manager = GameObject.Find ("GameManager").GetComponent<CampGameManager> ();
		ViewSkillUI baseView = GameObject.Find ("SkillUI").GetComponent<ViewSkillUI> ();

		//経験値の計算
		long leftExp = long.Parse (baseView.prefSkill.exp_v2) - skill.exp [nowLevel];
		// exp_v2 is a string; for example 1200 minus a cost of 500 leaves 700, and a negative
		// result is clamped to 0.
		if (leftExp < 0) {
			leftExp = 0;
		}

		//UIを変更
		baseView.prefSkill.exp_v2 = leftExp.ToString ();
		GameObject.Find ("EcpScore").GetComponent<UILabel>().text = baseView.prefSkill.exp_v2;

		//レベルとポイントの更新
		nowLevel += 1;
		// The new level and the added points go into the shared skill prefs held by ViewSkillUI.
		baseView.prefSkill.level[skillIndex] = nowLevel;
		baseView.prefSkill.nowPoint = baseView.prefSkill.nowPoint + skill.point;

		//見た目についてのプログラム
		if (skillIndex == 10 && nowLevel == 1) {
			// Reaching level 1 of skill 10 sets the evolution flag that
			// GachaButton.OnClickEvolutionButton checks.
			baseView.prefSkill.evolution = true;

			//問いかけダイアログ
			DialogManager dManager = GameObject.Find ("BlueDialogPrefab").GetComponent<DialogManager> ();

			dManager.message = string.Format ("おめでとう！キャラクターの進化ボタンが使えるようになったよ！\nホーム画面で早速試してみよう！");
			dManager.positiveCallback = string.Empty;
			dManager.nagativeCallback = string.Empty;
			dManager.positiveButton = "OK";
			dManager.nagativeButton = string.Empty;
			dManager.eventListhner = gameObject;
			dManager.showDialog (false);



		}

		//セーブ
		AppPrefController.saveUserMasterPref(manager.userPref);
		// All three pref sets are saved before the list is rebuilt.
		AppPrefController.saveUserOtherInfoPref (manager.otherPref);
		AppPrefController.saveSkillMasterPref(baseView.prefSkill);

		// Rebuilding with the remaining exp makes every row run checkEnable again.
		baseView.closeSkillItemList ();
		baseView.createSkillItemList (leftExp);
	}
}
