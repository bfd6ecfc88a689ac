/*
 * Awake adds two AudioSources to GameManager. One plays the bgm clip once; the other plays okSe,
 * stopping it first if it is already playing.
 */
using UnityEngine;

public class ResultSoundManager : MonoBehaviour {
	
	public AudioClip bgm;
	public AudioClip okSe;
	private GameObject game;
	private AudioSource bgmAudio;
	public AudioSource seAudio;
	
	public void Awake() {
		game = GameObject.Find("GameManager");
		bgmAudio = game.AddComponent<AudioSource>();
		seAudio = game.AddComponent<AudioSource> ();
	}

	public void playBGM() {
		bgmAudio.loop = false;
		bgmAudio.clip = bgm;
		bgmAudio.Play();
	}
	
	public void playOkSe() {
		if (seAudio.isPlaying) {
			seAudio.Stop();
		}
		seAudio.loop = false;
		seAudio.clip = okSe;
		seAudio.Play();
	}
}
