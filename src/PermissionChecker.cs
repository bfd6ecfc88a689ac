using System.Collections.Generic;

namespace jp.seldevel.unitytools
{
	/// <summary>
	/// The Android plugin's permission helper, called through AndroidJavaClass from the title screen.
	/// </summary>
	public class PermissionChecker
	{
		/// <summary>
		/// Asks the activity, in one request, for each of the permissions it has not granted yet.
		/// </summary>
		public static void requestAndroidPermissions(android.app.Activity activity, string[] permissions)
		{
			List<string> missing = new List<string>();
			foreach (string permission in permissions) {
				if (activity.checkSelfPermission(permission) != android.app.Activity.PERMISSION_GRANTED) {
					missing.Add(permission);
				}
			}
			if (missing.Count > 0) {
				activity.requestPermissions(missing.ToArray(), 1);
			}
		}
	}
}
