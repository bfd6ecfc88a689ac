/*
 * Drives a reusable NGUI dialog. showDialog fills in the labels, wires both buttons back to this
 * object's click handlers, disables all tagged buttons and slides the panel to the local origin
 * with iTween. A click plays a sound if an AudioSource is set, then closes the dialog. Closing
 * slides it to x = -1000 and re-enables the buttons. The handler then sends the configured
 * callback name to eventListhner. Start must run before initWindow because it caches noButton.
 */
using UnityEngine;
using System.Collections;

public class DialogManager : MonoBehaviour {
	public GameObject eventListhner;
	public string message = string.Empty;
	public string positiveButton = "O K";
	public string positiveCallback = "OnDialogPositiveClick";
	public string nagativeButton = "Cancel";
	public string nagativeCallback = string.Empty;
	GameObject noButton;

	public AudioSource audioSource;
	public AudioClip clipOk;
	public AudioClip clipCancel;

	public bool isShow = false;

	bool isAdFlg = true;

	public void Start() {
		noButton = GameObject.Find ("BlueDialogNagativeBtn");


	}
	public void initWindow() {
		// 確定ボタン！
		UILabel tmpLabel = gameObject.transform.Find ("ContentBody/BlueDialogPositiveBtn/BlueDialogPositiveText").gameObject.GetComponent<UILabel> ();
		tmpLabel.text = positiveButton;
		OnClickButton tmpButton = gameObject.transform.Find ("ContentBody/BlueDialogPositiveBtn").gameObject.GetComponent<OnClickButton> ();
		tmpButton.onclickCallback = "OnPositiveClickManager";
		tmpButton.listner = gameObject;
		// With a cancel button shown, the OK button moves left to x = -176 to sit beside it; when
		// it is alone it is centered at x = 0.
		if (nagativeButton != string.Empty) {
			tmpButton.transform.localPosition = new Vector3(-176f,-167);
		}
		else {
			tmpButton.transform.localPosition = new Vector3(0f,-167);
		}
		// The button is reactivated on every show, so an earlier dialog that had no cancel button
		// does not leave it hidden.
		noButton.SetActive (true);
		// キャンセルボタン
		tmpLabel = gameObject.transform.Find ("ContentBody/BlueDialogNagativeBtn/BlueDialogNagativeText").gameObject.GetComponent<UILabel> ();
		tmpLabel.text = nagativeButton;
		tmpButton = gameObject.transform.Find ("ContentBody/BlueDialogNagativeBtn").gameObject.GetComponent<OnClickButton> ();
		tmpButton.onclickCallback = "OnNagativeClickManager";
		tmpButton.listner = gameObject;
		// An empty nagativeButton label hides the cancel button completely.
		if (nagativeButton == string.Empty) {
			noButton.SetActive (false);
		}

		// メッセージ
		tmpLabel = gameObject.transform.Find ("ContentBody/BlueDialogText").gameObject.GetComponent<UILabel> ();
		tmpLabel.text = message;
	}
	public void OnPositiveClickManager() {
		if (audioSource != null) {
			playSE (clipOk);
		}
		// The dialog closes before the callback is sent, so the buttons are already re-enabled
		// when the listener handles the click.
		closeDialog();
		if (positiveCallback != string.Empty) {
			eventListhner.SendMessage(positiveCallback);
		}
	}
	
	public void OnNagativeClickManager() {
		if (audioSource != null) {
			playSE(clipCancel);
		}
		closeDialog();
		// An empty nagativeCallback means Cancel only closes the dialog and notifies no one.
		if (nagativeCallback != string.Empty) {
			eventListhner.SendMessage(nagativeCallback);
		}
	}

	public void showDialog() {
		showDialog (true);
	}
	public void showDialog(bool adFlg) {
		isAdFlg = adFlg;
		initWindow ();
		isShow = true;
		ButtonTool tb = new ButtonTool ();
		// Every collider tagged "Button" is disabled, which blocks clicks behind the dialog;
		// closeDialog turns them back on.
		tb.ButtonTagControl (false);
		Hashtable args = new Hashtable();
		args.Add ("islocal", true);
		args.Add ("x", 0);
		args.Add ("y", 0);
		args.Add ("time", 0.3f);
		iTween.MoveTo (gameObject,args);
	}
	
	public void closeDialog() {
		Hashtable args = new Hashtable();
		args.Add ("islocal", true);
		args.Add ("x", -1000);
		args.Add ("y", 0);
		args.Add ("time", 0.3f);
		iTween.MoveTo (gameObject,args);
		ButtonTool tb = new ButtonTool ();
		tb.ButtonTagControl (true);
		isShow = false;

		if (isAdFlg) {
		}
	}

	void playSE(AudioClip clip) {
		// The clip is stopped before it is swapped, so the new sound starts from the beginning.
		if(audioSource.isPlaying) audioSource.Stop();
		audioSource.clip = clip;
		audioSource.Play();
	}
}
