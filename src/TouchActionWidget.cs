using UnityEngine;

public class TouchActionWidget : MonoBehaviour {

	public long useExp;
	public bool isGokigen;
	
	private float timeStamp;

	// Use this for initialization
	public void Start () {
		//TouchText
		UISprite text = this.transform.FindChild("TouchText").GetComponent<UISprite>();
		if (this.isGokigen) {
			text.spriteName = "gokigen_up";			
		} else {
			text.spriteName = "gokigen_down";			
		}

		//UseExp
		UILabel label = this.transform.FindChild("UseExp").GetComponent<UILabel>();
			// The shown cost is useExp times the touch rate, as spent; for example, 15 shows "EXP -30".
			label.text =  string.Format("EXP -{0}",this.useExp * TouchGameManager.USE_EXP_USE_RATE) ;

		TweenAlpha.Begin(this.gameObject,1.5f,0f,0.0f);
		if (this.isGokigen) {
			TweenPosition.Begin(this.gameObject,1.5f,new Vector3(0,250));
		} else {
			TweenPosition.Begin(this.gameObject,1.5f,new Vector3(0,-250));
		}
		// The object is destroyed 2 seconds after start, half a second after the 1.5 second fade
		// and move finish.
		this.timeStamp = Time.timeSinceLevelLoad + 2.0f;
	}

	public void Update () {
		if (Time.timeSinceLevelLoad > this.timeStamp) {
			Destroy(this.gameObject);
		}
	}



}
