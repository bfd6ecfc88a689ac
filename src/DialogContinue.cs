/*
 * Only dialog_continue_yes acts: it moves DialogContinue to y 9.2 and resets the player.
 */
using UnityEngine;

public class DialogContinue : MonoBehaviour {

	void OnMouseDown () {
		if (gameObject.name == "dialog_continue_yes") {
			GameObject.Find("DialogContinue").transform.position = new Vector3(0, 9.2f);
			GameObject.Find("GameManager").GetComponent<JumperGameManager>().PlayerReset();
		} else if (gameObject.name == "dialog_continue_no") {
			Debug.Log ("NO");
		}
	}
}
