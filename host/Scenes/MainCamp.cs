/*
 * Builds the home scene in a fixed order. First come the GameManager object and its components.
 * Under the NGUI root follow the header, the home buttons with the ad box, the footer pages, the
 * footer bar, the black curtain, the dialogs and, last, the fade sprite. Menu buttons send their
 * clicks to components on the GameManager object. CampPages adds the other pages and the gacha
 * dialog, and CampDialogs adds the confirm dialogs and the older sprite exit dialog.
 */
using UnityEngine;
using static Host.Build;

namespace Host
{
	// Scene "main_camp": the home screen. Dialogs wait off-screen at x = -1000 and slide in; their
	// buttons are not tagged Button, so they stay tappable while the menu buttons are switched off.
	public static partial class Scenes
	{
		private static void MainCamp()
		{
			GameObject game = Obj("GameManager");
			CampSoundManager sound = game.AddComponent<CampSoundManager>();
			sound.bgm = Clip("sound/camp_bgm");
			sound.seOk = Clip("sound/se_ok");
			sound.seNg = Clip("sound/se_ng");
			sound.seCancel = Clip("sound/se_cancel");
			sound.seEvolution = Clip("sound/se_evolution");
			sound.seRecovery = Clip("sound/se_recovery");
			CampGameManager manager = game.AddComponent<CampGameManager>();
			CampButtonEvent events = game.AddComponent<CampButtonEvent>();
			GachaButton gacha = game.AddComponent<GachaButton>();
			EasyModeChange easy = game.AddComponent<EasyModeChange>();
			CampEventLisener lisener = game.AddComponent<CampEventLisener>();
			Obj("Character");

			GameObject root = UiRoot();
			CampHeader(root);
			GameObject home = Obj("HomeUI", root);
			home.AddComponent<UIWidget>().height = 1450;
			GameObject main = Obj("HomeUiMainButton", home);
			Button("GameStartButton", main, events, "OnGameStartDown");
			Button("BtnGacha", main, gacha, "OnClickGachaButton");
			Button("BtnCharaChange", main, gacha, "OnClickCharaChangeButton");
			Button("BtnEvolution", main, gacha, "OnClickEvolutionButton");
			Button("BtnCM", main, gacha, "OnClickCmButton");
			// BtnCMGold is built like the others, then greyed out with its UIButton disabled.
			UIButton gold = Button("BtnCMGold", main, gacha, "OnClickCmGold").GetComponent<UIButton>();
			gold.enabled = false;
			gold.defaultColor = Color.gray;
			Button("BtnCommunication", main, lisener, "onCharaComunicationButton");
			Button("BtnTapjoy", main, events, "OnOpenTapjoy");
			Button("BtnDebug", main, gacha, "OnClickDebug");
			Button("EasyModeControl", main, easy, "OnClick");
			GameObject ad = Obj("AdClickBox", main);
			ad.AddComponent<BoxCollider>();
			ad.AddComponent<UITexture>();
			Label("AdTitle", ad);
			Label("AdDescription", ad);
			// NativeAdManager is added to the same ad object and becomes the target of its
			// OnAdClick delegate.
			ad.AddComponent<UIButton>().onClick.Add(new EventDelegate(ad.AddComponent<NativeAdManager>(), "OnAdClick"));
			CampPages(root, gacha, events);

			GameObject footer = Obj("AnchorFooter", root).At(0, -640);
			string[] pages = { "OnHomeClick", "OnSkillClick", "OnHihouClick", "OnGalleryClick", "OnShopClick" };
			// Five footer buttons are spaced 144 apart starting at x -288. FooterButton_1 at -288
			// calls OnHomeClick and FooterButton_5 at 288 calls OnShopClick, each on its own
			// ViewPager.
			for (int i = 0; i < pages.Length; i++)
			{
				GameObject b = Button("FooterButton_" + (i + 1), footer, null, null).At(-288 + 144 * i, 0);
				b.GetComponent<UIButton>().onClick.Add(new EventDelegate(b.AddComponent<ViewPager>(), pages[i]));
			}

			Sprite("BlackCurtain", root, "black").enabled = false;
			CampDialogs(root, manager, events);
			Sprite("FeedInOut", root, "black");
		}

