/*
 * Toggles the easy mode flag on CampGameManager when the button is clicked and swaps the button
 * sprite to match. Only the flag in memory changes; nothing is saved here.
 */
using UnityEngine;

public class EasyModeChange : MonoBehaviour {

	public void OnClick(){
		Debug.Log("change easy mode.");
		CampGameManager gameManager = GameObject.Find("GameManager").GetComponent<CampGameManager>();
		UISprite obj = GameObject.Find("EasyModeControl").GetComponent<UISprite>();
		if (gameManager.isEasyMode){
			gameManager.isEasyMode = false;
			obj.spriteName = "easy_off";
		}else{
			gameManager.isEasyMode = true;
			obj.spriteName = "easy_on";
		}
	}

}
