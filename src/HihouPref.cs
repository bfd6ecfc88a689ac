/*
 * Holds one false-initialized flag per treasure and the comma-separated index list that
 * GetHihouList parses.
 */
using UnityEngine;

public class HihouPref {
	public bool[] itemFlg = new bool[HihouParams.HIHOU_MAX];
	public string getValue =  string.Empty;

	public HihouPref() {
		for (int ii = 0; ii < itemFlg.Length; ii++) {
			itemFlg[ii] = false;
		}
	}
} // end class
