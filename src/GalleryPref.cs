/*
 * Holds gallery flags for each slot, one for obtained and one for played, all starting false; the
 * whole object is saved per character as JSON.
 */
using UnityEngine;

public class GalleryPref {
	public bool[] isGetValue = new bool[GalleryParams.GALLERY_MAX_COUNT];
	public bool[] isPlayedValue = new bool[GalleryParams.GALLERY_MAX_COUNT];
	public GalleryPref() {
		for (int i=0; i<isGetValue.Length; ++i) {
			isGetValue [i] = false;
		}
		for (int i=0; i<isPlayedValue.Length; ++i) {
			isPlayedValue [i] = false;
		}
	}
}
