/*
 * Forwards a click to listner by SendMessage, naming the method in onclickCallback.
 */
using UnityEngine;

public class OnClickButton : MonoBehaviour {
	public GameObject listner ;
	public string onclickCallback = string.Empty ;
		
	void OnClick() {
		listner.SendMessage(onclickCallback);
	}
}
