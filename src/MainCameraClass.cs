/*
 * Runs once in Awake. It compares the screen aspect with a fixed design resolution, stores the
 * ratio in resolutionScale and enlarges the orthographic size to match, then removes this
 * component.
 */
using UnityEngine;

public class MainCameraClass : MonoBehaviour {
	public static float resolutionScale = -1.0f;

	public bool portrait;
	public int fixWidth = 1136;
	public int fixHeight = 640;

	void Awake () {
		int tWidth = portrait ? fixHeight : fixWidth;
		int tHeight = portrait ? fixWidth : fixHeight;
		Rect pos = calc_aspect (tWidth, tHeight, out resolutionScale);
		GetComponent<Camera>().rect = new Rect (0, 0, 1, 1);
		// This adds (1 - scale) as a fraction of the current size. A 16:9 design on a 4:3 screen
		// gives a scale of 0.75, so a camera of size 5 becomes 6.25.
		GetComponent<Camera>().orthographicSize += (GetComponent<Camera>().orthographicSize/100) * ((1 - resolutionScale) * 100);

		Destroy (this);
	}

	private Rect calc_aspect (float width, float height, out float res_scale) {
		float visualAspect = width / height;
		float zahyouAspect = (float)(Screen.width) / (float)(Screen.height);
		float scale = zahyouAspect / visualAspect;

		res_scale = scale;
		// Screens narrower than 0.6 width to height, such as tall portrait screens, get 0.02 less
		// scale, which widens the view a little more.
		if (zahyouAspect < 0.6f) {
			res_scale = res_scale - 0.02f;
		}
		Rect rect = new Rect (0, 0, 1, 1);

		if (scale < 1.0) {
			rect.x = 0.0f;
			rect.width = 1.0f;
			rect.y = (1.0f - scale) / 2.0f;
			rect.height = scale;
		}
		else {
			scale = 1.0f / scale;
			rect.x = (1.0f - scale) / 2.0f;
			rect.width = scale;
			rect.y = 0.0f;
			rect.height = 1.0f;
		}

		return rect;
	}

}
