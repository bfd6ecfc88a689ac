/*
 * Runs the camp home screen. Awake loads the saved preferences and spawns the character. Start
 * sets up the UI, the sound, the ad buttons and the first reward video request, and Update counts
 * the HP recovery timer down in half-second steps. updateUserScores turns the time elapsed since
 * the stored timestamps into HP and mood changes and redraws the scores; it runs in Start and
 * again on every resume, after the preferences are reloaded. Pausing or confirming exit stores the
 * mood timestamp and saves the preferences. Two rewarded video services enable their buttons as
 * ads become ready, and watching one to the end grants HP or coins.
 */
using System;
using UnityEngine;
using System.Xml.Serialization;
using System.Collections;
using System.Security.Cryptography;
using GoogleMobileAds.Api;


public class CampGameManager : MonoBehaviour {

	public	const string			MEDIA_ID				= "YOUR_MAIO_MEDIA_ID";

	// UIレイヤー番号.
	public	int						mUiPosition;

	//preference.
	public	UserMasterPref			userPref;
	public	SkillMasterPref			skillPref;
	public	ItemInfoPref			itemPref;
	public	UserOtherInfoPref		otherPref;

	//サウンドマネージャ.
	private	CampSoundManager		soundManager;

	//HP.
	public		const	long		MAX_HP				= 20;
	/// <summary>
	/// Time for one HP point: 180000 ms is 3 minutes, so a full refill from 0 to MAX_HP 20 takes 60
	/// minutes.
	/// </summary>
	public		const	long		HP_INTERVAL			= 180000;			//ミリ秒.
	public		long				maxRecoveryTime;					//最大満タンまでにかかるまでの残り時間ms.
	/// <summary>
	/// Update adds 500 per tick and turns whole intervals into HP, and updateUserScores seeds it
	/// with the remainder of the offline time.
	/// </summary>
	private		long				recoveryElpsedTime;					//リカバリまでの経過時間ms.
	private		UILabel				hpText;
	/// <summary>
	/// Time.timeSinceLevelLoad at which the next half-second HP tick is due; it is 0 before the
	/// first tick.
	/// </summary>
	private		float				mHpTimerSpan;
	private		UILabel				recoveryTimerText;
	/// <summary>
	/// Alternates on each tick so the colon of the timer blinks.
	/// </summary>
	private		bool                timerFlash = true;
	
	//泡.
	public		GameObject			mBubbleObj;

	//キャラクター.
	private		GameObject			charaPrefab;
	
	//ゆらゆら.
	private 	float				forceTimeStamp;
	/// <summary>
	/// Set while the squash animation runs, so shakeChara does not start a second one.
	/// </summary>
	private		bool				isShakePlay;
	
	//終了判定中止.
	public	bool					isForceEndCancel;

	//インタラクティブ広告.
	public	bool					isInterstacialViewed;
	/// <summary>
	/// Set on an Android back or home press; while it is set, further presses do not move
	/// interTimeStamp.
	/// </summary>
	public	bool					isAdShowCloseStart;
	public	float					interTimeStamp; 
	
	//イージーモード.
	public	bool					isEasyMode;

	// analytics
	public	GoogleAnalyticsV4		analytics;
	/// <summary>
	/// Assigned in OnEnable, which Unity runs before Start, so Start can request the first ad.
	/// </summary>
	public	RewardBasedVideoAd		rewardBasedVideo;
	private string 					adUnitId = "YOUR_ADMOB_AD_UNIT_ID";

	/// <summary>
	/// Subscribes to the Maio and AdMob reward video events; OnDisable removes the same handlers,
	/// so a disabled manager gets no callbacks.
	/// </summary>
	void OnEnable()
	{
		Debug.Log( "Maio.OnEnable" );
		
		Maio.OnChangedCanShow += ChangedCanShowEventHandler;
		Maio.OnFailed         += FailedEventHandler;
		Maio.OnFinishedAd     += FinishedAdEventHandler;
		Maio.OnStartAd        += StartAdEventHandler;
		Maio.OnClosedAd       += ClosedAdEventHandler;

		rewardBasedVideo = RewardBasedVideoAd.Instance;
		rewardBasedVideo.OnAdLoaded       += HandleRewardBasedVideoLoaded;
		rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
		rewardBasedVideo.OnAdRewarded     += HandleRewardBasedVideoRewarded;
		rewardBasedVideo.OnAdClosed       += HandleRewardBasedVideoClosed;
	}
	
