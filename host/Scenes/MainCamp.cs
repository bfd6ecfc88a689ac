using UnityEngine;
using static Host.Build;

namespace Host
{
	// Scene "main_camp".
	public static partial class Scenes
	{
		private static void DefineMainCampPrefabs()
		{
		}

		private static void MainCamp()
		{
		}
	}
}
