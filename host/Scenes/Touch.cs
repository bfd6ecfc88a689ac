using UnityEngine;
using static Host.Build;

namespace Host
{
	// Scene "touch".
	public static partial class Scenes
	{
		private static void DefineTouchPrefabs()
		{
		}

		private static void Touch()
		{
		}
	}
}