		private static void CampHeader(GameObject root)
		{
			GameObject header = Obj("Header", root).At(0, 600);
			Obj("HeaderStartPos", header);
			Label("HeaderTitle", header, "ホーム");
			Label("PowerCounter", header);
			Label("PowerTimer", header);
			Label("EcpScore", header);
			Label("ExpTotalScore", header);
			Sprite("SpriteFeel", header);
			Sprite("HpGage", header, "gage").width = 56;
			Sprite("Coinboost", header, "coinboost");
			Label("CoinBoostCounter", header);
			Sprite("ExpFever", header, "expfever");
			Label("ExpFeverTimeText", header);
		}

		private static void CampDialogs(GameObject root, CampGameManager manager, CampButtonEvent events)
		{
			BlueDialog("BlueDialogPrefab", root);

			GameObject recovery = Dialog("HpRecoveryConfirmDialog", root);
			Label("DialogRecoveryCount", recovery);
			DialogButton("RecoveryOkButton", recovery, events, "OnRecoveryOk");
			DialogButton("RecoveryCancelButton", recovery, events, "OnRecoveryCancel");

			GameObject start = Dialog("GameStartDialog", root);
			Label("GameStartCrystalCount", start);
			UIToggle hpUp = Toggle("ToggleUseHpUpItem", start);
			// ToggleUseHpUpItem is locked: the UIButton added to it is switched off, and the
			// collider that Toggle gave it is disabled, so NGUI taps do not reach it.
			hpUp.gameObject.AddComponent<UIButton>().isEnabled = false;
			hpUp.GetComponent<BoxCollider>().enabled = false;
			DialogButton("GameStartOkButton", start, events, "OnDialogGameStart");
			DialogButton("GameStartCancelButton", start, events, "OnGameStartCancel");

			GameObject review = Dialog("ReviewConfirmDialog", root);
			ReviewDialog reviewDialog = review.AddComponent<ReviewDialog>();
			Toggle("ToggleReviewNoThanks", review);
			DialogButton("ReviewOkButton", review, reviewDialog, "OnReviewOk");
			DialogButton("ReviewCancelButton", review, reviewDialog, "OnReviewCancel");

			// The old sprite dialog: its buttons take OnMouseDown; yes also saves through OnGameExitOk.
			GameObject exit = Obj("DialogExit").At(9.5f, 0);
			foreach (string name in new[] { "dialog_exit_yes", "dialog_exit_no" })
			{
				GameObject b = Obj(name, exit);
				b.AddComponent<SpriteRenderer>();
				b.AddComponent<BoxCollider2D>();
				b.AddComponent<DialogCampGameEvent>();
			}
			// Both buttons carry DialogCampGameEvent, but only the yes button also gets a UIButton
			// with the manager delegate.
			exit.transform.Find("dialog_exit_yes").gameObject.AddComponent<UIButton>().onClick.Add(new EventDelegate(manager, "OnGameExitOk"));
		}

		private static GameObject Dialog(string name, GameObject parent)
		{
			// Every Dialog starts at x -1000 with the dialog sprite and no tag.
			GameObject go = Obj(name, parent).At(-1000, 0);
			go.AddComponent<UISprite>().spriteName = "dialog";
			return go;
		}

		private static GameObject DialogButton(string name, GameObject parent, MonoBehaviour target, string method)
		{
			GameObject go = Button(name, parent, target, method);
			// Retagging after Button replaces its Button tag, while the collider, sprite and click
			// delegate stay.
			go.tag = "Untagged";
			return go;
		}

		private static UIToggle Toggle(string name, GameObject parent)
		{
			GameObject go = Obj(name, parent);
			go.AddComponent<BoxCollider>();
			go.AddComponent<UISprite>().spriteName = "checkbox";
			// The toggle sits on the same object as its collider and checkbox sprite.
			return go.AddComponent<UIToggle>();
		}
	}
}
