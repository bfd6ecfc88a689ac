/*
 * The back button calls OnBackMainCamp on the GameManager's TouchGameManager; the header touch
 * only logs.
 */
using UnityEngine;

public class TouchEventListner : MonoBehaviour {

	public void OnTouchBackButton(){
		Debug.Log ("OnTouchBackButton");
		GameObject.Find ("GameManager").GetComponent<TouchGameManager> ().OnBackMainCamp ();
	}

	public void OnTouchHeader(){
		Debug.Log ("OnTouchHeader");
	}
}
