using UnityEngine;
using System;
using LitJson;

/// <summary>
/// Result scene controller: shows the score and coin totals, waits for the fade-in tween before
/// accepting input, then fades out to main_camp.
/// </summary>
public class ResultGameManager : MonoBehaviour {
	private bool isStart = false;
	public bool isAnimationFinish = false;
	private ResultSoundManager sound;
	public GameStartInfo gameIinfo;
	public bool applimotionInit = false;

	/// <summary>
	/// AppLimotion MEDIA ID
	/// You have to replace YOUR_MEDIA_ID_HERE after you finish registering your any app to Applimotion.
	/// </summary>
	public const string MEDIA_ID = "YOUR_MEDIA_ID_HERE";

	/// <summary>
	/// Buttons are disabled here and re-enabled only in OnFadeInAnimeFinish, so no tap can leave
	/// the scene mid-fade.
	/// </summary>
	private void Awake () {
		ButtonTool tool = new ButtonTool();
		tool.ButtonTagControl(false);
		gameIinfo = AppPrefController.loadGameInfoPref ();

		// Multiplier applied to the displayed experience: 1 normally, 2 when expBoost is set; a
		// score of 120 shows as 240.
		Int64 expRate = 1;
		if (gameIinfo.expBoost) {
			expRate = 2;
			GameObject.Find("ExpFeverTextImage").GetComponent<UISprite>().enabled = true;
			GameObject.Find("ExpFeverText").GetComponent<UILabel>().enabled = true;
		} else {
			GameObject.Find("ExpFeverTextImage").GetComponent<UISprite>().enabled = false;
			GameObject.Find("ExpFeverText").GetComponent<UILabel>().enabled = false;
		}

		// Int64.Parse throws if the stored score string is empty or not numeric.
		GameObject.Find("ScoreExp").GetComponent<UILabel>().text = (Int64.Parse(gameIinfo.score) * expRate).ToString();
		GameObject.Find("ScoreCoin").GetComponent<UILabel>().text = gameIinfo.coin.ToString();

		sound = gameObject.GetComponent<ResultSoundManager> ();
	}

	// Use this for initialization
	void Start () {
		GameObject objects = GameObject.Find ("AdObjects");
		objects.GetComponent<AdManager> ().enableFooterAd (true);

		AdViewCycle ();
	}

	// Update is called once per frame
	void Update () {

		// On Android the back key acts like the return button, but only after the fade-in has
		// finished.
		if (Application.platform == RuntimePlatform.Android) {
			if (Input.GetKey (KeyCode.Home) || Input.GetKey (KeyCode.Escape)) {
				if(isAnimationFinish) {
					OnBackMainCamp();
				}
			}
		}

		// The BGM and the curtain fade start once, half a second after load; isStart keeps this
		// from repeating every frame.
		if (isStart == false) {
			if (Time.timeSinceLevelLoad > 0.5f) {
				gameObject.GetComponent<ResultSoundManager> ().playBGM ();
				isStart = true;

				GameObject.Find("BlackCartain").GetComponent<TweenAlpha>().enabled = true;

			}
		}
	}

	/// <summary>
	/// Ignored until the fade-in finishes and once it has run, so neither the back key nor the
	/// button can trigger a second fade-out.
	/// </summary>
	public void OnBackMainCamp() {
		if (isAnimationFinish == false) {
			return;
		}
		isAnimationFinish = false;

		sound.playOkSe();
		FeedInOut efeed = gameObject.AddComponent<FeedInOut> ();
		// FeedInOut calls goMainCamp on this object when the fade-out ends; the scene load happens
		// there, not here.
		efeed.feedOut (gameObject, "goMainCamp");
	}

	public void goMainCamp() {
		UnityEngine.SceneManagement.SceneManager.LoadScene ("main_camp");
	}

	// tween end event
	public void OnFadeInAnimeFinish() {
		isAnimationFinish = true;
		ButtonTool tool = new ButtonTool();
		tool.ButtonTagControl(true);
	}

	// Lobiコールバック用(ユーザ作成ログ取得)
	public void OnLobiuserCreate(string message) {
		Debug.Log("Lobi:" + message);
		JsonData jsonData = JsonMapper.ToObject(message);
		// The cast to string fails if status_code arrives as a JSON number rather than a string.
		if (((string)jsonData["status_code"]).CompareTo("0") == 0) { // 正常に処理出来た場合
			Debug.Log("Lobi:Create user sucess. send ranking data.");
		}
	}

	// Lobiコールバック用(スコアを送信後、ログ取得)
	private void OnLobiRankingSendCallback(string message) {
		Debug.Log("Lobi:OnLobiRankingSendCallback");
		Debug.Log("Lobi:" + message);
	}

	// Lobiコールバック用
	// AppLinkでLobiから起動されたアプリでは、SetAppLinkListenerでAppLink情報を取得できます。
	private void SetAppLinkListenerCallback(string data) {
		Debug.Log("Lobi:SetAppLinkListenerCallback");
		Debug.Log("Lobi:" + data);
	}

	private void AdViewCycle() {
	}
}
