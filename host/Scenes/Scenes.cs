/*
 * Define maps each scene name to its builder and each prefab path to a factory, including those in
 * the other Scenes files. UiRoot, MainCamera and BlueDialog are shared by those builders.
 * KeptObjects adds the ad and analytics objects only when the title scene is built.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using static Host.Build;

namespace Host
{
	// The scene and prefab definitions that SceneManager.LoadScene and Resources.Load build.
	public static partial class Scenes
	{
		public static void Define()
		{
			SceneManager.Define("title", Title);
			SceneManager.Define("help", Help);
			SceneManager.Define("main_camp", MainCamp);
			SceneManager.Define("touch", Touch);
			SceneManager.Define("jumper_game", JumperGame);
			SceneManager.Define("game_result", GameResult);
			SceneManager.Define("android_shop", AndroidShop);
			Resources.DefinePrefab("prefab/PrefabFeedInOut", FeedInOutPrefab);
			// Each lambda captures its index, so PrefabChara1 and PrefabChara2 differ only in
			// charaIndex and in their image paths.
			Resources.DefinePrefab("prefab/PrefabChara1", () => CharaPrefab(1));
			Resources.DefinePrefab("prefab/PrefabChara2", () => CharaPrefab(2));
			DefineCampPagePrefabs();
			DefineTouchPrefabs();
			DefineJumperPrefabs();
			DefineResultPrefabs();
		}

		// The root of the NGUI widgets.
		public static GameObject UiRoot() { return Obj("UI Root"); }

		// The scene's orthographic camera, fitted to the screen by MainCameraClass.
		public static Camera MainCamera()
		{
			GameObject go = Obj("Main Camera");
			Camera camera = go.AddComponent<Camera>();
			go.AddComponent<MainCameraClass>().portrait = true;
			return camera;
		}

		// DialogManager's blue message window with the ContentBody paths it fills in, parked off
		// screen at x = -1000 until it slides in.
		public static DialogManager BlueDialog(string name, GameObject parent)
		{
			GameObject go = Obj(name, parent).At(-1000, 0);
			DialogManager dialog = go.AddComponent<DialogManager>();
			dialog.clipOk = Clip("sound/se_ok");
			dialog.clipCancel = Clip("sound/se_cancel");
			GameObject body = Sprite("ContentBody", go, "dialog_blue").gameObject;
			Label("BlueDialogText", body);
			// The loop makes a button and a label for each kind, for example BlueDialogPositiveBtn
			// with BlueDialogPositiveText as its child.
			foreach (string kind in new[] { "Positive", "Nagative" })
			{
				GameObject button = Sprite("BlueDialog" + kind + "Btn", body, "button_blue").gameObject;
				// These buttons take clicks through a collider and OnClickButton, not through
				// UIButton.
				button.AddComponent<BoxCollider>();
				button.AddComponent<OnClickButton>();
				Label("BlueDialog" + kind + "Text", button);
			}
			return dialog;
		}

		private static GameObject FeedInOutPrefab()
		{
			GameObject go = Obj("PrefabFeedInOut");
			go.AddComponent<UISprite>().spriteName = "black";
			go.AddComponent<FeedInOutTerminater>();
			return go;
		}

		// A character: its face and costume, and the two touch zones that report to its controller.
		private static GameObject CharaPrefab(int index)
		{
			GameObject go = Obj("PrefabChara" + index);
			CharacterControler control = go.AddComponent<CharacterControler>();
			control.charaIndex = index;
			// For index 2 the body loads image/character/illust/2/chara_1_cos_1, while the chara_1
			// part of the file name stays the same.
			Renderer("body", go, "image/character/illust/" + index + "/chara_1_cos_1");
			Renderer("face", go, "image/character/illust/" + index + "/chara_1_face_1");
			// The happy zone sits above at y 1.5 and the bad zone below at -1. Each zone stores
			// the controller's object and a method name rather than a delegate.
			TouchZone("TouchHappy", go, control, "OnCharacterTouchHappy").At(0, 1.5f);
			TouchZone("TouchBad", go, control, "OnCharacterTouchBad").At(0, -1f);
			return go;
		}

		private static GameObject TouchZone(string name, GameObject parent, CharacterControler listener, string eventName)
		{
			GameObject zone = Obj(name, parent);
			zone.AddComponent<BoxCollider2D>();
			CharaTouchEvent touch = zone.AddComponent<CharaTouchEvent>();
			touch.eventListner = listener.gameObject;
			touch.touchEventName = eventName;
			return zone;
		}

		// The objects the title keeps for every scene: the banner and interstitial ads, and analytics.
		private static void KeptObjects()
		{
			GameObject ads = Obj("AdObjects");
			AdManager banners = ads.AddComponent<AdManager>();
			banners.admobAndroidHeader = "header-banner";
			banners.admobAndroidFooter = "footer-banner";
			ads.AddComponent<AdmobController>().androidUnitId = "interstitial";
			Obj("GoogleAnalytics").AddComponent<GoogleAnalyticsV4>();
		}

		private static void Title()
		{
			TitleGameManager manager = Obj("TitleGameManager").AddComponent<TitleGameManager>();
			manager.okSe = Clip("sound/se_ok");
			manager.titleCall = Clip("sound/cv/titlecall1");
			manager.bgm = Clip("sound/title_bgm");
			Renderer("title_image", null, "image/title/title_image1");
			// The curtain goes under a new UI Root. Once enabled, it fades in over 1 s and then
			// calls goMainCamp on the manager.
			Curtain("Cartain", UiRoot(), manager, "goMainCamp");
			KeptObjects();
		}

		private static void Help()
		{
			GameObject root = UiRoot();
			HelpGameManager manager = Obj("GameManager").AddComponent<HelpGameManager>();
			manager.okSe = Clip("sound/se_ok");
			Sprite("HelpImage", root, "help");
			// EventDelegate looks the method up by this string, so renaming the method means
			// changing this name too.
			Button("BackButton", root, manager, "onClickGoHomeButtom");
		}
	}
}
