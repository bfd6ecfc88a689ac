/*
 * Button handlers for the result screen. Each one acts through the ResultGameManager that Awake
 * finds on the GameManager object, so that object must exist first. The ad button works once: if
 * manager.applimotionInit is set it shows a Maio video when one can play, and otherwise it returns
 * to the main camp. The share button opens a tweet with the score.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameResultEvent : MonoBehaviour {
	private ResultGameManager manager ;
	private bool movieadFlg ;
	private Dictionary<string, string> loadTriggerResponse ;
	
	public void Awake() {
		manager = GameObject.Find("GameManager").GetComponent<ResultGameManager>();
	}

	public void OnOpenRanking() {
		if(manager.isAnimationFinish) {
			if(Application.platform == RuntimePlatform.Android) {
			}
			else if(Application.platform == RuntimePlatform.IPhonePlayer) {
			}
		}
	}

	public void OnGobackHome() {
		manager.OnBackMainCamp();
	}

	public void OnCMViewButton() {
		if (movieadFlg == false) {
			if (manager.applimotionInit) {
				if (Maio.CanShow()) {
					Maio.Show ();
				} 
				// Set even when no video could be shown, so every later press does nothing.
				movieadFlg = true;
			} else {
				manager.OnBackMainCamp();
			}
		}
	}

	public void OnInterstitialClose() {
		manager.OnBackMainCamp();
	}
	
	public void OnTwitterButton() {
		string appurl = string.Empty;
		switch (Application.platform) {
		    case RuntimePlatform.Android:
		         appurl = "https://play.google.com/store/apps/details?id=jp.moedroid.touch_action #Android";
		         break;
		    case RuntimePlatform.IPhonePlayer:
		         appurl = "https://itunes.apple.com/jp/app/mengedoroido-touch!!/id914239828 #iOS";
		         break;
		}

		string tweetText = string.Format("#萌えドロイド-touch!!- でスコア {0}点 獲得したよ！ {1}", manager.gameIinfo.score, appurl);
		Application.OpenURL("http://twitter.com/home?status=" + WWW.EscapeURL(tweetText));
	}
	
}//event
