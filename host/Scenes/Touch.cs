/*
 * Builds the touch scene and its two prefabs. The GameManager object carries the touch manager,
 * which loads both prefabs by path, plus the sound clips, a zoom aimed at the Character object and
 * the event listener. The root holds the new-voice sprite, the score label, the back button and
 * the blue dialog.
 */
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
			// The zoom targets the empty Character object created above.
			game.AddComponent<CharaTouchZoom>().targetObj = character;
			TouchEventListner listener = game.AddComponent<TouchEventListner>();

			GameObject header = Obj("HeaderFake");
			// HeaderFake is a 2D collider in world space, outside the NGUI root.
			header.AddComponent<BoxCollider2D>();
			header.AddComponent<HeaderFakeListner>();
			Sprite("NewVoice", root, "new_voice");
			Label("EcpScore", root);
			Button("BackButton", root, listener, "OnTouchBackButton");
			DialogManager dialog = BlueDialog("PrefabBlueDialog", root);
			// The blue dialog reports to the GameManager object with an empty positive callback,
			// and it plays through its own AudioSource.
			dialog.eventListhner = game;
			dialog.positiveCallback = string.Empty;
			dialog.audioSource = dialog.gameObject.AddComponent<AudioSource>();
		}
	}
}
