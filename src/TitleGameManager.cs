/*
 * Runs the title screen. Awake adds three audio sources, keeps the analytics object across scenes
 * and picks one of two title images and voice clips at random. On Android it also asks for
 * permission to write to external storage. Update plays the title voice after 0.2 seconds, accepts
 * a tap after 1.8 seconds, and then plays a sound and starts the curtain fade. goMainCamp upgrades
 * old saved data once, then loads the help scene on the first visit or the camp scene after that.
 */
using UnityEngine;

public class TitleGameManager : MonoBehaviour {
	//タイトル演出SE
	public AudioClip bgm;
	public AudioClip okSe;
	public AudioClip titleCall;

	private bool isNextOk;

	private AudioSource bgmAudio;
	private AudioSource cvAudio;
	private AudioSource seAudio;

	private bool isTitleCallPlayed;
	private bool isGotoCamp;
	private UserOtherInfoPref pref;

	private GameObject analyticsObj;
	private GoogleAnalyticsV4 analytics;
	// Use this for initialization
	void Awake () {
		//サウンドソース追加
		bgmAudio = this.gameObject.AddComponent<AudioSource>();
		cvAudio = this.gameObject.AddComponent<AudioSource>();
		seAudio = this.gameObject.AddComponent<AudioSource>();

		//アナリティクスObject検索
		analyticsObj = GameObject.Find("GoogleAnalytics");
		if (analyticsObj != null) {
			DontDestroyOnLoad (analyticsObj);
			analytics = analyticsObj.GetComponent<GoogleAnalyticsV4>();
		}


		//イメージはランダムで切り替え
		int rand = Random.Range(1, 11);
		if (rand % 2 == 0) {
			SpriteRenderer anime = GameObject.Find ("title_image").GetComponent<SpriteRenderer> ();
			anime.sprite = Resources.Load<Sprite> ("image/title/title_image2");

			titleCall = Resources.Load<AudioClip>("sound/cv/titlecall2");
		}

		//android端末の場合は権限チェックを行う

		if (Application.platform == RuntimePlatform.Android) {
			//現在のActivityを取得する
			AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
			//jp.seldevel.unitytools.PermissionChecker を取得
			//(UnityTools をJarファイルに一気にまとめ、メソッドを上書き、
			//外部ストレージ権限のチェックを追加したClass
			AndroidJavaClass permClass = new AndroidJavaClass ("jp.seldevel.unitytools.PermissionChecker");
		
			string[] PERMISSION = {"android.permission.WRITE_EXTERNAL_STORAGE"};	//外部ストレージの書き込み権限
			//PermissionChecker.requestAndroidPermissionsに権限を引数に渡して実行
			//これで権限をリクエストしているかチェックし、未リクエストならリクエストしてくれます
			permClass.CallStatic ("requestAndroidPermissions",activity,PERMISSION);
		}
	}

	// Use this for initialization
	void Start () {

		if (TapjoyUnity.Tapjoy.IsConnected == false) {
			TapjoyUnity.Tapjoy.Connect();
		}

		//タイトル画面アナリティクス送信
		if (analytics != null) {
			analytics.LogScreen ("title");
		}
		this.AdViewCycle ();
	}


	// Update is called once per frame
	void Update () {

		//タイマー指定アニメーション
		if (this.isNextOk && Input.GetMouseButtonDown (0) && !this.isGotoCamp) {
			this.isGotoCamp = true;
			seAudio.clip = okSe;
			seAudio.Play ();

			GameObject.Find ("Cartain").GetComponent<TweenAlpha> ().enabled = true;
		}

		//声明はしばらくたってから
		if (!this.isTitleCallPlayed && Time.timeSinceLevelLoad > 0.2f) {
			this.isTitleCallPlayed = true;
			cvAudio.clip = titleCall;
			cvAudio.Play ();
		}

		//キーを受け付ける時間はしばつたらから
		if (!this.isNextOk && Time.timeSinceLevelLoad > 1.8f) {
			this.isNextOk = true;
		}
	}

	//カンパにいくぜ
	public void goMainCamp(){

		UserMasterPref userPref = AppPrefController.loadUserMasterPref();
		// Saved data with upgrade at 0 or below is moved up once: character is set to 1, exp is
		// copied into the skill record's exp_v2, and upgrade becomes 2 so later calls skip this.
		if (userPref.upgrade <= 0) {

			Debug.Log ("upgrade database version 2");
			//アップグレードが0以下であればバージョンを 2 に設定する
			userPref.character = 1;
			AppPrefController.saveUserMasterPref(userPref);

			SkillMasterPref skillPref = AppPrefController.loadSkillMasterPref ();
			skillPref.exp_v2 = userPref.exp;

			userPref.upgrade = 2;
			AppPrefController.saveSkillMasterPref (skillPref);

			AppPrefController.saveUserMasterPref(userPref);
		}
		pref = AppPrefController.loadUserOtherInfoPref ();
		if (pref.isHelpViewed) {
			Application.LoadLevel ("main_camp");
		}else{
			pref.isHelpViewed=true;
			AppPrefController.saveUserOtherInfoPref(pref);
			Application.LoadLevel("help");
		}

	}

	//AD表示
	private void AdViewCycle(){
	}
}
