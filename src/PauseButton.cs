/*
 * On click, pauses the game through JumperGameManager and shows the pause dialog.
 */
using UnityEngine;

public class PauseButton : MonoBehaviour {

	void OnMouseDown () {
		GameObject.Find ("GameManager").GetComponent<JumperGameManager> ().PauseGame ();
		GameObject.Find ("DialogPause").GetComponent<DialogPause> ().Show ();
	}
}