	void OnDisable()
	{
		Debug.Log( "Maio.OnDisable" );
		
		Maio.OnChangedCanShow -= ChangedCanShowEventHandler;
		Maio.OnFailed         -= FailedEventHandler;
		Maio.OnFinishedAd     -= FinishedAdEventHandler;
		Maio.OnStartAd        -= StartAdEventHandler;
		Maio.OnClosedAd       -= ClosedAdEventHandler;

		rewardBasedVideo.OnAdLoaded       -= HandleRewardBasedVideoLoaded;
		rewardBasedVideo.OnAdFailedToLoad -= HandleRewardBasedVideoFailedToLoad;
		rewardBasedVideo.OnAdRewarded     -= HandleRewardBasedVideoRewarded;
		rewardBasedVideo.OnAdClosed       -= HandleRewardBasedVideoClosed;
	}

	/// <summary>
	/// Loads the preferences before any Start runs. Only userPref gets a default when nothing is
	/// stored; the other three are used as loaded. The character must exist here because
	/// updateUserScores reaches it through charaPrefab.
	/// </summary>
	void Awake(){
		//サウンドマネージャ取得.
		soundManager = GetComponent<CampSoundManager>();

		//userPref初期化.
		userPref = AppPrefController.loadUserMasterPref();
		if (userPref == null){
			userPref = new UserMasterPref();
		}

		skillPref = AppPrefController.loadSkillMasterPref();

		itemPref = AppPrefController.loadItemInfoPref();

		otherPref = AppPrefController.loadUserOtherInfoPref();

		//キャラクター作成.
		loadCharacterPrefab(userPref.character);
	}

	// Use this for initialization
	void Start () {

		//レア確率でBGMを変更.
		int rnd = UnityEngine.Random.Range(1, 11);
		//50%でノーマル.
		if (rnd % 2 == 0){
			// Range(1, 11) yields 1 to 10, five of them even, so half of the launches swap the
			// clip; this has to happen before playBgm further down.
			CampSoundManager soundManager = GameObject.Find("GameManager").GetComponent<CampSoundManager>();
			soundManager.bgm = Resources.Load<AudioClip>("sound/tam-n16");
		}

		//analytics.
		GameObject obj = GameObject.Find("GoogleAnalytics");
		if( obj != null ){
			analytics = obj.GetComponent<GoogleAnalyticsV4>();
		}
		if( analytics != null ){
			analytics.LogScreen("MainCamp");
		}
		
		//フィード.
		GameObject feedObj = GameObject.Find("FeedInOut");
		// The fade overlay starts fully opaque and tweens to transparent over one second.
		feedObj.GetComponent<UISprite>().alpha = 1.0f;
		TweenAlpha.Begin(feedObj, 1.0f, 0.0f, 0.0f);

		recoveryTimerText	= GameObject.Find( "PowerTimer"   ).GetComponent<UILabel>();
		hpText	= GameObject.Find( "PowerCounter"   ).GetComponent<UILabel>();

		mUiPosition = 0;
		// Resets the home UI to its first position, matching mUiPosition 0.
		GameObject.Find( "HomeUI" ).transform.localPosition = new Vector3( 0.0f, -725.0f, 0.0f );

		soundManager.playBgm();

		DialogManager dm = GameObject.Find("BlueDialogPrefab").GetComponent<DialogManager>();
		// Dialogs share the effect AudioSource created in CampSoundManager.Awake.
		dm.audioSource = soundManager.seAudio;

		//スコア更新.
		updateUserScores();

		//コイン2倍アイテム判定.
		UISprite boostSprite = GameObject.Find("Coinboost").GetComponent<UISprite>();
		UILabel boostCountLabel = GameObject.Find("CoinBoostCounter").GetComponent<UILabel>();
		// The boost icon and count show only while at least one coin boost item remains.
		if (itemPref.coinBoostCount > 0){
			boostCountLabel.text = itemPref.coinBoostCount.ToString();
		}else{
			boostSprite.enabled = false;
			boostCountLabel.enabled = false;
		}

		//イージーモード.
		GameObject easyModeObj = GameObject.Find("EasyModeControl");
		// The easy mode switch is hidden unless userPref.gameEasyMode is set;
		// otherPref.enableEasyMode then picks its starting state.
		if (userPref.gameEasyMode){
			if (otherPref.enableEasyMode){
				easyModeObj.GetComponent<UISprite>().spriteName = "easy_on";
				isEasyMode = true;
			}else{
				easyModeObj.GetComponent<UISprite>().spriteName = "easy_off";
				isEasyMode = false;
			}
		}else{
			easyModeObj.GetComponent<UISprite>().enabled = false;
		}

		//初回評価依頼.
		if (otherPref.isMarketReviewed == false){
			// After 25 total experience, half of the launches ask for a review: Range(0, 100) % 10
			// is 0 to 4 for 50 of its 100 values.
			if(long.Parse(userPref.totalEx) >= 25){
				int rndb = UnityEngine.Random.Range(0, 100);
				if ((rndb % 10) <= 4){
					GameObject.Find("ReviewConfirmDialog").GetComponent<ReviewDialog>().showReviewConfirm();
				}
			}
		}

		//広告表示.
		UIButton buttonCM = GameObject.Find("BtnCM").GetComponent<UIButton>();
		// The video button starts disabled. It is enabled here only when HP is below MAX_HP and an
		// ad is ready; otherwise, with HP below MAX_HP, Maio is started and
		// ChangedCanShowEventHandler can enable the button later.
		buttonCM.defaultColor = Color.gray;
		buttonCM.enabled = false;

		if (userPref.hp < MAX_HP){
			if (Maio.CanShow()) {
				buttonCM.enabled = true;
				buttonCM.defaultColor = Color.white;	
			}else{
				Maio.Start( MEDIA_ID );
			}	
		}

		// First reward video request; HandleRewardBasedVideoClosed requests each one after it.
		rewardBasedVideo.LoadAd(new AdRequest.Builder().Build(), adUnitId);
	}

