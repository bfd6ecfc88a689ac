/*
 * Turns the 3D and 2D box colliders of all objects tagged "Button" on or off; DialogManager uses
 * it to block clicks while a dialog shows.
 */
using UnityEngine;

public class ButtonTool : Object {

	public void ButtonTagControl(bool flg){
		
		GameObject[] ChangeAry = GameObject.FindGameObjectsWithTag ("Button");
		
		foreach(GameObject target in ChangeAry){
			
			if(target.GetComponent<Collider>() != null){
				target.GetComponent<BoxCollider>().enabled = flg;
			}

			if(target.GetComponent<Collider2D>() != null){
				target.GetComponent<BoxCollider2D>().enabled = flg;
			}
		}
	}
}
