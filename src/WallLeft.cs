/*
 * Destroys the parent of the rigidbody's object for anything entering this trigger.
 */
using UnityEngine;

public class WallLeft : MonoBehaviour {

	void OnTriggerEnter2D (Collider2D cal) {

		// 反対側にあるDestroyオブジェクトを削除
		Destroy(cal.attachedRigidbody.transform.parent.gameObject);
	}

}