	// Update is called once per frame
	void Update () {

		//インタースティシャル判定.
		if (Application.platform == RuntimePlatform.Android) {
			// GetKey stays true on every frame the key is held, and the flag lets only the first
			// frame set the 0.25 s deadline.
			if( Input.GetKey( KeyCode.Escape ) || Input.GetKey( KeyCode.Home ) ) {
				//backキーもしくはホームキー
				if (isAdShowCloseStart == false){
					isAdShowCloseStart = true;
					//0.25秒後にバナー拡張判定.
					interTimeStamp = Time.timeSinceLevelLoad + 0.25f;
				}
			}
		}
		// Once the time has passed: the interstitial, then the exit dialog; not while the ranking is open.
		if (isAdShowCloseStart && interTimeStamp < Time.timeSinceLevelLoad){
			isAdShowCloseStart = false;
			if (isForceEndCancel == false){
				GameObject.Find("AdObjects").GetComponent<AdmobController>().ShowInterstitial(gameObject, "OnInterstitialClose");
			}
		}

		//HPTimer
		if ( mHpTimerSpan					< Time.timeSinceLevelLoad ){
			// Runs every 0.5 s. The first pass after load only schedules the next tick, because
			// mHpTimerSpan is still 0, so no time is counted for that pass.
			if (maxRecoveryTime > 0){
				if (mHpTimerSpan > 0.0f){
					maxRecoveryTime -= 500;
					recoveryElpsedTime += 500;
					if (maxRecoveryTime < 0){
						maxRecoveryTime = 0;
					}
				}
				mHpTimerSpan = Time.timeSinceLevelLoad + 0.5f;
				string fmt = "{0:000}:{1:00}";
				if (timerFlash){
					fmt = "{0:000} {1:00}";
					timerFlash = false;
				}else{
					timerFlash = true;
				}
				// Splits the remaining ms into minutes and whole seconds: 125500 ms gives minute 2
				// and second (5500 - 500) / 1000 = 5, shown as 002:05.
				int minute = (int)(maxRecoveryTime / 60000);
				int second = ((int)(maxRecoveryTime - (60000 * minute)) - ((int)maxRecoveryTime % 1000)) / 1000;
				recoveryTimerText.text = string.Format( fmt, minute, second );
				// Grants whole points only and keeps the remainder: 370000 ms elapsed gives 2
				// points and leaves 10000 ms. The point is added here without a MAX_HP cap, and the
				// timestamp moves as in updateUserScores, so that time is not granted again.
				if (recoveryElpsedTime >= HP_INTERVAL){
					int dataHpNum = (int)(recoveryElpsedTime / HP_INTERVAL);
					userPref.hp = userPref.hp + dataHpNum;
					otherPref.exitAppTimestamp = DateTime.Now.Ticks.ToString();
					hpText.text = userPref.hp.ToString();
					recoveryElpsedTime = recoveryElpsedTime - (dataHpNum * HP_INTERVAL);
				}
			}else{
				// Nothing is left to recover, so the timer shows dashes.
				recoveryTimerText.text = "---:--";
			}
		}
	}

