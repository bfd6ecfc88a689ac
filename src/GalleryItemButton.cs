/*
 * Handles a click on a gallery voice entry. Once the voice has been played the click plays its
 * file; otherwise it shows a hint whose text depends on whether the voice was obtained.
 * ViewGalleryUI fills the three fields.
 */
using UnityEngine;

public class GalleryItemButton : MonoBehaviour {
	public string voiceFilePath;
	public bool isGet;
	public bool isPlayed;


	public void OnButtonClick () {
		// isPlayed is checked first, so a played voice plays whatever isGet holds.
		if (this.isPlayed) {
			CampSoundManager soundManager = GameObject.Find ("GameManager").GetComponent<CampSoundManager> ();
			soundManager.playVoice (this.voiceFilePath);
		} else {
			if (this.isGet) {
				DialogManager dManager = GameObject.Find ("BlueDialogPrefab").GetComponent<DialogManager> ();
				dManager.nagativeButton = string.Empty;
				dManager.message = "会話モードでこのボイスを聴いてみよう！１回でも再生させればいつでも再生できるよ！";
				dManager.positiveCallback = string.Empty;
				dManager.nagativeCallback = string.Empty;
				dManager.eventListhner = gameObject;
				dManager.showDialog (false);
			} else {
				DialogManager dManager = GameObject.Find ("BlueDialogPrefab").GetComponent<DialogManager> ();
				dManager.nagativeButton = string.Empty;
				dManager.message = "ガチャをまわしてボイスをゲットしよう！";
				dManager.positiveCallback = string.Empty;
				dManager.nagativeCallback = string.Empty;
				dManager.eventListhner = gameObject;
				dManager.showDialog (false);
			}
		}
	}
}
