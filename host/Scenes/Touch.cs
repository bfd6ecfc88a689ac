using UnityEngine;
using static Host.Build;

namespace Host
{
	// Scene "touch".
	public static partial class Scenes
	{
		private static void DefineTouchPrefabs()
		{
			Resources.DefinePrefab("prefab/TouchParticle", TouchParticlePrefab);
			Resources.DefinePrefab("prefab/TouchActionWidget", TouchActionPrefab);
		}

		private static GameObject TouchParticlePrefab()
		{
			GameObject go = Obj("TouchParticle");
			go.AddComponent<ParticleSystem>();
			go.AddComponent<Renderer>();
			go.AddComponent<TouchParticle>();
			return go;
		}

		private static GameObject TouchActionPrefab()
		{
			GameObject go = Obj("TouchActionWidget");
			go.AddComponent<UIWidget>();
			Sprite("TouchText", go);
			Label("UseExp", go);
			go.AddComponent<TouchActionWidget>();
			return go;
		}

		private static void Touch()
		{
			GameObject root = UiRoot();
			MainCamera();
			GameObject character = Obj("Character");
			GameObject game = Obj("GameManager");
			TouchGameManager manager = game.AddComponent<TouchGameManager>();
			manager.touchPerticlePrefab = Resources.Load<GameObject>("prefab/TouchParticle");
			manager.touchActionPrefab = Resources.Load<GameObject>("prefab/TouchActionWidget");
			TouchSoundManager sound = game.AddComponent<TouchSoundManager>();
			sound.bgm = Clip("sound/touch_bgm");
			sound.touchSe = Clip("sound/se_touch");
			sound.OkSe = Clip("sound/se_ok");
			sound.CancelSe = Clip("sound/se_cancel");
			game.AddComponent<CharaTouchZoom>().targetObj = character;
			TouchEventListner listener = game.AddComponent<TouchEventListner>();

			GameObject header = Obj("HeaderFake");
			header.AddComponent<BoxCollider2D>();
			header.AddComponent<HeaderFakeListner>();
			Sprite("NewVoice", root, "new_voice");
			Label("EcpScore", root);
			Button("BackButton", root, listener, "OnTouchBackButton");
			BlueDialog(root, game);
		}

		// The notice window, parked off screen until DialogManager slides it in.
		private static void BlueDialog(GameObject root, GameObject listener)
		{
			GameObject go = Obj("PrefabBlueDialog", root).At(-1000, 0);
			DialogManager dialog = go.AddComponent<DialogManager>();
			dialog.eventListhner = listener;
			dialog.positiveCallback = string.Empty;
			dialog.audioSource = go.AddComponent<AudioSource>();
			dialog.clipOk = Clip("sound/se_ok");
			dialog.clipCancel = Clip("sound/se_cancel");
			GameObject body = Sprite("ContentBody", go, "dialog_blue").gameObject;
			Label("BlueDialogText", body);
			foreach (string kind in new[] { "Positive", "Nagative" })
			{
				GameObject button = Sprite("BlueDialog" + kind + "Btn", body, "button").gameObject;
				button.AddComponent<BoxCollider>();
				button.AddComponent<OnClickButton>();
				Label("BlueDialog" + kind + "Text", button);
			}
		}
	}
}