	//バックグラウンド復帰後の処理.
	void OnApplicationPause(bool pause){
		// The mood timestamp marks when the app left the foreground; updateUserScores measures the
		// absence from it on resume.
		if(pause){//Pause
			Debug.Log( "seldevel app onPause()" );
			DateTime dtNow = DateTime.Now;
			otherPref.feelTimeStamp = dtNow.Ticks.ToString();
			AppPrefController.saveUserOtherInfoPref(otherPref);
			AppPrefController.saveUserMasterPref(userPref);
		}else{
			isForceEndCancel = false;	//復帰したら終了判定を元に戻す.
			
			Debug.Log( "seldevel app onResume()" );
			// Resume reloads everything except itemPref from storage, so the values saved on pause
			// replace the ones in memory before the scores are recomputed.
			userPref = AppPrefController.loadUserMasterPref();
			skillPref = AppPrefController.loadSkillMasterPref();
			otherPref = AppPrefController.loadUserOtherInfoPref();

			//スコア更新.
			updateUserScores();
		}
	}


	/// <summary>
	/// Shows the exit dialog by moving it to the origin; DialogCampGameEvent moves it aside again.
	/// Its name is the callback string passed to ShowInterstitial in Update.
	/// </summary>
	public void OnInterstitialClose(){
		GameObject.Find("DialogExit").transform.position = Vector3.zero;
	}

	/// <summary>
	/// Saves the same way as a pause before quitting, so the next launch can charge the mood loss
	/// for the time away.
	/// </summary>
	public void OnGameExitOk(){
		DateTime dtNow = DateTime.Now;
		otherPref.feelTimeStamp = dtNow.Ticks.ToString();
		AppPrefController.saveUserOtherInfoPref(otherPref);
		AppPrefController.saveUserMasterPref(userPref);
		Debug.Log( "Exit Application seldevel.example" );
		Application.Quit();
	}

