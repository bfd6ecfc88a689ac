/*
 * Plays the music, sound effects and character voices through five AudioSources that it adds to
 * the GameManager object. Effects use two sources and voices use two. The secondary source gives
 * way: a jump sound is skipped while the primary effect source plays, and a plain checkpoint voice
 * waits while the primary voice source plays. loadCharacterVoices fills the voice arrays from
 * Resources by characterIndex.
 */
using UnityEngine;

public class JumperSoundManager : MonoBehaviour {

	public AudioClip mBgm;
	public AudioClip mSeJump;
	public AudioClip mSePoint;
	public AudioClip mSeDamage;

	public int characterIndex = 1;
	// キャラビスボイス
	AudioClip[] getVoice = new AudioClip[3];
	AudioClip[] jumpVoice = new AudioClip[8];
	AudioClip[] damageVoice = new AudioClip[5];
	AudioClip[] waveVoice = new AudioClip[2];

	private GameObject mSoundObj;

	// シングルキャンセルがない
	private AudioSource mSeSource;
	private AudioSource mSePrimarySource;

	private AudioSource mBgmSource;

	private AudioSource mCvSource;
	private AudioSource mCvPrimarySource;

	// Use this for initialization
	void Awake () {
		mSoundObj = GameObject.Find ("GameManager");
		mBgmSource = mSoundObj.AddComponent<AudioSource>();
		mSePrimarySource = mSoundObj.AddComponent<AudioSource>();
		mSeSource = mSoundObj.AddComponent<AudioSource>();

		mCvSource = mSoundObj.AddComponent<AudioSource>();
		mCvPrimarySource = mSoundObj.AddComponent<AudioSource>();

		// The integer Random.Range excludes 11, so seed runs from 1 to 10, and five of the ten
		// values load the other BGM clip.
		int seed = Random.Range (1, 11);
		if (seed % 2 == 0) {
			mBgm = Resources.Load<AudioClip> ("sound/tam-n13");
		}
	}

	/// <summary>
	/// Clips that are not found load as null; the array sizes 3, 8, 5 and 2 match the numbered
	/// files loaded.
	/// </summary>
	public void loadCharacterVoices() {
		
		// アイテム取得
		getVoice[0] = Resources.Load<AudioClip>(string.Format("sound/cv/{0}/stage/itemget_1", characterIndex ));
		getVoice[1] = Resources.Load<AudioClip>(string.Format("sound/cv/{0}/stage/itemget_2", characterIndex ));
		getVoice[2] = Resources.Load<AudioClip>(string.Format("sound/cv/{0}/stage/itemget_3", characterIndex ));


		jumpVoice[0] = Resources.Load<AudioClip>(string.Format("sound/cv/{0}/stage/jump_1", characterIndex ));
		jumpVoice[1] = Resources.Load<AudioClip>(string.Format("sound/cv/{0}/stage/jump_2", characterIndex ));
		jumpVoice[2] = Resources.Load<AudioClip>(string.Format("sound/cv/{0}/stage/jump_3", characterIndex ));
		jumpVoice[3] = Resources.Load<AudioClip>(string.Format("sound/cv/{0}/stage/jump_4", characterIndex ));
		jumpVoice[4] = Resources.Load<AudioClip>(string.Format("sound/cv/{0}/stage/jump_5", characterIndex ));
		jumpVoice[5] = Resources.Load<AudioClip>(string.Format("sound/cv/{0}/stage/jump_6", characterIndex ));
		jumpVoice[6] = Resources.Load<AudioClip>(string.Format("sound/cv/{0}/stage/jump_7", characterIndex ));
		jumpVoice[7] = Resources.Load<AudioClip>(string.Format("sound/cv/{0}/stage/jump_8", characterIndex ));

		damageVoice[0] = Resources.Load<AudioClip>(string.Format("sound/cv/{0}/stage/damage_1", characterIndex ));
		damageVoice[1] = Resources.Load<AudioClip>(string.Format("sound/cv/{0}/stage/damage_2", characterIndex ));
		damageVoice[2] = Resources.Load<AudioClip>(string.Format("sound/cv/{0}/stage/damage_3", characterIndex ));
		damageVoice[3] = Resources.Load<AudioClip>(string.Format("sound/cv/{0}/stage/damage_4", characterIndex ));
		damageVoice[4] = Resources.Load<AudioClip>(string.Format("sound/cv/{0}/stage/damage_5", characterIndex ));

		waveVoice[0] = Resources.Load<AudioClip>(string.Format("sound/cv/{0}/stage/wave_1", characterIndex ));
		waveVoice[1] = Resources.Load<AudioClip>(string.Format("sound/cv/{0}/stage/wave_2", characterIndex ));
	}

	// Se------------

	// ジャンプSE
	public void playSeJump() {
		// Skipped while the primary source plays, so a damage or point sound is not overlaid by a
		// jump sound.
		if (!mSePrimarySource.isPlaying) {
			mSeSource.clip = mSeJump;
			mSeSource.Play ();
		}
	}

	// ダメージSE
	public void playSeDamage() {
		mSePrimarySource.clip = mSeDamage;
		mSePrimarySource.Play ();

		// ボイスをランダムで
		int num = Random.Range(0, 16);

		// voice
		// ステージボイス片方停止
		if (mCvSource.isPlaying) {
			mCvSource.Stop ();
		}

		if (mCvPrimarySource.isPlaying) {
			mCvPrimarySource.Stop ();
		}

		mCvSource.clip = damageVoice [num % 5];
		mCvSource.Play ();
	}

	// ポイント通過SE
	public void playCheckPoint (bool itemFlg) {
		// PlayOneShot leaves the clip unchanged, so point sounds can overlap instead of
		// restarting.
		mSePrimarySource.PlayOneShot (mSePoint);

		// ステージボイス片方停止
		if (mCvSource.isPlaying) {
			mCvSource.Stop ();
		}

		// 0 to 40 modulo 8 or 3 picks a clip; with 41 values, jump voice 0 gets six values and the
		// others five each.
		int num = Random.Range(0, 41);
		if (!itemFlg) {
			// A plain checkpoint voice waits out an item voice still on the primary source instead
			// of interrupting it.
			if (!mCvPrimarySource.isPlaying) {
				mCvSource.clip = jumpVoice[num % 8];
			mCvSource.Play ();
			}
		} else {
			if (mCvPrimarySource.isPlaying) {
				mCvPrimarySource.Stop ();
			}
			mCvPrimarySource.clip = getVoice[num % 3];
			mCvPrimarySource.Play ();
		}


	}

	/// <summary>
	/// ゲームオーバー　手　のジェスチャーボイス
	/// </summary>
	public void playWaveVoice() {

		//ボイスをランダムで
		int num = Random.Range(0, 16);

		// ストップ
		if (mCvSource.isPlaying) {
			mCvSource.Stop ();
		}

		if (mCvPrimarySource.isPlaying) {
			mCvPrimarySource.Stop ();
		}

		mCvPrimarySource.clip = waveVoice[num % 2];
		mCvPrimarySource.Play ();
	}

	// BGMスタート停止BGM再生
	public void playBgm() {
		mBgmSource.loop = true;
		mBgmSource.clip = mBgm;
		// Stopping mSeSource cuts off a jump sound that is still playing when the music starts.
		mSeSource.Stop ();

		mBgmSource.Play();
	}
}
