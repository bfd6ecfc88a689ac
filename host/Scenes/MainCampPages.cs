/*
 * Builds the three footer pages under the root, the gacha confirm dialog, and the four prefabs
 * they use. DefineCampPagePrefabs registers each prefab path. CampPages then loads those same
 * paths to give each page its row prefab and to give the gacha its animation. The gacha also
 * receives an empty GachaWidget object under the root.
 */
using UnityEngine;
using static Host.Build;

namespace Host
{
	// Scene "main_camp": the footer's skill, treasure and gallery pages (waiting right of the screen)
	// with their row prefabs, and the gacha's dialog and animation.
	public static partial class Scenes
	{
		private static void DefineCampPagePrefabs()
		{
			Resources.DefinePrefab("prefab/PrefabGachaAnim", GachaAnimPrefab);
			Resources.DefinePrefab("prefab/PrefabSkillItem", SkillItemPrefab);
			Resources.DefinePrefab("prefab/PrefabHihouItem", HihouItemPrefab);
			Resources.DefinePrefab("prefab/PrefabGalleryItem", GalleryItemPrefab);
		}

		private static void CampPages(GameObject root, GachaButton gacha, CampButtonEvent events)
		{
			GameObject skill = Page("SkillUI", root);
			skill.AddComponent<ViewSkillUI>().prefabItem = Resources.Load<GameObject>("prefab/PrefabSkillItem");
			Label("NowMpScore", skill);
			GameObject skillAnchor = Obj("ScrollViewSkillUIAnchor", skill);
			Obj("HeaderMargin", skillAnchor);
			Obj("FooterMargin", skillAnchor);

			GameObject hihou = Page("HihouUI", root);
			hihou.AddComponent<ViewHihouUI>().prefabItem = Resources.Load<GameObject>("prefab/PrefabHihouItem");
			Label("NowHihou", hihou);
			Button("HihouCompButton", hihou, events, "OnClickHihouComp");
			GameObject hihouAnchor = Obj("ScrollViewHihouUIAnchor", hihou);
			Grid("HihouUIGrid", hihouAnchor, 4, 150);
			Obj("FooterMargin", hihouAnchor);

			GameObject gallery = Page("GalleryUI", root);
			gallery.AddComponent<ViewGalleryUI>().prefabItem = Resources.Load<GameObject>("prefab/PrefabGalleryItem");
			Label("NowGallery", gallery);
			GameObject galleryAnchor = Obj("ScrollViewGalleryUIAnchor", gallery);
			Grid("GalleryUIGrid", galleryAnchor, 0, 100);
			Obj("FooterMargin", galleryAnchor);

			GameObject confirm = Dialog("GachaConfirmDialog", root);
			Label("DialogCoinCount", confirm);
			DialogButton("GachaYesButton", confirm, gacha, "OnGachaYesButton");
			DialogButton("GachaNoButton", confirm, gacha, "OnGachaNoButton");
			gacha.gachaAnim = Resources.Load<GameObject>("prefab/PrefabGachaAnim");
			gacha.gachaWidget = Obj("GachaWidget", root);
		}

		private static GameObject Page(string name, GameObject parent)
		{
			// Pages wait at x 1100, y -725 and share the home UI's height of 1450.
			GameObject go = Obj(name, parent).At(1100, -725);
			go.AddComponent<UIWidget>().height = 1450;
			return go;
		}

		private static void Grid(string name, GameObject parent, int perLine, float cell)
		{
			UIGrid grid = Obj(name, parent).AddComponent<UIGrid>();
			grid.maxPerLine = perLine;
			// cellWidth is set to 150 whatever is passed, and only the height follows cell. The
			// hihou grid therefore gets 150 by 150 cells in rows of 4. The gallery grid gets 150
			// by 100 cells with perLine 0, which NGUI's UIGrid treats as no limit.
			grid.cellWidth = 150;
			grid.cellHeight = cell;
		}

		// Its clip calls onFinisFadeIn at 0.5 s and onFinishAllAnimation at 2 s.
		private static GameObject GachaAnimPrefab()
		{
			GameObject go = Obj("PrefabGachaAnim");
			go.AddComponent<UIWidget>();
			go.AddComponent<GachaEvent>().sePowan = Clip("sound/se_powan");
			Animator clip = go.AddComponent<Animator>();
			clip.events.Add(new AnimationEvent(0.5f, "onFinisFadeIn"));
			clip.events.Add(new AnimationEvent(2f, "onFinishAllAnimation"));
			Sprite("GachaBoal", go);
			return go;
		}

		private static GameObject SkillItemPrefab()
		{
			// Built with Button and no target, the skill row is tagged Button and has a collider,
			// but SkillItemButton gets no click delegate here.
			GameObject go = Button("PrefabSkillItem", null, null, null);
			go.GetComponent<UISprite>().height = 120;
			go.AddComponent<SkillItemButton>();
			foreach (string label in new[] { "ItemTitle", "LevelCounter", "ExpCounter", "AddCounter" })
				Label(label, go);
			return go;
		}

		private static GameObject HihouItemPrefab()
		{
			GameObject go = Obj("PrefabHihouItem");
			// Unlike the other rows, the hihou row is a plain object with no collider or button.
			go.AddComponent<UISprite>().spriteName = "hihou_frame";
			Sprite("ItemRank", go);
			Sprite("HihouImage", go, "hihou_none");
			return go;
		}

		private static GameObject GalleryItemPrefab()
		{
			GameObject go = Button("PrefabGalleryItem", null, null, null);
			// Unlike the skill row, the gallery row wires its click to OnButtonClick on the
			// GalleryItemButton it adds.
			go.GetComponent<UIButton>().onClick.Add(new EventDelegate(go.AddComponent<GalleryItemButton>(), "OnButtonClick"));
			Sprite("FaceIcon", go);
			Label("GalleryTitle", go);
			Sprite("SpeakerIcon", go, "speaker");
			return go;
		}
	}
}
