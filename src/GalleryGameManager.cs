/*
 * Draws a full-screen scroll view whose content area is 1800 pixels tall, holding placeholder
 * buttons, two copies of one texture and a label, and lets a finger drag scroll it. Update writes
 * each moving touch's vertical delta into scrollPosition, and OnGUI passes that value back into
 * BeginScrollView on the next GUI pass.
 */
using UnityEngine;

public class GalleryGameManager : MonoBehaviour {
	private Touch touch;
	private Vector2 scrollPosition = Vector2.zero;

	void OnGUI () {
		// Passing GUIStyle.none for both scrollbars hides them, so dragging is handled in Update.
		scrollPosition = GUI.BeginScrollView (new Rect (0, 0, Screen.width, Screen.height), scrollPosition, new Rect (0, 0, Screen.width-50, 1800), GUIStyle.none, GUIStyle.none);
		
		//とりあえずボタンを4か所においてサイズを確認
		GUI.Button (new Rect (0, 0, 100, 20), "Top-left");
		GUI.Button (new Rect (820, 0, 100, 20), "Top-right");
		GUI.Button (new Rect (0, 180, 100, 20), "Bottom-left");
		GUI.Button (new Rect (820, 180, 100, 20), "Bottom-right");
		
		//とりあえずT画像を2か所おいてみる
		GUI.DrawTexture(new Rect(300, 0, 200, 200), Resources.Load("image/dialog_pause") as Texture);
		GUI.DrawTexture(new Rect(100, 800, 200, 200), Resources.Load("image/dialog_pause") as Texture);
		
		//とりあえずテキストラベルも
		GUI.Label(new Rect(50, 300, 100, 20), "AAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA");

		GUI.EndScrollView ();
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.touchCount > 0) {
			touch = Input.touches [0];
			// Only the first touch counts, and only while it is moving; its y delta is added as
			// is.
			if (touch.phase == TouchPhase.Moved) {
			// scroll vertically
			scrollPosition.y += touch.deltaPosition.y;
			}
		}
	}
}
