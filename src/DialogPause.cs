/*
 * Slides the pause dialog in with iTween and keeps its Button-tagged colliders off until the
 * tween's completion callback enables them. Awake saves the start position that Dismis restores,
 * and mIsShow blocks a second Show while the dialog is open.
 */
using UnityEngine;
using System.Collections;

public class DialogPause : MonoBehaviour {
	
	Vector3 mPos;
	bool mIsShow = false;

	public void Awake()
	{	
		mPos = gameObject.transform.position;
	}

	public void Show()
	{
		// Returns early so a repeated call does not restart the tween.
		if(mIsShow==true) return;
		
		mIsShow = true;
		
		SetEnableButtons(false);

		Hashtable param = new Hashtable();
		param.Add("x",0);
		param.Add("y",1.8f);
		param.Add("time",0.5f);
		param.Add("delay", 0.5f);
		
		// After a 0.5 s delay and a 0.5 s move, iTween calls ShowTweenEnd on this object with
		// "Complete".
		param.Add("oncompleteparams", "Complete");
		param.Add("oncomplete", "ShowTweenEnd");
		param.Add("oncompletetarget", gameObject);
		
		iTween.MoveTo (gameObject, param);	
		
	}


	public void Dismis()
	{
		// Snaps the dialog back to the position its own Awake saved and clears its own flag.
		DialogPause dialog = GameObject.Find("DialogPause").GetComponent<DialogPause>();
		dialog.transform.position = dialog.mPos;
		dialog.mIsShow = false; 
	}
	
	void OnMouseDown ()
	{
		// Only dialog_pause_no does anything: it hides the dialog and resumes the game.
		if(gameObject.name == "dialog_continue_yes")
		{
		}else if(gameObject.name == "dialog_pause_no")
		{
			Dismis();
			
			GameObject.Find("GameManager").GetComponent<JumperGameManager>().ResumeGame();
		}
	}
	
	public void SetEnableButtons(bool flg)
	{
		int len = gameObject.transform.childCount;
		for(int i = 0; i < len; i++)
		{
			// Children without the Button tag keep their colliders as they are.
			if(gameObject.transform.GetChild(i).tag=="Button")
				gameObject.transform.GetChild(i).GetComponent<Collider2D>().enabled = flg;
		}
	}

	private void ShowTweenEnd(string message) {
		SetEnableButtons(true);
	}
}
