using System;
using System.IO;
using UnityEngine;

namespace jp.seldevel.unitytools
{
	/// <summary>
	/// The Android plugin's wallpaper helper, called through AndroidJavaClass from the home screen.
	/// </summary>
	public class WallPaperCopyTool
	{
		/// <summary>
		/// Copies the app's asset at assetPath (under StreamingAssets) to destPath, replacing it;
		/// answers whether the copy was made.
		/// </summary>
		public static bool copyWallPaper(android.app.Activity activity, string assetPath, string destPath)
		{
			try {
				File.Copy(Path.Combine(Application.streamingAssetsPath, assetPath), destPath, true);
				return true;
			}
			catch (Exception e) {
				Debug.Log(e.Message);
				return false;
			}
		}
	}
}
