/*
 * Moves a target object with one-finger drags and steps its scale with two-finger pinches.
 * isActive is set while either gesture acts and cleared when no finger touches. Each Update
 * handles a drag first. It then moves a two-state pinch machine between normal and pinching. In
 * the pinching state it compares the finger distance with last frame's to grow or shrink the scale
 * by a fixed step.
 */
using UnityEngine;

/// <summary>
/// ドラッグ or ピンチ操作をする
/// </summary>
public class CharaTouchZoom : MonoBehaviour
{
    /// <summary>
    /// タッチ状態管理
    /// </summary>
    enum PINCH_STATUS
    {
        NONE = -1,
        UP,     // 通常
        PINCH,  // ピンチ中
    }
 
    private PINCH_STATUS pinchStatus;
    private PINCH_STATUS pinchStatusNext = PINCH_STATUS.NONE;
    private float pinchLength;
    private float speed = 0.01f;
	private UnityEngine.Vector2 touchPosition;

	public GameObject targetObj;
	public bool isActive;

	void Awake(){
		// Drag speed is scaled against a 342 dpi reference: on a 171 dpi screen the factor is 2,
		// so speed becomes 0.02 per pixel of finger movement.
		float dpiScale = 342f/Screen.dpi;
		this.speed *= dpiScale;
	}
 
 	void Update(){

		if (Input.touchCount == 0) {
			this.isActive = false;
		} 

		if (Input.touchCount == 1 && UnityEngine.Input.GetTouch(0).phase == UnityEngine.TouchPhase.Began) {
			touchPosition = UnityEngine.Input.GetTouch(0).deltaPosition;
		}
         // ドラッグの時
         if (Input.touchCount == 1 && UnityEngine.Input.GetTouch(0).phase == UnityEngine.TouchPhase.Moved) {
         	Vector2 touchDeltaPosition = UnityEngine.Input.GetTouch(0).deltaPosition;
			// A move whose delta lies within 10 pixels of the delta stored at touch start ends the
			// whole frame, pinch handling included.
			if(UnityEngine.Vector2.Distance(touchPosition,touchDeltaPosition) < 10f){
				return;
			}
         
            // Only x and y are carried over; assigning a Vector2 sets z to 0.
            Vector3 pos = this.targetObj.transform.position;
            this.targetObj.transform.position = new Vector2(
            	pos.x + touchDeltaPosition.x * this.speed,
            	pos.y + touchDeltaPosition.y * this.speed
            );

			this.isActive = true;
         }
 
        switch (this.pinchStatus)
        {
            // マルチタッチ開始
            case PINCH_STATUS.UP:
                if (UnityEngine.Input.touchCount > 1)
                {
                    this.pinchStatusNext = PINCH_STATUS.PINCH;
                    this.pinchLength = UnityEngine.Vector2.Distance(UnityEngine.Input.GetTouch(0).position, UnityEngine.Input.GetTouch(1).position);
                }
                break;
 
            // マルチタッチ終了
            case PINCH_STATUS.PINCH:
                if (UnityEngine.Input.touchCount < 2)
                {
                    this.pinchStatusNext = PINCH_STATUS.UP;
                }
                break;
        }
 
        // 状態推移
        while (this.pinchStatusNext != PINCH_STATUS.NONE)
        {
            // pinchLength is set on entering PINCH, so the first pinch frame makes no step.
            this.pinchStatus = this.pinchStatusNext;
            this.pinchStatusNext = PINCH_STATUS.NONE;
        }
 
        switch (this.pinchStatus)
        {
            // ピンチ
            case PINCH_STATUS.PINCH:
                {
                    Touch touch1 = UnityEngine.Input.GetTouch(0);
                    Touch touch2 = UnityEngine.Input.GetTouch(1);
 
                    // 長さが変わった分移動
                    float newPinchLength = UnityEngine.Vector2.Distance(touch1.position, touch2.position);
                    float rate = newPinchLength / this.pinchLength;
                    Vector3 scale = this.targetObj.transform.localScale;

                    float zoomRate = newPinchLength/this.pinchLength;
                    // The scale moves by a fixed 0.15 per frame however far the fingers moved, and
                    // ratios from 0.98 to 1.01 leave it alone; for example, fingers going from 200
                    // to 204 pixels apart give 1.02 and grow it.
                    if(zoomRate > 1.01f){
                    	
                    	scale.x += 0.15f;
                    	scale.y += 0.15f;
                    }else if(zoomRate < 0.98f){
                    	scale.x -= 0.15f;
                    	scale.y -= 0.15f;
                    }
                    
                    // Only x is tested and both axes are set together, keeping the scale between
                    // 0.5 and 5; 5.1 is cut back to 5.
                    if(scale.x > 5){
                    	scale.x = 5;
                    	scale.y = 5;
                    }else if(scale.x < 0.5f){
                    	scale.x = 0.5f;
                    	scale.y = 0.5f;
                    }
                    
                    this.targetObj.transform.localScale = scale;
                    this.pinchLength = newPinchLength;
                    
					this.isActive = true;
					return;
                }
        }
    }

}
