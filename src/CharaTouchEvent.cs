/*
 * Sends the configured message name to the listener when a mouse press on this collider is
 * released.
 */
using UnityEngine;

public class CharaTouchEvent : MonoBehaviour {
	public GameObject eventListner;
	public string touchEventName = "OnCharacterTouchHappy";

	public void OnMouseUp() {
		if (eventListner != null) {
			eventListner.SendMessage (touchEventName);
		}
	}

}
