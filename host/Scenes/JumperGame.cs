/*
 * Builds the jumping game scene and its two prefabs. The GameManager object gathers the game
 * manager, the sound, the wall creator and the button events, each given its prefab or clips. The
 * player, the WallLeft collider, the score counters, the titles and the pause and continue dialogs
 * are placed in world units. The fade sprite, the blue dialog and the continue dialog sit under
 * the NGUI root.
 */
using UnityEngine;
using static Host.Build;

namespace Host
{
	// Scene "jumper_game".
	public static partial class Scenes
	{
		private static void DefineJumperPrefabs()
		{
			// PrefabHp is a bare SpriteRenderer object with no sprite set.
			Resources.DefinePrefab("prefab/PrefabHp", () => Renderer("PrefabHp", null).gameObject);
			Resources.DefinePrefab("prefab/PrefabBord", BordPrefab);
		}

		// A wall: each piece moves on its own body under the root, so WallLeft destroys the whole wall.
		private static GameObject BordPrefab()
		{
			// The root is tagged BordMaster and has no body of its own. The top and bottom pieces
			// sit at y 3 and y -6, the checkpoint and coin sit between them at -1.5, and EndPoint
			// sits one unit ahead at x 1.
			GameObject root = Obj("PrefabBord", null, "BordMaster");
			BordPiece("BordTop", root, "BordTag", 0, 3f).AddComponent<SpriteRenderer>();
			BordPiece("BordBottom", root, "BordTag", 0, -6f).AddComponent<SpriteRenderer>();
			BordPiece("CheckPoint", root, "CheckPoint", 0, -1.5f);
			GameObject coin = BordPiece("SpriteCoin", root, "Coins", 0, -1.5f);
			coin.AddComponent<CoinItem>();
			coin.AddComponent<SpriteRenderer>();
			coin.AddComponent<Animator>();
			BordPiece("EndPoint", root, null, 1f, -1.5f);
			return root;
		}

		private static GameObject BordPiece(string name, GameObject parent, string tag, float x, float y)
		{
			GameObject go = Obj(name, parent, tag).At(x, y);
			// A gravity scale of 0 keeps each piece from falling. Every piece also gets its own
			// collider and its own Bord component.
			go.AddComponent<Rigidbody2D>().gravityScale = 0;
			go.AddComponent<BoxCollider2D>();
			go.AddComponent<Bord>();
			return go;
		}

		private static void JumperGame()
		{
			GameObject root = UiRoot();
			MainCamera();
			GameObject manager = Obj("GameManager");
			JumperGameManager game = manager.AddComponent<JumperGameManager>();
			game.mPrefabHp = Resources.Load<GameObject>("prefab/PrefabHp");
			game.mMaxBordCount = 60;
			JumperSoundManager sound = manager.AddComponent<JumperSoundManager>();
			sound.mBgm = Clip("sound/tam-n16");
			sound.mSeJump = Clip("sound/se_jump");
			sound.mSePoint = Clip("sound/se_point");
			sound.mSeDamage = Clip("sound/se_damage");
			manager.AddComponent<BordCreater>().mBordPrefab = Resources.Load<GameObject>("prefab/PrefabBord");
			JumperButtonEvent buttons = manager.AddComponent<JumperButtonEvent>();

			GameObject player = Obj("Player").At(-1.5f, 0);
			player.AddComponent<PlayerCharacter>();
			player.AddComponent<Rigidbody2D>().gravityScale = 0;
			player.AddComponent<BoxCollider2D>();
			Renderer("PlayerRendrer", player);
			// Chaining through gameObject puts both components on the same WallLeft object at x
			// -4, to the left of the player at -1.5.
			Obj("WallLeft").At(-4f, 0).AddComponent<BoxCollider2D>().gameObject.AddComponent<WallLeft>();

			GameObject scores = Obj("Scores");
			JumperNumber("JumpCounter", scores, 3).At(-1f, -0.5f);
			JumperNumber("ScoreCounter", scores, 6).At(2f, -0.5f);
			Obj("Power");
			Renderer("ComplimentText", null).gameObject.At(0, 2.5f);
			Renderer("JumpWave", null).gameObject.AddComponent<Animator>();
			Renderer("GameStartTitle", null).gameObject.At(0, 8f);
			Renderer("tap_to_start", null).gameObject.At(0, -1f);

			// The pause and continue objects use 2D colliders in world units rather than NGUI
			// buttons, and both dialogs start at y 9.2.
			GameObject pause = Obj("PauseButton", null, "Button").At(2.5f, 4.5f);
			pause.AddComponent<BoxCollider2D>();
			pause.AddComponent<PauseButton>();
			GameObject dialogPause = Obj("DialogPause").At(0, 9.2f);
			dialogPause.AddComponent<DialogPause>();
			GameObject pauseNo = Obj("dialog_pause_no", dialogPause, "Button").At(0, -1f);
			pauseNo.AddComponent<BoxCollider2D>();
			pauseNo.AddComponent<DialogPause>();
			GameObject dialogContinue = Obj("DialogContinue").At(0, 9.2f);
			foreach (string name in new[] { "dialog_continue_yes", "dialog_continue_no" })
				Obj(name, dialogContinue).At(name.EndsWith("yes") ? -1f : 1f, -1f).AddComponent<BoxCollider2D>().gameObject.AddComponent<DialogContinue>();

			Sprite("FeedInOut", root, "black").alpha = 0f;
			DialogManager blueDialog = BlueDialog("PrefabBlueDialog", root);
			// This scene's blue dialog gets an AudioSource of its own, as in the touch scene.
			blueDialog.audioSource = blueDialog.gameObject.AddComponent<AudioSource>();
			GameObject continueDialog = Obj("GameContinueDialog", root).At(-1000f, 0);
			Label("GameStartCrystalCount", continueDialog);
			Button("ContinueOkButton", continueDialog, buttons, "OnClickContinueOk");
			Button("ContinueCancelButton", continueDialog, buttons, "OnClickContinueCancel");
		}

		// A GuiNumber with its digit columns, the ones digit rightmost.
		private static GameObject JumperNumber(string name, GameObject parent, int columns)
		{
			GameObject go = Obj(name, parent);
			go.AddComponent<GuiNumber>().mMaxColNum = columns;
			// Columns are numbered from 1 and step 0.4 to the left. With 3 columns, number_col_1
			// sits at 0, number_col_2 at -0.4 and number_col_3 at -0.8.
			for (int i = 1; i <= columns; i++)
				Renderer("number_col_" + i, go).gameObject.At(-0.4f * (i - 1), 0);
			return go;
		}
	}
}