	/// <summary>
	/// Applies offline HP recovery and mood loss, then redraws the mood face, the character state,
	/// the scores, the HP count, the gauge and the fever badge. It needs charaPrefab from
	/// loadCharacterPrefab and the UI objects found by name.
	/// </summary>
	public void updateUserScores(){
		///HP回復タイマー.
		if (userPref.hp < MAX_HP){
			// Example with hp 15 and 400000 ms since exitAppTimestamp: maxRecoveryTime starts at
			// 900000, addHp is 2, hp becomes 17 and maxRecoveryTime 540000. The 40000 ms remainder
			// goes to recoveryElpsedTime, and maxRecoveryTime ends at 500000.
			maxRecoveryTime = (MAX_HP - userPref.hp) * HP_INTERVAL;
			//前回の起動時間で経過時間算出.
			if (long.Parse(otherPref.exitAppTimestamp) <= 0){
				// A stored value of 0 or less means there is no start time yet, so counting starts
				// now and nothing is granted.
				otherPref.exitAppTimestamp = DateTime.Now.Ticks.ToString();
			}
			long TimerElapsedMs = DateTime.Now.Ticks - long.Parse(otherPref.exitAppTimestamp);
			if (TimerElapsedMs > 0){
				// DateTime ticks are 100 ns, so 10000 ticks make one millisecond.
				TimerElapsedMs /= TimeSpan.TicksPerMillisecond;
				int addHp = (int)(TimerElapsedMs / HP_INTERVAL);
				if (addHp > 0){
					int tmpHp = userPref.hp + addHp;
					// Offline recovery stops at MAX_HP.
					if (tmpHp >= MAX_HP){
						tmpHp = (int)MAX_HP;
					}
					maxRecoveryTime = maxRecoveryTime - (addHp * HP_INTERVAL);
					if (maxRecoveryTime < 0){
						maxRecoveryTime = 0;
					}
					userPref.hp = tmpHp;
					// The timestamp moves only when at least one point is granted, so a shorter
					// gap keeps the old start and can add up over later calls.
					otherPref.exitAppTimestamp = DateTime.Now.Ticks.ToString();
				}
				recoveryElpsedTime = TimerElapsedMs - (addHp * HP_INTERVAL);
				maxRecoveryTime = maxRecoveryTime - recoveryElpsedTime;
			}
		}
		
		///機嫌経過チェック.
		if (long.Parse(otherPref.feelTimeStamp) != long.MaxValue){
			// long.MaxValue marks the mood stamp as already applied, and pause and exit replace it
			// with the current time. A value of 0 or less is set to that mark without any loss.
			if (long.Parse(otherPref.feelTimeStamp) <= 0){
				otherPref.feelTimeStamp = System.Int64.MaxValue.ToString();
			}else{
				long feelElpasedTime = DateTime.Now.Ticks - long.Parse(otherPref.feelTimeStamp);
				if (feelElpasedTime > 0){
					feelElpasedTime /= TimeSpan.TicksPerSecond;
					Debug.Log(string.Format("feel span time : {0}", feelElpasedTime));
					// Each full hour away lowers the mood by one, floored at 0: 7300 s gives
					// feelMin 2, so 30 becomes 28.
					if (feelElpasedTime >= 3600){
						int feelMin = (int)(feelElpasedTime / 3600);
						int feel = userPref.feel - feelMin;
						if (feel < 0){
							feel = 0;
						}
						Debug.Log(string.Format("前回の起動から{0}秒経過 機嫌 -{1}", feelElpasedTime, feel));
						userPref.feel = feel;
					}
				}
			}
			// Marks the stamp as applied, so the next call does not charge the same absence again.
			otherPref.feelTimeStamp = System.Int64.MaxValue.ToString();
		}

		//機嫌表示.
		UISprite feelImage = GameObject.Find("SpriteFeel").GetComponent<UISprite>();
		int feelValue = userPref.feel;
		// Mood faces: 0 to 15, 16 to 30, and above 30.
		if (feelValue <= 15){
			feelImage.spriteName = "faceicon_0";
		}else if (feelValue > 15 && feelValue <= 30){
			feelImage.spriteName = "faceicon_1";
		}else if (feelValue > 30){
			feelImage.spriteName = "faceicon_2";
		}

		//キャラ機嫌値.
		charaPrefab.GetComponent<CharacterControler>().updateFeelValue(feelValue);

		//進化可能判定.
		charaPrefab.GetComponent<CharacterControler>().changeEvolution(skillPref.evoEnableView);

		//スコア.
		GameObject.Find("EcpScore").GetComponent<UILabel>().text = skillPref.exp_v2;
		GameObject.Find("ExpTotalScore").GetComponent<UILabel>().text = userPref.totalEx.ToString();
		
		//HP.
		GameObject.Find("PowerCounter").GetComponent<UILabel>().text = userPref.hp.ToString();
		
		//HPゲージ.
		UISprite hpGage = GameObject.Find("HpGage").GetComponent<UISprite>();
		// The gauge width comes from the mood value, not from HP: 56 at mood 45 and 37 at mood 30.
		int hpWidth = (int)(56 * (feelValue / 45.0f));
		hpGage.width = hpWidth;
		
		
		//経験値ブースト判定.
		if (isExpFeverTime()){
			GameObject.Find("ExpFever").GetComponent<UISprite>().enabled = true;	
			UILabel ExpFeverTime = GameObject.Find("ExpFeverTimeText").GetComponent<UILabel>();
			ExpFeverTime.enabled = true;
			
			// {00:0} is argument 0, the current hour, so at 17:20 the label reads 17:59まで.
			ExpFeverTime.text = string.Format("{00:0}:59まで", System.DateTime.Now.Hour);
		}else{
			GameObject.Find("ExpFever").GetComponent<UISprite>().enabled = false;	
			GameObject.Find("ExpFeverTimeText").GetComponent<UILabel>().enabled = false;

		}
	}

