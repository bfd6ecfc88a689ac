/*
 * Plays scene audio through three AudioSources, one each for background music, voice and effects,
 * so restarting a voice does not cut the music or effect. TouchGameManager assigns the voice clip
 * before calling playVoice. The one-shot methods stop whatever their source is playing first, so
 * the newest sound wins on that source.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TouchSoundManager : MonoBehaviour
{
	public AudioClip bgm;
	public AudioClip voice;
	public AudioClip touchSe;
	public AudioClip OkSe;
	public AudioClip CancelSe;
	public GameObject game;
	public AudioSource seAudio;
	public AudioSource bgmAudio;
	public AudioSource voiceAudio;

	public void Awake()
	{
		game = GameObject.Find("GameManager");
		// The sources are added to the object named GameManager, which may not be the object
		// holding this component.
		seAudio = game.AddComponent<AudioSource>();
		bgmAudio = game.AddComponent<AudioSource>();
		voiceAudio = game.AddComponent<AudioSource>();
	}

	//////////
	// public method
	public void playBgm()
	{
		bgmAudio.loop = true;
		bgmAudio.clip = bgm;
		bgmAudio.Play();
	}

	public void playVoice()
	{
		if (voiceAudio.isPlaying)
		{
			voiceAudio.Stop();
		}
		voiceAudio.loop = false;
		voiceAudio.clip = voice;
		voiceAudio.Play ();
	}

	public void playTouceSe()
	{
		if (seAudio.isPlaying)
		{
			seAudio.Stop();
		}
		seAudio.loop = false;
		seAudio.clip = touchSe;
		seAudio.Play();
		
	}

	public void playOkSe()
	{
		if (seAudio.isPlaying)
		{
			seAudio.Stop();
		}
		seAudio.loop = false;
		seAudio.clip = OkSe;
		seAudio.Play ();
	}

	public void playCancelSe()
	{
		if (seAudio.isPlaying)
		{
			seAudio.Stop();
		}
		seAudio.loop = false;
		seAudio.clip = CancelSe;
		seAudio.Play ();
	}
}
