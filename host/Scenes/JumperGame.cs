using UnityEngine;
using static Host.Build;

namespace Host
{
	// Scene "jumper_game".
	public static partial class Scenes
	{
		private static void DefineJumperPrefabs()
		{
		}

		private static void JumperGame()
		{
		}
	}
}
