/*
 * Runs one round of the jump game. It loads saved settings, builds the HP hearts and player
 * visuals, and waits for the title bounce to finish before it turns taps into upward jumps while
 * boards are created. PlayerCharacter's trigger events call CharacterDamage, PointCheckPoint,
 * PointCheckEndPoint and getItemCoin, which change HP, scores and the compliment shown. Update
 * drives the frame timers: damage and compliment blinking, the delayed death pop-up, the continue
 * dialog and the scene change after foceGameEnd. Pausing removes gravity and stops board creation,
 * and resuming gives a longer invincible blink.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;


public class JumperGameManager : MonoBehaviour {

	/// <summary>
	/// Cleared when HP reaches zero; while it is false, taps, scoring and damage are ignored and
	/// Update runs the death sequence instead.
	/// </summary>
	private bool mPlayerAlive = true;

	public bool mIsJumperRequest = false;

	/// <summary>
	/// Also serves as invincibility, because CharacterDamage returns early while it is set.
	/// </summary>
	public bool mIsCharaFlash = false;

	public GameObject mPrefabHp;

	public GameObject mPrefabScoreDialog;

	private GameObject mScoreDialog;

	/// <summary>
	/// Set only when the title bounce tween ends; until then Update ignores taps.
	/// </summary>
	private bool mGameStartOk = false;

	private bool mGamePause = false;

	/// <summary>
	/// Makes the death pop-up start once; mPlayerOutStart is the level time at which it may begin.
	/// </summary>
	private bool mPlayerOutEffect = false;

	private float mPlayerOutStart = 0;

	// 最大HP
	private int mMaxHp = 3;

	// 現在のHp
	private int mHp = 3;

	// HP表示オブジェクト
	private GameObject[] mHpObj;

	// HPスプライト
	private Sprite[] mHpSprite;

	// 実績
	// リズムプロの回数
	private int mFlashComplimentCount = 0;
	/// <summary>
	/// Set at a checkpoint reached after more than three jumps; while it is set, Update blinks the
	/// compliment sprite.
	/// </summary>
	private bool mComplimentFlush = false;

	// リズムプロの文字
	private Sprite[] mComplimentText;

	// リズムプロの文字オブジェクト
	private SpriteRenderer mComplimentObj;

	// クリアボードの最大数
	public int mMaxBordCount = 5;

	// クリアボードカウント
	private int mPassBordCount = 0;

	// ジャンプカウント
	private int mJumpCount = 0;

	// ジャンプスコア
	public long mJumpScore = 0;

	/// <summary>
	/// Jump score added per checkpoint: 1, or 5 when coinBoost is on.
	/// </summary>
	private int mAddJumpScore = 1;

	private GuiNumber mDisplayJumpScore;

	// ポイントカウント
	public long mPointScore = 0;

	public int mAddPonit = 1;

	private GuiNumber mDisplayPointScore;

	// 明滅カウント
	private int mFlashCount = 0;

	/// <summary>
	/// Blink length in frames: 60 after damage, 180 after a resume or reset.
	/// </summary>
	private int mFlashMaxCount = 60;

	/// <summary>
	/// Set by the first tap after the title. openContinueDialog clears it, so a later tap goes
	/// through GameFarstStep again.
	/// </summary>
	public bool mGameStart = false;

	// プレイヤーゲームオブジェクト
	private SpriteRenderer mPlayerRendrer;

	// プレイヤーリジットボディ
	private Rigidbody2D mPlayerRigibody;

	private Vector3 mClickPosition;

	// ボード生成者スクリプト
	private BordCreater mBordCreater;

	// Seマネージャー
	private JumperSoundManager mSound;

	// ゲーム情報プレファレンス
	public GameStartInfo mGamePref;

	// スキルプレファレンス
	private SkillMasterPref mSkill;

	// ユーザー情報
	private UserMasterPref mUserPref;

	// 取得アイテム
	public ArrayList mItemHihou = new ArrayList();

	// その他処理
	private bool mGameEnd;
	private float mGameEndTime;

	/// <summary>
	/// Schedules the result scene two seconds ahead and starts the alpha tween on the FeedInOut
	/// object; Update performs the scene change.
	/// </summary>
	public void foceGameEnd()
	{
		this.mGameEndTime = Time.timeSinceLevelLoad + 2;
		this.mGameEnd = true;

		TweenAlpha.Begin(GameObject.Find("FeedInOut"), 1.5f, 1f, 0f);
	}

	// 継続ダイアログ表示フラグ
	private bool mContinueDialogShow;
	private float mContinueDialogTime;

	// various value
	private float playerBeforePosY;

	private GameObject playerObj;

	// ジャンプ波動
	private GameObject mJumpWave;
	private Animator mJumpAnimator;
	/// <summary>
	/// Level time before which another jump does not replay the wave animation.
	/// </summary>
	private float mJumpTimeStamp;

	// Use this for initialization
	void Awake () {

		// GameStartInfoプレファ読み込み
		mGamePref = AppPrefController.loadGameInfoPref ();

		// スキルプレファ読み込み
		mSkill = AppPrefController.loadSkillMasterPref();

		// ユーザープレファ読み込み
		mUserPref = AppPrefController.loadUserMasterPref();

		// GamePrefを見てHpを初期化
		if (mGamePref.useHpUp) {
			// With useHpUp the player gets three hearts, otherwise one, so a single hit ends the
			// run.
			mMaxHp = 3;
		} else {
			mMaxHp = 1;
		}

		// ジャンプスコアアップチェック
		if (mGamePref.coinBoost) {
			mAddJumpScore = 5;
		}

		// 獲得ポイントアップチェック
		mAddPonit = mSkill.nowPoint;

		// ダウンカウントのボードコンポーネント取得
		mDisplayJumpScore = GameObject.Find ("JumpCounter").GetComponent<GuiNumber>();

		mDisplayPointScore = GameObject.Find ("ScoreCounter").GetComponent<GuiNumber>();

		// プレイヤーゲームオブジェクト取得
		mPlayerRendrer = GameObject.Find("PlayerRendrer").GetComponent<SpriteRenderer>();
		playerObj = GameObject.Find ("Player");
		mPlayerRigibody = playerObj.GetComponent<Rigidbody2D>();

		// Seマネージャーコンポーネント取得
		mSound = this.GetComponent<JumperSoundManager>();

		mBordCreater = GetComponent<BordCreater> ();

		// SetHpView draws sprite 1 for a remaining heart and sprite 0 for a lost one, so
		// image/heart needs at least two sprites.
		mHpSprite = Resources.LoadAll<Sprite>("image/heart");
		mHpObj = new GameObject[mMaxHp];
		for (int i = 0; i < mMaxHp; i++) {
			mHpObj [i] =  Instantiate (mPrefabHp) as GameObject;
			mHpObj [i].transform.parent = GameObject.Find ("Power").transform;
			// Hearts sit 0.5 apart from x -2.8, so three hearts land at -2.8, -2.3 and -1.8.
			Vector3 vec = new Vector3 (-2.8f + 0.5f * i, 3.9797335f, 0);
			mHpObj [i].transform.position = vec;
		}

		// HP初期化
		mHp = mMaxHp;

		// リズムプロ初期化
		mComplimentObj = GameObject.Find ("ComplimentText").GetComponent<SpriteRenderer>();
		// PointCheckPoint indexes four of these sprites, one for each boost tier.
		mComplimentText = Resources.LoadAll<Sprite>("image/compliment_text");
		mComplimentObj.enabled = false;

		// Scorsを画面と同じ高さにする
		// 画面外の座標を取得
		Vector3 scPos = GameObject.Find("Main Camera").GetComponent<Camera>().ScreenToWorldPoint(new Vector2(0, Screen.height));
		GameObject scb = GameObject.Find("Scores");
		Vector3 scorebordPos = scb.transform.position;
		scorebordPos.y = scPos.y;
		scb.transform.position = scorebordPos;

		// --------
		// 自動ジャンプのための現在の位置記憶
		playerBeforePosY = playerObj.transform.position.y;

		// キャラクターセット
		var characterIllustPath = string.Format("image/character/illust/{0}/game_0", mUserPref.character);
		var playerSprite = GameObject.Find("PlayerRendrer").GetComponent<SpriteRenderer>();
		playerSprite.sprite = Resources.Load<Sprite>(characterIllustPath);

		// characterIndex must be set before loadCharacterVoices, which builds its resource paths
		// from it.
		mSound.characterIndex = mUserPref.character;
		mSound.loadCharacterVoices ();

		// ジャンプ波動GameObject取得
		mJumpWave = GameObject.Find ("JumpWave");
		mJumpAnimator = mJumpWave.GetComponent<Animator> ();
	}
	
	// Use this for initialization
	void Start () {

		// HP初期化
		SetHpView();

		// イージーモード
		if (mGamePref.easyMode) {
			mBordCreater.enableEaseyMode ();
		}

		// ゲームスタートタイトルアニメーション
		mDisplayJumpScore.setNumberValue(0);
		mDisplayPointScore.setNumberValue(0);
		Hashtable ht = new Hashtable();
		ht.Add("x", 0);
		ht.Add("y", 1.8f);
		ht.Add("time", 1);
		ht.Add ("easetype", iTween.EaseType.easeOutBounce);
		ht.Add("oncompleteparams", "Complete");
		ht.Add("oncomplete", "TweenEndTitleBounce");
		ht.Add ("oncompletetarget", this.gameObject);
		// When the one-second bounce ends, iTween calls TweenEndTitleBounce on this object, which
		// enables input.
		iTween.MoveTo(GameObject.Find ("GameStartTitle"), ht);
	}

	private void TweenEndTitleBounce(string message)
	{

		// テストコード
		Debug.Log (message);
		mGameStartOk = true;
	}

	// Update is called once per frame
	void Update () {

		// This check runs before the mGameStartOk gate, so the scene change also happens while
		// paused or dead.
		if (mGameEnd && mGameEndTime <= Time.timeSinceLevelLoad) {
			SceneManager.LoadScene ("game_result");
		}

		// Androidのメニュー・戻るキー
		if (Application.platform == RuntimePlatform.Android) {
			// GetKey is true every frame the key is held; the pause and dialog setup run only when
			// not already paused.
			if (Input.GetKey(KeyCode.Menu) ||
				Input.GetKey(KeyCode.Escape)) {

				// Only pauses during live play; before the first tap, after death or while paused the
				// key is ignored.
				if (mGameStart && mPlayerAlive && mGamePause == false) {

					PauseGame ();

					DialogManager dm = GameObject.Find ("PrefabBlueDialog").GetComponent<DialogManager>();
					dm.positiveCallback = "OnClickDialogGameExitOk";
					dm.nagativeCallback = string.Empty;
					dm.nagativeButton = string.Empty;
					dm.eventListhner = this.gameObject;
					dm.message = "一時停止中です。\nOKボタンで再開できます。";
					dm.showDialog();

				}

			}
		}

		// 継続ダイアログの表示
		if (mContinueDialogShow && mContinueDialogTime <= Time.timeSinceLevelLoad) {
			// Cleared first so the dialog or the exit is triggered only once.
			mContinueDialogShow = false;

			// 継続ダイアログ表示
			if(!openContinueDialog()) {
				
				// 継続ダイアログを表示しない場合は終了
				gameObject.GetComponent<JumperButtonEvent>().exitJumpGame();
			}
		}

		// ゲームスタートOkならクリック取得
		if (mGameStartOk) {

			// ゲームがポーズ状態
			if(mGamePause == true) {
				// Zeroing velocity every paused frame, together with the zero gravity set by
				// PauseGame, holds the player still; the return skips input and all timers.
				mPlayerRigibody.velocity = Vector2.zero;
				mPlayerRigibody.angularVelocity = 0.0f;
				mIsJumperRequest = false;
				return;
			}

			// ゲームオーバーでない
			if (mPlayerAlive) {

				// マウスが押された際の処理
				if (Input.GetMouseButtonDown (0)) {

					// ゲームスタートでない状態でさわったので・・・スタート処理へ
					if (!mGameStart) {
						// The first tap both starts the game and, through the next block, counts
						// as the first jump.
						mGameStart = true;
						GameFarstStep ();
					}

					// ゲームスタート状態
					if (mGameStart) {
						mJumpCount++;
						mPlayerRigibody.velocity = Vector2.up * 8.0f;
						mIsJumperRequest = false;
						playerObj.transform.rotation = Quaternion.Euler(0f, 0f, 45f);
						mSound.playSeJump ();

						// Limits the wave effect to one per 0.35 seconds; faster taps still jump
						// but do not restart the animation.
						if (mJumpTimeStamp < Time.timeSinceLevelLoad) {
							var pos = mPlayerRendrer.transform.position;
							mJumpWave.transform.position = new Vector3(pos.x - 0.3f, pos.y);
							mJumpAnimator.Play(0);
							mJumpTimeStamp = Time.timeSinceLevelLoad + 0.35f;
						}
					}
				}

				// 角度の修正
				if (playerBeforePosY > playerObj.transform.position.y) {
					// While falling, the body turns back 2.5 degrees per frame from the 45 degree
					// jump tilt.
					playerObj.transform.Rotate(new Vector3(0f, 0f, -2.5f));
				}

				// 位置の記憶
				playerBeforePosY = playerObj.transform.position.y;

				// ダメージ点滅
				if(mIsCharaFlash) {
					mFlashCount++;
					if(mFlashCount < mFlashMaxCount) {
						// Integer division switches every 5 frames: counts 1-4 hide the player,
						// 5-9 show it. 59/5 is 11 and 179/5 is 35, both odd, so the last frame of
						// a blink leaves the player visible.
						if(mFlashCount / 5 % 2 == 0) {
							mPlayerRendrer.enabled = false;
						} else {
							mPlayerRendrer.enabled = true;
						}
					} else {
						mIsCharaFlash = false;
					}
				}

				// リズムプロ
				if(mComplimentFlush) {
					mFlashComplimentCount++;
					if(mFlashComplimentCount < 60) {
						if(mFlashComplimentCount / 5 % 2 == 0) {
							mComplimentObj.enabled = false;
						} else {
							mComplimentObj.enabled = true;
						}
					} else {
						mComplimentFlush = false;
					}
				} else {
					mComplimentObj.enabled = false;
				}
			} else {
				// プレイヤーの死亡時アニメーション
				if(!mPlayerOutEffect && mPlayerOutStart <= Time.timeSinceLevelLoad) {
					// Runs once, 0.5 s after death: the player is tossed up with gravity restored,
					// and the continue dialog is timed one second later.
					mPlayerOutEffect = true;
					mPlayerRigibody.velocity = Vector3.up * 8.0f;
					mPlayerRigibody.gravityScale = 2;

					// 1秒後に継続ダイアログ
					mContinueDialogShow = true;
					mContinueDialogTime = Time.timeSinceLevelLoad + 1.0f;
				}
			}	
		} else {
			mIsJumperRequest = false;
		}
	}

	/// <summary>
	/// Unity calls this with true when the app is paused. The same pause dialog as the Android key
	/// is shown, but only during live play and never twice.
	/// </summary>
	void OnApplicationPause(bool pause) {
		if (pause) {
			if (mGamePause == true) {
				return;
			}
			if (mGameStart && mPlayerAlive) {

				PauseGame ();

				DialogManager dm = GameObject.Find ("PrefabBlueDialog").GetComponent<DialogManager>();
				dm.positiveCallback = "OnClickDialogGameExitOk";
				dm.nagativeCallback = string.Empty;
				dm.nagativeButton = string.Empty;
				dm.eventListhner = this.gameObject;
				dm.message = "一時停止中です。\nOKボタンで再開できます。";
				dm.showDialog();

			}
		}
	}

	/**
	 * @brief ゲーム開始時処理
	 */
	public void GameFarstStep () {
		// BGM再生
		mSound.playBgm ();
		// Lets BordCreater start producing boards; gravity 2 then pulls the player down between
		// taps.
		mBordCreater.mIsActive = true;
		GameObject.Find("tap_to_start").GetComponent<SpriteRenderer>().enabled = false;
		mPlayerRigibody.GetComponent<Rigidbody2D>().gravityScale = 2;
	}

	/**
	 *  @brief キャラクターダメージを受けた時の処理
	 */
	public void CharacterDamage () {

		if (mPlayerAlive) {
			// A running blink means the player is still invincible after the last hit or a resume,
			// so the hit is ignored.
			if(mIsCharaFlash) {
				return;
			}
			mIsCharaFlash = true;
			mFlashCount = 0;
			mFlashMaxCount = 60;
			mSound.playSeDamage ();
		
			// ダメージ時にHP表示処理
			mHp--;
			SetHpView ();

			// On the last heart the body is frozen and boards stop. The blink is cancelled and the
			// renderer forced on so the player is not left hidden mid-blink.
			if (mHp <= 0) {
				mPlayerRigibody.velocity = Vector2.zero;
				mPlayerRigibody.angularVelocity = 0.0f;
				mIsJumperRequest = false;
				mPlayerRigibody.gravityScale = 0.0f;

				// アニメーション開始のディレイ時間を指定
				mPlayerOutStart = Time.timeSinceLevelLoad + 0.5f;

				// ボード生成停止
				mBordCreater.StopBords ();
				mPlayerAlive = false;
				mPlayerOutEffect = false;
				mPlayerRendrer.enabled = true;
				mIsCharaFlash = false;
			}
		}
	}

	public void SetHpView() {
		// HP全表示
		for (int i = 0; i < mMaxHp; i++) {
			// For example, with three hearts and mHp 1, one full and two empty hearts are shown.
			if (i < mHp) {
				mHpObj [i].GetComponent<SpriteRenderer>().sprite =  mHpSprite[1];
			} else {
				mHpObj [i].GetComponent<SpriteRenderer>().sprite =  mHpSprite[0];
			}
		}
	}
		

	/**
	 *  チェックポイント通過
	 */
	public void PointCheckPoint (bool itemFlg) {
		
		if (!mPlayerAlive) {
			return;
		}

		// ジャンプスコアの処理
		mJumpScore += mAddJumpScore;
		mDisplayJumpScore.setNumberValue (this.mJumpScore);

		// ジャンプスコア倍率の調整
		float jumpBoost = 1.0f;
		// mJumpCount holds the taps since the previous checkpoint. Up to 3 gives no boost, 4-5
		// gives 1.2, 6-7 gives 1.5, 8-9 gives 2.0, and 10 or more gives 3.0, each with its own
		// compliment sprite.
		if (mJumpCount > 3) {
			mFlashComplimentCount = 0;
			mComplimentFlush = true;

			if (mJumpCount <= 5) {
				mComplimentObj.sprite = mComplimentText [0];
				jumpBoost = 1.2f;
			} else if(mJumpCount <= 7) {
				mComplimentObj.sprite = mComplimentText [1];
				jumpBoost = 1.5f;
			} else if(mJumpCount <= 9) {
				mComplimentObj.sprite = mComplimentText [2];
				jumpBoost = 2.0f;
			} else {
				mComplimentObj.sprite = mComplimentText [3];
				jumpBoost = 3.0f;
			}
		}

		// ポイントスコアの処理
		mPointScore += (long)(mAddPonit * jumpBoost);
		mDisplayPointScore.setNumberValue (this.mPointScore);

		mSound.playCheckPoint (itemFlg);

		// ジャンプカウントリセット
		mJumpCount = 0;
	}

	/**
	 * クリアーポイント通過
	 */
	public void PointCheckEndPoint () {
		// Counts end points passed; reaching mMaxBordCount, 5 unless set otherwise, adds a
		// JumperButtonEvent and exits the game.
		mPassBordCount++;

		// ボードの数が最大数に達したら終了
		if (mPassBordCount >= mMaxBordCount) {
			JumperButtonEvent jbt = gameObject.AddComponent<JumperButtonEvent>();
			jbt.exitJumpGame();
		}


	}

	/**
	 * プレイヤー状態回復
	 */
	public void PlayerReset() {

		// HP回復
		mHp = mMaxHp;
		SetHpView ();

		// ボード生成再開
		mBordCreater.RestartBords();

		// 無敵状態は復帰
		mIsCharaFlash = true;
		mFlashCount = 0;
		// For 180 frames of blinking, CharacterDamage ignores hits.
		mFlashMaxCount = 180;
		mPlayerRigibody.velocity = Vector2.up * 8.0f;
		mIsJumperRequest = false;
		mSound.playSeJump ();
		// mGameStart is left unchanged; if openContinueDialog cleared it, the next tap runs
		// GameFarstStep again.
		mPlayerAlive = true;
		mPlayerOutEffect = false;
		mJumpCount = 0;
	}

	/**
	 *　ゲーム停止
	 */
	public void PauseGame() {
		// Called by the Android key handler, by OnApplicationPause and by PauseButton; Update then
		// zeroes velocity each frame until ResumeGame.
		mGamePause = true;
		mPlayerRigibody.gravityScale = 0;
		mBordCreater.StopBords();
	}

	/**
	 *　ゲーム再開
	 */
	public void ResumeGame() {
		mGamePause = false;
		mPlayerRigibody.gravityScale = 2;
		mBordCreater.RestartBords();
	}

	private bool openContinueDialog() {

		// Returns false when no continues are stored, and Update then exits the game; the count is
		// only displayed here, not spent.
		ItemInfoPref pref = AppPrefController.loadItemInfoPref();
		if (pref.continueCount <= 0) {
			return false;
		}

		// With mGameStart cleared, neither the Android key nor an app pause opens the pause dialog
		// over the continue dialog.
		mGameStart = false;

		GameObject gd = GameObject.Find("GameContinueDialog");
		GameObject.Find ("GameStartCrystalCount").gameObject.GetComponent<UILabel> ().text = pref.continueCount.ToString ();

		// The dialog starts at local x -1000 and slides to the local origin in 0.3 s.
		gd.transform.localPosition = new Vector3(-1000.0f, 0.0f);

		Hashtable ht = new Hashtable();
		ht.Add("x", 0);
		ht.Add("y", 0);
		ht.Add("islocal", true);
		ht.Add("time", 0.3f);
		iTween.MoveTo(gd, ht);

		return true;
	}

	// --------------
	// message event

	// キューブ取得
	public void getItemCoin(int index) {
		// Indices are appended in pickup order, and repeats are kept.
		mItemHihou.Add(index);
	}

	// ゲーム中断ダイアログの中断処理
	public void OnClickDialogGameExitOk () {

		// 無敵状態は復帰
		mIsCharaFlash = true;
		mFlashCount = 0;
		mFlashMaxCount = 180;
		mPlayerRigibody.velocity = Vector2.up * 8.0f;
		mIsJumperRequest = false;
		mSound.playSeJump ();
		mPlayerAlive = true;
		mPlayerOutEffect = false;
		mJumpCount = 0;
		ResumeGame ();
	}

	// ゲーム中断ダイアログのキャンセル処理
	// なにもしない
	public void OnClickDialogGameExitCancel () {
	}
}
