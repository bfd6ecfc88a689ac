using UnityEngine;
using static Host.Build;

namespace Host
{
	// Scene "game_result".
	public static partial class Scenes
	{
		private static void DefineResultPrefabs()
		{
		}

		private static void GameResult()
		{
		}
	}
}
