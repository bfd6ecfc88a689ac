/*
 * Shows a number on a row of digit sprites and can count toward a new value over several frames.
 * setNumberValue records the target in mValue along with a per-frame step. Update moves the
 * displayed mBuffValue by that step until it reaches the target. setNumDisplay maps each digit
 * onto a column renderer. Awake must run first to load the sprites and find the number_col
 * children.
 */
using UnityEngine;
using System.Collections;

public class GuiNumber : MonoBehaviour {
	public decimal mValue;
	private Sprite[] mSprites;
	private decimal mAppendVal = 0;
	private decimal mTargetVal = 0;
	private decimal mBuffValue = 0;
	public int mMaxColNum = 3;
	public string mSpriteType = "number_type_orange";
	public bool mZeroFillFlg = true;
	public bool mAnimation = true;
	private ArrayList mNumSprites = new ArrayList();

	// Use this for initialization
	void Awake() {
		mSprites = Resources.LoadAll<Sprite>("image/" + mSpriteType);

		for(int ii=0; ii<mMaxColNum; ii++) {
			string objName = string.Format("number_col_{0}",ii + 1);
			SpriteRenderer renderer =  transform.FindChild(objName).gameObject.GetComponent<SpriteRenderer>();
			mNumSprites.Add(renderer);
		}
	}

	void Update() {
		if(mAppendVal == 0) {
			return;
		}
		
		// Without animation, any pending change is shown in a single frame.
		if(mAnimation == false) {
			setForceNumDisplay(mValue);
			return;
		}
		
		if(mAppendVal > 0) {
			if(mBuffValue + mAppendVal >= mTargetVal) {
				mBuffValue = mTargetVal;
				mAppendVal = 0;
			}
			else{
				mBuffValue += mAppendVal;
			}
		}
		else{
			if(mBuffValue + mAppendVal <= mTargetVal) {
				mBuffValue = mTargetVal;
				mAppendVal = 0;
			}
			else{
				mBuffValue += mAppendVal;
			}
		}
	
		setNumDisplay(mBuffValue);
	}
	
	public void setNumberValue(decimal value) {
		if(mAppendVal != 0) // 処理中は強制的に描画
			setForceNumDisplay(mValue);

		decimal dif = value - mValue ;
		// The step is a thirtieth of the change, truncated, but never zero. Going from 0 to 100
		// gives 3 per frame: the display reaches 99 after 33 frames and snaps to 100 on the 34th.
		mAppendVal = (int)(dif / 30) ;
		if(mAppendVal == 0) {
			if(dif > 0)mAppendVal = 1;
			else if(dif < 0)mAppendVal = -1;
		}
		mTargetVal = value;
		mValue = value;
	}
	
	public void setForceNumDisplay(decimal val) {
		mValue = val ;
		mBuffValue = val ;
		setNumDisplay(val);
		mAppendVal = 0;
	}
	
	private void setNumDisplay(decimal val) {
		string sVal = val.ToString();
		if(mZeroFillFlg) {
			// With zero fill, 7 on three columns reads "007"; without it the columns past the
			// text are left blank.
			sVal = sVal.PadLeft(mMaxColNum, '0');
		}
	
		string[] numStr = new string[sVal.Length];	
		int jj = 0;
		// Digits are stored in reverse order, so column 1 holds the ones digit. When there are
		// more digits than columns, the highest digits are not drawn.
		for(int ii=sVal.Length-1; ii>=0; ii--) {
			numStr[jj] = sVal.Substring(ii, 1);
			jj++;
		}

		for(int ii=0; ii<mMaxColNum; ii++) {
			SpriteRenderer renderer = (SpriteRenderer)mNumSprites[ii];
			// A digit's value is used as its index into mSprites, so loaded sprite n must show
			// digit n.
			renderer.sprite = ii < numStr.Length ? mSprites[int.Parse(numStr[ii])] : null;
		}
	}
}
