using UnityEngine;
using static Host.Build;

namespace Host
{
	// Scene "android_shop".
	public static partial class Scenes
	{
		private static void DefineShopPrefabs()
		{
		}

		private static void AndroidShop()
		{
		}
	}
}
