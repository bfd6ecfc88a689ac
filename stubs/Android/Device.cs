// Stand-in for the Android device classes the scripts reach through AndroidJavaClass: the current
// activity (which grants the permissions asked of it), external storage under the data folder, and files.
using System;
using System.Collections.Generic;
using System.IO;

namespace com.unity3d.player
{
	public static class UnityPlayer
	{
		public static android.app.Activity currentActivity = new android.app.Activity();
	}
}

namespace android.app
{
	public class Activity
	{
		public const int PERMISSION_GRANTED = 0;
		public const int PERMISSION_DENIED = -1;
		private readonly HashSet<string> granted = new HashSet<string>();

		public int checkSelfPermission(string permission) { return granted.Contains(permission) ? PERMISSION_GRANTED : PERMISSION_DENIED; }

		// The user answers yes to every request.
		public void requestPermissions(string[] permissions, int requestCode)
		{
			foreach (string p in permissions)
			{
				Console.WriteLine("permission requested: " + p);
				granted.Add(p);
			}
		}
	}
}

namespace android.os
{
	public static class Environment
	{
		// The device's shared folders live under the data folder's "external" folder.
		public static java.io.File getExternalStoragePublicDirectory(string type)
		{
			return new java.io.File(Path.Combine(UnityEngine.Application.persistentDataPath, "external", type));
		}
	}
}

namespace java.io
{
	public class File
	{
		private readonly string path;
		public File(string path) { this.path = path; }
		public string getPath() { return path; }
	}
}
