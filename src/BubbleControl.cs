/*
 * Destroys the game object that holds the rigidbody of anything entering this trigger.
 */
using UnityEngine;

public class BubbleControl : MonoBehaviour {

	// 削除する関数
	void OnTriggerEnter2D (Collider2D cal) {
		
		// 反対側にあるDestroyオブジェクトを削除
		Destroy(cal.attachedRigidbody.transform.gameObject);
	}
}
