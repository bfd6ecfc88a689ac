/*
 * Sends the player's trigger contacts by tag to the game manager: boards deal damage, checkpoints
 * score, coins are collected, and any other tag counts as the end point.
 */
using UnityEngine;

public class PlayerCharacter : MonoBehaviour {

	private JumperGameManager mGameManager = null;

	/// <summary>
	/// Static, so shared by all instances; a coin sets it, the next checkpoint receives it, and
	/// then it is cleared.
	/// </summary>
	private static bool isItemGet = false;

	void Awake () {
		mGameManager = GameObject.Find ("GameManager").GetComponent<JumperGameManager> ();
	}

	void OnTriggerEnter2D (Collider2D obj) {


		if (obj.tag == "BordTag") {
			mGameManager.CharacterDamage ();
		} else if (obj.tag == "CheckPoint") {
			mGameManager.PointCheckPoint (isItemGet);
			isItemGet = false;
		} else if (obj.tag == "Coins") {
			obj.enabled = false;
			int index = obj.gameObject.GetComponent<CoinItem>().indexHihou;
			mGameManager.getItemCoin(index);
			obj.GetComponent<Animator>().SetBool("isGet",true);
			isItemGet = true;
		} else {
			// ゲームエンドチェックポイント
			mGameManager.PointCheckEndPoint ();
		}
	}
}
