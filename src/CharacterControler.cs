/*
 * Forwards character touch messages to a listener and swaps the character's face and body sprites.
 * The sprites load from Resources, inside the folder named by charaIndex.
 */
using UnityEngine;

public class CharacterControler : MonoBehaviour {
	public GameObject eventListnerObject;
	public int charaIndex = 1;

	public void OnCharacterTouchHappy() {
		if (eventListnerObject != null) {
			eventListnerObject.SendMessage("OnCharacterTouchHappy");
		}
	}

	public void OnCharacterTouchBad() {
		if (eventListnerObject != null) {
			eventListnerObject.SendMessage("OnCharacterTouchBad");
		}
	}

	public void updateFeelValue(int val) {
		// This expects a child named "face" that has a SpriteRenderer; "body" below is handled the
		// same way.
		Transform child = transform.FindChild ("face");
		SpriteRenderer spRend = child.GetComponent<SpriteRenderer>();
		// There are three moods: 15 or less gives face_0, 16 to 30 gives face_1, and above 30
		// gives face_2, so 20 picks face_1. The file names keep chara_1 while only the folder
		// changes with charaIndex.
		if (val <= 15) {
			spRend.sprite = Resources.Load<Sprite>("image/character/illust/"+charaIndex+"/chara_1_face_0");

		}
		else if (val > 15 && val <= 30) {
			spRend.sprite = Resources.Load<Sprite>("image/character/illust/"+charaIndex+"/chara_1_face_1");

		}
		else {
			spRend.sprite = Resources.Load<Sprite>("image/character/illust/"+charaIndex+"/chara_1_face_2");
		}
	}

	public void changeEvolution(bool isEvolution) {
		Transform child = transform.FindChild ("body");
		SpriteRenderer spRend = child.GetComponent<SpriteRenderer>();
		// Evolved characters use the cos_2 costume, and all others use cos_1.
		if (isEvolution) {
			spRend.sprite = Resources.Load<Sprite>("image/character/illust/"+charaIndex+"/chara_1_cos_2");

		}
		else {
			spRend.sprite = Resources.Load<Sprite>("image/character/illust/"+charaIndex+"/chara_1_cos_1");
		}
	}
}
