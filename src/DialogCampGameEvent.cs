/*
 * Handles clicks on the exit dialog buttons by object name: yes quits the app, and no moves the
 * dialog aside to x 9.5.
 */
using UnityEngine;

public class DialogCampGameEvent : MonoBehaviour {

	void OnMouseDown(){
		if(name == "dialog_exit_yes"){
			Application.Quit();
		}else if(name == "dialog_exit_no"){
			Vector3 pos = new Vector3(9.5f, 0.0f);
			GameObject.Find("DialogExit").transform.position = pos;
		}
	}
}
