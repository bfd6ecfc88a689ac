/*
 * Builds and clears the gallery list for the current character. createGalleryItemList adds one
 * button per gallery entry under GalleryUIGrid and masks the titles of items not yet obtained. It
 * copies the obtained and played flags into each GalleryItemButton, shows the played percentage
 * and moves the footer to fit the list.
 */
using UnityEngine;

public class ViewGalleryUI : MonoBehaviour {
	public GameObject prefabItem;

	private CampGameManager manager;


	public void Awake () {
		this.manager= GameObject.Find ("GameManager").GetComponent<CampGameManager>();
	}


	public void createGalleryItemList() {
		GalleryParams gParams = new GalleryParams (this.manager.userPref.character);
		// The saved arrays are read with the same index i, so they must be at least as long as
		// gallery.
		GalleryPref gPref = AppPrefController.loadGalleryPref ();
		GameObject obj = GameObject.Find ("GalleryUIGrid");

		int countPlayed = 0;
		for (int i = 0; i < gParams.gallery.Length; i++) {
			GameObject galleryButton = Instantiate(prefabItem) as GameObject;
			GalleryItemButton galleryItemButton = galleryButton.GetComponent<GalleryItemButton>();
			galleryButton.transform.parent = obj.transform;
			galleryButton.transform.localPosition = new Vector3 (0, 0);
			galleryButton.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);

			UISprite iconIndex = galleryButton.transform.FindChild ("FaceIcon").GetComponent<UISprite> ();
			iconIndex.spriteName = gParams.gallery[i].faceSpriteName;

			UILabel title = galleryButton.transform.FindChild ("GalleryTitle").GetComponent<UILabel> ();
			UISprite speaker = galleryButton.transform.FindChild ("SpeakerIcon").GetComponent<UISprite> ();

			if (gPref.isGetValue [i] == true) {
				title.text = string.Format ("{0:00}:{1}", i + 1, gParams.gallery [i].title);
			} else {
				// Locked entries keep their number but show placeholder text and disabled colours.
				title.text = string.Format ("{0:00}:{1}", i + 1, "？？？？？？？？？？");
				UIButton button = galleryButton.GetComponent<UIButton> ();
				button.defaultColor = button.disabledColor;
				button.hover = button.disabledColor;
			}

			if (gPref.isPlayedValue [i] == true) {
				speaker.enabled = true;
				countPlayed++;
			} else {
				speaker.enabled = false;
			}

			//コンポーネント内での値の格納
			galleryItemButton.isGet = gPref.isGetValue [i];
			galleryItemButton.isPlayed = gPref.isPlayedValue [i];
			galleryItemButton.voiceFilePath = gParams.gallery [i].voiceFilePath;

			obj.GetComponent<UIGrid>().AddChild(galleryButton.transform);
		}

		UILabel levelLabel = GameObject.Find ("NowGallery").GetComponent<UILabel>();
		// Counts played voices, not obtained ones, and truncates: 7 of 30 gives 23%.
		levelLabel.text =  string.Format("{0}%", (int)((float)countPlayed / (float)gParams.gallery.Length * 100));

		//スクロールビューの長さを変更する処理
		float height = obj.GetComponent<UIGrid>().cellHeight * (gParams.gallery.Length + 1);
		// Footer y is -(cellHeight × (count + 1) + 290); cellHeight 100 with 30 items gives -3390.
		GameObject footerMargin = GameObject.Find("ScrollViewGalleryUIAnchor").transform.FindChild("FooterMargin").gameObject;
		footerMargin.transform.localPosition = new Vector3(15.0f, (height  + 290.0f)  * -1);
	}

	public void closeGalleryItemList() {
		GameObject obj = GameObject.Find ("GalleryUIGrid");
		//Destroyでアイテムをすべて削除する。
		for (int i = obj.transform.childCount - 1; i >= 0; i--) {
			// Destroy takes effect at the end of the frame, so the children stay under the grid
			// until then.
			Destroy(obj.transform.GetChild(i).gameObject);
		}

	}
}
