/*
 * Builds the result scene and the PrefabResultHihou row prefab. The GameManager object carries the
 * result manager, its sound clips and the button events. GetHihouList is handed the row prefab and
 * gets a grid child with five columns of 120-unit cells.
 */
using UnityEngine;
using static Host.Build;

namespace Host
{
	// Scene "game_result".
	public static partial class Scenes
	{
		private static void DefineResultPrefabs()
		{
			Resources.DefinePrefab("prefab/PrefabResultHihou", () => {
				// The row is built without a parent: a framed sprite whose ItemRank and HihouImage
				// children start with no sprite name.
				GameObject row = Sprite("PrefabResultHihou", null, "hihou_frame").gameObject;
				Sprite("ItemRank", row);
				Sprite("HihouImage", row);
				return row;
			});
		}

		private static void GameResult()
		{
			GameObject root = UiRoot();
			GameObject game = Obj("GameManager");
			ResultGameManager manager = game.AddComponent<ResultGameManager>();
			ResultSoundManager sound = game.AddComponent<ResultSoundManager>();
			sound.bgm = Clip("sound/result_bgm");
			sound.okSe = Clip("sound/se_ok");
			GameResultEvent events = game.AddComponent<GameResultEvent>();

			Sprite("ExpFeverTextImage", root, "exp_fever");
			Label("ExpFeverText", root, "EXP x2");
			Label("ScoreExp", root);
			Label("ScoreCoin", root);

			GameObject list = Obj("HihouList", root);
			GetHihouList hihou = list.AddComponent<GetHihouList>();
			hihou.itenmPrefab = Resources.Load<GameObject>("prefab/PrefabResultHihou");
			UIGrid grid = Obj("GridHihou", list).AddComponent<UIGrid>();
			grid.cellWidth = grid.cellHeight = 120f;
			grid.maxPerLine = 5;
			Label("HentekoinNone", list, "none");

			Button("HomeButton", root, events, "OnGobackHome");
			Button("VideoButton", root, events, "OnCMViewButton");
			Button("ShareButton", root, events, "OnTwitterButton");
			Button("RankingButton", root, events, "OnOpenRanking");

			// The black curtain that ResultGameManager starts at 0.5 s: it clears, then unlocks the buttons.
			TweenAlpha curtain = Curtain("BlackCartain", root, manager, "OnFadeInAnimeFinish");
			// This chained assignment makes the sprite start opaque and the tween start at 1.
			// Together with to = 0 it reverses Curtain's 0-to-1 fade, keeping the 1 s duration and
			// the disabled start.
			curtain.GetComponent<UISprite>().alpha = curtain.from = 1f;
			curtain.to = 0f;
		}
	}
}
