/*
 * Only logs a message when a click that began on this object's collider is released.
 */
using UnityEngine;

public class HeaderFakeListner : MonoBehaviour {

	public void OnMouseUp () {
		Debug.Log ("Header Fake Catch!");
	}

}
