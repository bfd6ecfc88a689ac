/*
 * Runs one gacha animation: Start hides the widget, picks a ball sprite and adds an AudioSource to
 * GameManager, onFinisFadeIn plays the sound, and onFinishAllAnimation messages the listener and
 * destroys the sound and itself.
 */
using UnityEngine;

public class GachaEvent : MonoBehaviour {
	public string animEndCallback = "OnFinishAllGachaAnimation";
	public AudioClip sePowan;
	public GameObject lastEventLisener;

	private UIWidget layout;
	private AudioSource seAudio; //サウンド用のコンポーネント

	private GameObject game;

	// Use this for initialization
	private void Start () {
		game = GameObject.Find ("GameManager");
		seAudio = this.game.AddComponent<AudioSource>(); //オーディオソースコンポーネントをゲームオブジェクトに追加しておく
		layout = this.gameObject.GetComponent<UIWidget> ();
		layout.alpha = 0;

		//ガチャボールの画像を変更する
		int code = Random.Range(1, 24) % 3;
		code++;
		Transform gacha = this.transform.FindChild("GachaBoal");
		UISprite sprite = gacha.gameObject.GetComponent<UISprite>();
		sprite.spriteName = "gacha_boal_" + code.ToString();

	}

	public void onFinisFadeIn() {
		seAudio.clip = this.sePowan;
		seAudio.Play ();
	}

	public void onFinishAllAnimation() {
		if (this.lastEventLisener != null) {
			this.lastEventLisener.SendMessage (this.animEndCallback);
		}

		// The AudioSource sits on GameManager, so destroying this object alone would leave it
		// behind.
		Destroy (seAudio); //サウンドを破棄しておく
		Destroy (this.gameObject);
	}
}
