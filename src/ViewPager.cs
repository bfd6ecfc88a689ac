/*
 * Switches the camp screen between four pages: 0 home, 1 skill, 2 hihou and 3 gallery. The current
 * page is stored in the shared CampGameManager.mUiPosition. movePage disables the tagged buttons,
 * slides the old page out to the left and tears down its list. It then slides the new page in from
 * the right, builds its content and sets the header title. The buttons come back only when the
 * slide-in tween finishes and calls OnEnablesButton by name. The home page also moves the
 * Character object up or down.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class ViewPager : MonoBehaviour
{
	private CampSoundManager sound;
	private CampGameManager manager;

	void Awake(){

		sound = GameObject.Find ("GameManager").GetComponent<CampSoundManager> ();
		manager = GameObject.Find("GameManager").GetComponent<CampGameManager>();
	}

    // Use this for initialization
	void Start ()
	{
		GameObject pos    = GameObject.Find("HeaderStartPos");
		var        skill  = GameObject.Find("SkillUI").GetComponent<ViewSkillUI>();
        // Offsets the top of the skill list that createSkillItemList builds, since its rows start
        // at this y.
        skill.headerSpacerSize = -290;

		GameObject anchorFooter = GameObject.Find("AnchorFooter");

		GameObject btnHome   = GameObject.Find("HomeUiMainButton");
		// Resolves to 2a + 1250, where a is the footer anchor's local y; for example, a = -640
		// gives y = -30.
		btnHome.transform.localPosition = new Vector3(0.0f, anchorFooter.transform.localPosition.y + (530.0f + (anchorFooter.transform.localPosition.y + 720.0f)));


	}

	public void movePage(int moveTo){
		CampGameManager manager = GameObject.Find("GameManager").GetComponent<CampGameManager>();
		// The click sound plays even when the target page is already showing, because the check
		// comes after it.
		sound.playOkSe();
		if (manager.mUiPosition == moveTo) {return;}
		// Buttons stay disabled until showAnimation's oncomplete calls OnEnablesButton, which
		// blocks a second move while the tweens run.
		OnDisablesButton();

		GameObject uiViewFrom = getIdxToWidget(manager.mUiPosition);
		GameObject uiViewTo   = getIdxToWidget(moveTo);

		// Passing an empty callback means no oncomplete is set; re-enabling the buttons hangs on
		// the show tween alone.
		hideAnimation(uiViewFrom,string.Empty);

		switch (manager.mUiPosition) {
			case 0: hideCharacter();  break;
			case 1: GameObject.Find("SkillUI").GetComponent<ViewSkillUI>().closeSkillItemList();  break;
			case 2: GameObject.Find("HihouUI").GetComponent<ViewHihouUI>().closeHihouItemList();  break;
			case 3: GameObject.Find("GalleryUI").GetComponent<ViewGalleryUI>().closeGalleryItemList();  break;
		}

		// Updated before the new page's content is built, so the page that was left is closed
		// using the old index above.
		manager.mUiPosition = moveTo;
		showAnimation(uiViewTo,"OnEnablesButton");
		switch (moveTo) {
			case 0:  showCharacter(); break;
			case 1:  GameObject sk_ui = GameObject.Find("SkillUI");
			         Vector3 skillUiPos = sk_ui.transform.localPosition;
				     // Sets y to minus half the widget height (height 800 gives -400), the same y
				     // the slide uses.
				     skillUiPos.y = sk_ui.GetComponent<UIWidget>().height / 2 * -1;
				     sk_ui.transform.localPosition = skillUiPos;
				     // exp_v2 is stored as a string and parsed to long, which widens to the
				     // decimal parameter. A value that cannot be parsed throws here, after the
				     // page has already started moving.
				     sk_ui.GetComponent<ViewSkillUI>().createSkillItemList(long.Parse(manager.skillPref.exp_v2));  break;
			case 2:  GameObject hi_ui = GameObject.Find("HihouUI");
				     hi_ui.GetComponent<ViewHihouUI>().createHihouItemList();  break;
			case 3:  GameObject gl_ui = GameObject.Find("GalleryUI");
				     gl_ui.GetComponent<ViewGalleryUI>().createGalleryItemList();  break;
		}

		string headerTitle = string.Empty;
		switch (moveTo){
			case 1: headerTitle = "スキル一覧";           break;
			case 2: headerTitle = "秘宝変テコイン一覧";   break;
			case 3: headerTitle = "ギャラリー一覧";       break;
			// Page 0 and any unknown index get the home title, just as getIdxToWidget falls back
			// to HomeUI.
			default:headerTitle = "ホーム";               break;
		}
		GameObject.Find("HeaderTitle").GetComponent<UILabel>().text = headerTitle;


	}

	public void OnHomeClick(){movePage(0);}
	public void OnSkillClick(){movePage(1);}
	public void OnHihouClick(){movePage(2);}
	public void OnGalleryClick(){movePage(3);}

	public void OnShopClick(){

		sound.playOkSe();
		// feedOut receives GoShopScene by name as the step to run after the fade.
		FeedInOut feedComponent = this.gameObject.AddComponent<FeedInOut>();

		GameObject objAd = GameObject.Find("AdObjects");
		if (objAd != null) {
			objAd.GetComponent<AdManager>().enableFooterAd(false);
		}

		feedComponent.feedOut(this.gameObject,"GoShopScene");
	}

	public void GoShopScene(){
		SceneManager.LoadScene("android_shop");
	}

	/// <summary>
	/// Maps a page index to its root object by name; any index other than 1–3 gives HomeUI.
	/// </summary>
	private GameObject getIdxToWidget(int idx){

		switch (idx) {
			case 1: return GameObject.Find("SkillUI");
			case 2: return GameObject.Find("HihouUI");
			case 3: return GameObject.Find("GalleryUI");
			default:return GameObject.Find("HomeUI");
		}

	}

	private void showAnimation(GameObject target,string callback){
		float midHeight = target.GetComponent<UIWidget>().height / 2;

		// Snaps the page off-screen to the right at x 1100 first, so every show slides in from the
		// same side.
		Vector3 pos     = new Vector3(1100,midHeight * -1);
		target.transform.localPosition = pos;

		pos.x = 0;
		Hashtable args = new Hashtable();
		args.Add ("islocal",true);
		args.Add ("position", pos);
		args.Add ("time"    , 0.3f);
		args.Add ("easetype", iTween.EaseType.easeInOutQuart);
		// Only with a non-empty callback does iTween call that method on this object when the move
		// ends.
		if (callback != string.Empty) {
			args.Add ("oncomplete",callback);
			args.Add ("oncompletetarget",this.gameObject);
		}
		iTween.MoveTo (target,args);
	}

	private void hideAnimation(GameObject target,string callback){
		float midHeight = target.GetComponent<UIWidget>().height / 2;

		// The target is not snapped first; it tweens from wherever it is to x -1100.
		Vector3 pos     = new Vector3(-1100,midHeight * -1);
		Hashtable args = new Hashtable();
		args.Add ("islocal",true);
		args.Add ("position", pos);
		args.Add ("time"    , 0.3);
		args.Add ("easetype", iTween.EaseType.easeInOutQuart);
		if (callback != string.Empty) {
			args.Add ("oncomplete",callback);
			args.Add ("oncompletetarget",this.gameObject);
		}
		iTween.MoveTo (target,args);
	}

	private void showCharacter(){
		GameObject target = GameObject.Find("Character");
		Vector3 pos = new Vector3(0,-15);
		// Sets world position (not local) to y -15, then tweens elastically to the origin over
		// 0.5s; hideCharacter does the reverse.
		target.transform.position = pos;

		Hashtable args = new Hashtable();
		args.Add ("x", 0);
		args.Add ("y", 0);
		args.Add ("time", 0.5f);
		args.Add ("easetype", iTween.EaseType.easeOutElastic);
		iTween.MoveTo(target, args);
	}

	private void hideCharacter(){
		GameObject target = GameObject.Find("Character");
		Vector3 pos = new Vector3(0,0);
		target.transform.position = pos;

		Hashtable args = new Hashtable();
		args.Add ("x", 0);
		args.Add ("y", -15);
		args.Add ("time", 0.5f);
		args.Add ("easetype", iTween.EaseType.easeInOutQuint);
		iTween.MoveTo(target, args);
	}

	/// <summary>
	/// Named as a string in movePage's showAnimation callback, so renaming it breaks re-enabling
	/// the buttons.
	/// </summary>
	public void OnEnablesButton()
	{
		ButtonTool bt = new ButtonTool ();
		bt.ButtonTagControl (true);
	}
	public void OnDisablesButton()
	{
		ButtonTool bt = new ButtonTool ();
		bt.ButtonTagControl (false);
	}

}//end ViewPager
