/*
 * Handles the continue and pause dialog buttons. Continuing spends one saved continue, slides the
 * dialog away and restarts play. Cancelling either dialog calls exitJumpGame, which saves the
 * run's score, coins, experience, items and item use, then ends the game.
 */
using UnityEngine;
using System;
using System.Collections;

public class JumperButtonEvent : MonoBehaviour {
	public void OnClickContinueOk() {
		ItemInfoPref itemInfo = AppPrefController.loadItemInfoPref ();
		itemInfo.continueCount--;
		// Clamped at 0, so continuing with no stored continues still goes ahead.
		if (itemInfo.continueCount < 0) {
			itemInfo.continueCount = 0;
		}
		AppPrefController.saveItemInfoPref (itemInfo);
		
		GameObject continueDialog = GameObject.Find("GameContinueDialog");

		Hashtable param = new Hashtable();
		param.Add("x",-1000);
		param.Add("y",0);
		param.Add("islocal",true);
		param.Add("time",0.3f);
		iTween.MoveTo (continueDialog, param);
		
		JumperGameManager manager = GameObject.Find ("GameManager").GetComponent<JumperGameManager> ();
		manager.mGameStart = true;
		manager.PlayerReset();
	}
	
	public void OnClickContinueCancel() {
		exitJumpGame ();
	}
	
	public void OnGamePauseOk() {
		exitJumpGame ();
	}
	
	public void OnGamePauseCancel() {
		GameObject.Find ("GameManager").GetComponent<JumperGameManager> ().ResumeGame ();
	}
	
	
	public void exitJumpGame() {
		JumperGameManager manager = GameObject.Find ("GameManager").GetComponent<JumperGameManager> ();
		GameStartInfo startInfo = AppPrefController.loadGameInfoPref ();
		// With expBoost, a score of 150 adds 300 to totalEx and exp_v2. startInfo.score keeps the
		// raw 150.
		Int64 expRate = 1;
		if (manager.mGamePref.expBoost) {
			expRate = 2;
			startInfo.expBoost = true;
		}
		startInfo.score = manager.mPointScore.ToString ();
		startInfo.coin = (int) manager.mJumpScore;
		AppPrefController.saveGameInfoPref (startInfo);
		
		UserMasterPref userMaster = AppPrefController.loadUserMasterPref ();
		SkillMasterPref skillMaster = AppPrefController.loadSkillMasterPref ();
		// Each exit costs 5 hp, floored at 0.
		int hp = userMaster.hp - 5;
		if (hp < 0) {
			hp = 0;
		}
		userMaster.hp = hp;
		// totalEx and exp_v2 are kept as text and must parse as Int64.
		userMaster.totalEx = ((Int64.Parse (userMaster.totalEx)) + (manager.mPointScore * expRate)).ToString ();
		skillMaster.exp_v2 = ((Int64.Parse (skillMaster.exp_v2)) + (manager.mPointScore * expRate)).ToString ();
		userMaster.conin = userMaster.conin + (int) manager.mJumpScore;
		AppPrefController.saveUserMasterPref (userMaster);
		AppPrefController.saveSkillMasterPref (skillMaster);
		
		Debug.Log ("Save as : " + skillMaster.exp_v2);
		
		
		UserOtherInfoPref userOtherInfo = AppPrefController.loadUserOtherInfoPref ();
		userOtherInfo.exitAppTimestamp = (System.DateTime.Now).Ticks.ToString ();
		AppPrefController.saveUserOtherInfoPref (userOtherInfo);
		
		HihouPref hihouPref = AppPrefController.loadHihouPref ();
		// Rebuilt on every exit as comma-separated indexes, so items 3 and 17 give "3,17".
		hihouPref.getValue = string.Empty;
		for (int i = 0; i < manager.mItemHihou.Count; i++) {
			if (i > 0) {
				hihouPref.getValue += ",";
			}
			// Each index must fall within itemFlg.
			hihouPref.itemFlg [(int)manager.mItemHihou [i]] = true;
			hihouPref.getValue += ((int)manager.mItemHihou [i]).ToString ();
		}
		AppPrefController.saveHihouPref (hihouPref);
		
		ItemInfoPref itemInfo = AppPrefController.loadItemInfoPref ();
		// hpUpCount drops only when the run used it, but a positive coinBoostCount drops on every
		// exit.
		if (startInfo.useHpUp) {
			itemInfo.hpUpCount--;
			if (itemInfo.hpUpCount < 0) {
				itemInfo.hpUpCount = 0;
			}
		}
		
		if (itemInfo.coinBoostCount > 0) {
			itemInfo.coinBoostCount--;
		}
		
		AppPrefController.saveItemInfoPref (itemInfo);
		
		GameObject.Find ("GameManager").GetComponent<JumperGameManager>().foceGameEnd ();
	}
}