	//バブルを作る.
	void createBubble(){
		GameObject obj = Instantiate(mBubbleObj) as GameObject;
		obj.transform.parent = transform;
		
		//出現位置はランダム.
		int rnd = UnityEngine.Random.Range(0, 11);
		// Range(0, 11) gives 0 to 10, so x runs from -3.1 to 3.2 in steps of 0.63, at height 8.
		Vector3 pos = new Vector3(-3.1f + (rnd * 0.63f), 8.0f, 0);
		obj.transform.position = pos;
		
		//サイズもランダム.
		float ran = (UnityEngine.Random.Range(0, 11) * 0.15f) + 0.5f;
		Vector3 scale = new Vector3(ran, ran, 0);	//0.5-2.0
		obj.transform.localScale = scale;
		
		//落下速度もランダム.
		obj.GetComponent<Rigidbody2D>().gravityScale = UnityEngine.Random.Range(1, 11) * 0.02f;	//0.02-0.2
	}

	//キャラを生成
	public void loadCharacterPrefab(int idx){
		GameObject baseCharaObj = GameObject.Find("Character");
		// Index 2, for example, loads prefab/PrefabChara2.
		UnityEngine.Object objCharacter = UnityEngine.Resources.Load("prefab/PrefabChara" + idx.ToString());
		Debug.Log("prefab/PrefabChara" + idx.ToString());
		
		// Clears every child of the Character root.
		foreach ( Transform n in baseCharaObj.transform){
			GameObject.Destroy(n.gameObject);
		}
		
		Vector3 pos = new Vector3();
		bool isMove = false;
		// Destroy takes effect at the end of the frame, so a clone destroyed just above can still
		// be found here, and its position is kept for the new character.
		GameObject existsObj = GameObject.Find("PREF_CHARA_CLONE");
		if (existsObj != null){
			pos = existsObj.transform.position;
			isMove = true;
			Destroy(existsObj);
		}
		charaPrefab = (GameObject)Instantiate( objCharacter );
		charaPrefab.transform.parent = baseCharaObj.transform;
		// The next call finds the current character by this name.
		charaPrefab.name = "PREF_CHARA_CLONE";
		charaPrefab.transform.localScale = new Vector3( 1.5f, 1.5f );
		if (isMove == true){
			charaPrefab.transform.position = pos;
		}else{
			charaPrefab.transform.position = new Vector3( 0.0f, -1.5f );
		}
		
		// The character reports its events to this manager's object.
		charaPrefab.GetComponent<CharacterControler>().eventListnerObject = gameObject;
	}

	//ゆらゆらアニメ.
	public void shakeChara(){
		if (isShakePlay == true){
			return;
		}
		isShakePlay = true;
		GameObject charaBaseObj = GameObject.Find("Character");
		// Squashes the root, then tweens it back to scale 1 with an elastic ease over 0.5 s and
		// calls OnShakeAnimEnd on this object.
		charaBaseObj.transform.localScale = new Vector3(1.15f, 1.05f, 1.0f);

		Hashtable ht = new Hashtable();
		ht.Add("x", 1);
		ht.Add("y", 1);
		ht.Add("z", 1);
		ht.Add("time", 0.5f);
		ht.Add("easetype", iTween.EaseType.easeOutElastic);
		ht.Add("oncomplete", "OnShakeAnimEnd");
		ht.Add("oncompletetarget", gameObject);

		iTween.ScaleTo(charaBaseObj, ht);
	}
	
	//キャラをTOUCH　HAPPY.
	public void OnCharacterTouchHappy(){

	}

	//キャラをTOUCH　BAD.
	public void OnCharacterTouchBad(){
	
	}

	//アニメ終了時に判定.
	public void OnShakeAnimEnd(){

	}

	//経験値ブースト.
	public bool isExpFeverTime(){
		bool ret = false;
		// Fever runs during the local hours 8, 12, 17 and 22 unless lastFeverTimeStamp lies in the
		// future; each true result stores the current time there.
		if(long.Parse(otherPref.lastFeverTimeStamp) > DateTime.Now.Ticks){
			return ret;
		}

		DateTime nowDate = DateTime.Now;
		if (nowDate.Hour == 8){
			ret = true;
		}else if (nowDate.Hour == 12){
			ret = true;
		}else if (nowDate.Hour == 17){
			ret = true;
		}else if (nowDate.Hour == 22){
			ret = true;
		}
		if (ret == true){
			otherPref.lastFeverTimeStamp = DateTime.Now.Ticks.ToString();
		}

		return ret;
	}

