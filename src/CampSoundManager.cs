/*
 * Plays the game's audio. Awake adds three AudioSources to the GameManager object, one each for
 * background music, sound effects and voice. Each effect or voice call stops what its source is
 * playing before starting its clip, so only one effect and one voice sound at a time, while the
 * looping music keeps its own source. The clips are set in fields, and playVoice loads its clip
 * from Resources by path.
 */
using UnityEngine;

public class CampSoundManager : MonoBehaviour {
	//サウンド.
	public	AudioClip	bgm;
	public	AudioClip	seOk;
	public	AudioClip	seNg;
	public	AudioClip	seCancel;
	public	AudioClip	seEvolution;
	public	AudioClip	seRecovery;

	public	GameObject	game;
	public	AudioSource	seAudio;
	public	AudioSource	bgmAudio;
	public	AudioSource	voiceAudio;

    public void Awake() {
		//オーディオソースを作成.
		game = GameObject.Find("GameManager");
		seAudio = game.AddComponent<AudioSource>();
		bgmAudio = game.AddComponent<AudioSource>();
		voiceAudio = game.AddComponent<AudioSource>();
	}

	public void playBgm(){
		// The music loops until stopBgm.
		bgmAudio.loop = true;
		bgmAudio.clip =  bgm ;
		bgmAudio.Play();
	}

	public void stopBgm(){
		bgmAudio.Stop();
	}

	public void playOkSe(){
		if (seAudio.isPlaying){
			seAudio.Stop();
		}
		seAudio.clip = seOk;
		seAudio.Play();
	}

	public void playNgSe(){
		if (seAudio.isPlaying){
			seAudio.Stop();
		}
		seAudio.clip = seNg;
		seAudio.Play();
	}

	public void playEvolution(){
		if (seAudio.isPlaying){
			seAudio.Stop();
		}
		seAudio.clip = seEvolution;
		seAudio.Play();
	}

	public void playRecoverySe(){
		if (seAudio.isPlaying){
			seAudio.Stop();
		}
		seAudio.clip = seRecovery;
		seAudio.Play();
	}
	
	/**
	 * @param path 再生するファイルのパス
	 */
	public void playVoice(string path ) {
		if (voiceAudio.isPlaying){
			voiceAudio.Stop();
		}
		voiceAudio.clip = Resources.Load<AudioClip>(path);
		voiceAudio.Play();
	}
}
