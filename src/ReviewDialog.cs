/*
 * Shows and hides the review prompt and records the answer in otherPref.isMarketReviewed. Both
 * answer buttons save the flag and then call hideReviewDialog, which re-enables the buttons that
 * showReviewConfirm disabled.
 */
using UnityEngine;
using System.Collections;

public class ReviewDialog : MonoBehaviour {

	private CampSoundManager soundManager;

	public void showReviewConfirm()
	{
		GameObject dialog = GameObject.Find("ReviewConfirmDialog");

		ButtonTool buttonTool = new ButtonTool ();
		buttonTool.ButtonTagControl (false);

		// Starts at local x -1000 and tweens to x 0, y 0 over 0.3 seconds.
		Vector3 position = new Vector3(-1000.0f, 0.0f);
		dialog.transform.localPosition = position;

		Hashtable param = new Hashtable();
		param.Add("x", 0);
		param.Add("y", 0);
		param.Add("time", 0.3f);
		iTween.MoveTo(dialog, param);
	}

	public void hideReviewDialog() {
		GameObject dialog = GameObject.Find("ReviewConfirmDialog");

		ButtonTool buttonTool = new ButtonTool ();
		buttonTool.ButtonTagControl (true);

		Vector3 position = new Vector3(-1000.0f, 0.0f);
		dialog.transform.localPosition = position;

		Hashtable param = new Hashtable();
		// islocal keeps this tween in local space, the same space as the -1000 just assigned.
		param.Add("islocal", true);
		param.Add("x", -1000);
		param.Add("y", 0);
		param.Add("time", 0.3f);
		iTween.MoveTo(dialog, param);

	}

	public void OnReviewOk() {
		soundManager = GameObject.Find ("GameManager").GetComponent<CampSoundManager> ();
		soundManager.playOkSe ();

		CampGameManager manager = GameObject.Find("GameManager").GetComponent<CampGameManager>();
		manager.otherPref.isMarketReviewed = true;
		AppPrefController.saveUserOtherInfoPref (manager.otherPref);

		// Opens the app's store listing only after the flag is saved.
		Application.OpenURL ("https://play.google.com/store/apps/details?id=jp.seldevel.touch_action");
		hideReviewDialog ();
	}

	public void OnReviewCancel() {
		soundManager = GameObject.Find ("GameManager").GetComponent<CampSoundManager> ();
		soundManager.playNgSe ();

		CampGameManager manager = GameObject.Find("GameManager").GetComponent<CampGameManager>();
		// Cancel stores the no-thanks toggle's value, so a checked box sets the same flag OK sets,
		// and an unchecked box clears it.
		manager.otherPref.isMarketReviewed = GameObject.Find ("ToggleReviewNoThanks").GetComponent<UIToggle> ().value;
		AppPrefController.saveUserOtherInfoPref (manager.otherPref);

		hideReviewDialog ();

	}


}