	/// <summary>
	/// Mirrors Maio's ready state on the video button.
	/// </summary>
	public void ChangedCanShowEventHandler( string zoneId, bool newValue )
	{
		Debug.Log( "Maio.ChangedCanShowEventHandler" );
		
			if (newValue == true){
				UIButton buttonCM = GameObject.Find("BtnCM").GetComponent<UIButton>();
				buttonCM.enabled = true;
				buttonCM.defaultColor = Color.white;	
			}else{
				UIButton buttonCM = GameObject.Find("BtnCM").GetComponent<UIButton>();
				buttonCM.enabled = false;
				buttonCM.defaultColor = Color.gray;	
			}
	}
	
	/// <summary>
	/// Any Maio failure disables the video button until ChangedCanShowEventHandler enables it
	/// again.
	/// </summary>
	public void FailedEventHandler( string zoneId, Maio.FailReason reason )
	{
		Debug.Log( "Maio.FailedEventHandler" );
		
			// 広告表示失敗の判定.
			UIButton buttonCM = GameObject.Find("BtnCM").GetComponent<UIButton>();
			buttonCM.enabled = false;
			buttonCM.defaultColor = Color.gray;
	}
	
	public void StartAdEventHandler( string zoneId )
	{
		Debug.Log( "Maio.StartAdEventHandler" );
		
		// 広告の表示準備開始の検知.
	}

	public void FinishedAdEventHandler( string zoneId, int playtime, bool skipped, string rewardParam )
	{
		
		Debug.LogFormat( "Maio.OnFinishedAd('{0}', {1}, {2}, '{3}')!", zoneId, playtime, skipped, rewardParam );
		// A skipped video grants nothing.
		if (skipped == true){
			//中断
			return;
		}
		
		// Reward処理 広告動画視聴完了時.
		CampGameManager gameManager = GameObject.Find("GameManager").GetComponent<CampGameManager>();
		int hp = gameManager.userPref.hp;
		// Adds 5 HP, capped at MAX_HP: hp 17 becomes 20 and the timer is cleared. updateUserScores
		// then redraws the counts.
		hp += 5;
		if (hp >= CampGameManager.MAX_HP){
			hp = (int)CampGameManager.MAX_HP;
			gameManager.maxRecoveryTime = 0;
		}
		gameManager.userPref.hp = hp;
		AppPrefController.saveUserMasterPref(gameManager.userPref);
		gameManager.updateUserScores();

		// Full HP leaves nothing to recover, so the button is disabled.
		if (hp >= CampGameManager.MAX_HP){
			UIButton buttonCM = GameObject.Find("BtnCM").GetComponent<UIButton>();
			buttonCM.enabled = false;
			buttonCM.defaultColor = Color.gray;	
		}

	}
	
	public void ClosedAdEventHandler( string zoneId )
	{
		Debug.Log( "Maio.ClosedAdEventHandler" );
		
		// 広告が閉じた時のハンドリングをします.
	}


	//-----ADMOB.
	public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoLoaded event received");
		// The coin video button is usable only while a loaded ad is waiting.
		UIButton obj = GameObject.Find("BtnCMGold").GetComponent<UIButton>();
		obj.defaultColor = Color.white;
		obj.enabled = true;
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print(
            "HandleRewardBasedVideoFailedToLoad event received with message: " + args.Message);
		UIButton obj = GameObject.Find("BtnCMGold").GetComponent<UIButton>();
		obj.defaultColor = Color.gray;
		obj.enabled = false;
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        string type = args.Type;
        double amount = args.Amount;
        MonoBehaviour.print(
            "HandleRewardBasedVideoRewarded event received for "
                        + amount.ToString() + " " + type);
		CampGameManager gameManager = GameObject.Find("GameManager").GetComponent<CampGameManager>();
		// Adds a fixed 20 coins and saves at once; the reward amount from args is only logged.
		int tmpConin = gameManager.userPref.conin;
		tmpConin += 20;
		gameManager.userPref.conin = tmpConin;
		AppPrefController.saveUserMasterPref(gameManager.userPref);
    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoClosed event received");
		
		UIButton obj = GameObject.Find("BtnCMGold").GetComponent<UIButton>();
		obj.defaultColor = Color.gray;
		obj.enabled = false;
		
		// Closing an ad requests the next one, and the button stays disabled until
		// HandleRewardBasedVideoLoaded runs again.
		AdRequest request = new AdRequest.Builder().Build();
		rewardBasedVideo.LoadAd(request, adUnitId);
    }
}
