/*
 * Runs the character touch scene: on load it reads the user, skill and gallery prefs and spawns
 * the chosen character, whose touch callbacks arrive at OnCharacterTouchHappy and
 * OnCharacterTouchBad. Each accepted touch spends EXP, moves the feel value by 2 within 0 to 45,
 * picks a voice pool from the feel band, and plays the voice, a particle and an action widget.
 * isPlayCancel and stopTimeStamp block touches for two seconds after each one. Prefs are saved on
 * pause and on leaving, and reloaded on resume.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class TouchGameManager : MonoBehaviour
{

	/// <summary>
	/// EXP cost per touch is prefSkill.nowPoint times this rate, so nowPoint 5 costs 10 EXP.
	/// </summary>
	public const int USE_EXP_USE_RATE = 2;
	public GameObject touchPerticlePrefab; 
	public GameObject touchActionPrefab; 

	private UserMasterPref prefUser;
	private SkillMasterPref prefSkill;
	private CharaTouchZoom zoomCtl;
	private GalleryPref gallery;
	private TouchSoundManager sound;
	private Camera mainCam;
	private bool isPlayCancel = false;
	private float stopTimeStamp;
	private GameObject uiRoot;
	private UISprite spriteNewVoice;
	/// <summary>
	/// Flash state for the NewVoice sprite, counted in frames rather than seconds.
	/// </summary>
	private bool isNewVoiceFlash = false;
	private int newVoiceFlashCount = 0;
	private GameObject charaObj;
	private CharacterControler charaCtl;
	private UILabel labelExp;
	/// <summary>
	/// Lets the fade-in start once, on the first Update.
	/// </summary>
	private bool isFirst = true;
	/// <summary>
	/// Set on the first back request so that later calls to OnBackMainCamp do nothing.
	/// </summary>
	private bool isNoBack = false;

	public void Awake()
	{
		prefUser = AppPrefController.loadUserMasterPref();
		gallery = AppPrefController.loadGalleryPref();
		prefSkill = AppPrefController.loadSkillMasterPref();
		// Must follow the pref loads above, because the character setup reads prefUser.feel and
		// prefSkill.evoEnableView.
		loadCharacterPrefab( prefUser.character);
		zoomCtl = gameObject.GetComponent<CharaTouchZoom>();
		sound = GetComponent<TouchSoundManager>();
		mainCam = GameObject.Find("Main Camera").GetComponent<Camera>();
		uiRoot = GameObject.Find("UI Root");
		spriteNewVoice = GameObject.Find("NewVoice").GetComponent<UISprite>();
		spriteNewVoice.enabled = false;
		labelExp = GameObject.Find("EcpScore").GetComponent<UILabel>();
		// EXP is stored as a string; it is shown as-is and parsed as a long on each touch.
		labelExp.text = prefSkill.exp_v2;
	}

	public void Start()
	{
		GameObject headerFake = GameObject.Find("HeaderFake");
		// Only the y of the screen's top edge is used, to pin the header to the top at z -2.
		Vector3 hpos = mainCam.ScreenToWorldPoint(new Vector3(0,Screen.height,0));
		headerFake.transform.position = new Vector3(0,hpos.y,-2.0f);
		GameObject adObjs = GameObject.Find("AdObjects");
		if( adObjs != null )
		{
			adObjs.GetComponent<AdManager>().enableHeaderAd(true);
		}
		sound.playBgm();
	}

	public void Update()
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			// Home and Escape are polled with GetKey, so this fires on every frame the key is held;
			// OnBackMainCamp acts only on the first.
			if(Input.GetKey(KeyCode.Home) || Input.GetKey(KeyCode.Escape)){
				OnBackMainCamp();
			}
		}
		if(isFirst)
		{
			isFirst = false;
			FeedInOut inout = gameObject.AddComponent<FeedInOut>();
			inout.feedIn(gameObject,string.Empty);
		}
		// isPlayCancel blocks touches until stopTimeStamp; leaving the scene sets it until the
		// scene changes.
		if(isPlayCancel && Time.timeSinceLevelLoad > stopTimeStamp)
		{
			isPlayCancel = false;
		}
		// For 59 frames the sprite toggles every 5 frames (counts 1 to 4 hidden, 5 to 9 shown, 10
		// to 14 hidden); at count 60 the flash ends and the counter resets.
		if(isNewVoiceFlash){
			newVoiceFlashCount++;
			if(newVoiceFlashCount<60){
				if(newVoiceFlashCount/5%2 == 0){
					spriteNewVoice.enabled = false;
				}else{
					spriteNewVoice.enabled = true;
				}
			}else{
			 	isNewVoiceFlash =false;
				newVoiceFlashCount = 0;
			}
		}else{
			spriteNewVoice.enabled = false;
		}
	}
		
	void OnApplicationPause (bool pause)
	{
		// Pause saves the user and skill prefs; gallery changes are saved as soon as a new voice
		// plays. Resume reloads all three over the in-memory copies.
		if (pause){
			Debug.Log("seldevel app onPause()");
			AppPrefController.saveUserMasterPref(prefUser);
			AppPrefController.saveSkillMasterPref(prefSkill);
		}else{
			Debug.Log("seldevel app onResume()");
			prefUser = AppPrefController.loadUserMasterPref();
			gallery = AppPrefController.loadGalleryPref();
			prefSkill = AppPrefController.loadSkillMasterPref();
		}
	}

	private void loadCharacterPrefab( int idx)
	{
		//キャラクター設置
		GameObject character = GameObject.Find("Character");
		// The prefab is picked by the character index, e.g. index 3 loads prefab/PrefabChara3 from
		// Resources.
		Object fabLoad = Resources.Load("prefab/PrefabChara"+idx);
		// Clears any previous character under the Character object before the new one is attached.
		foreach( Transform child in character.transform)
		{
			Destroy(child.gameObject);
		}
		charaObj = (GameObject)Instantiate(fabLoad);
		charaObj.transform.parent = character.transform;
		charaObj.transform.localScale = new Vector3(0.6f,0.6f);
		charaObj.transform.position = new Vector3(0,-0.5f);
		charaCtl = charaObj.GetComponent<CharacterControler>();
		charaCtl.eventListnerObject = GameObject.Find("GameManager");
		charaCtl.updateFeelValue(prefUser.feel);
		charaCtl.changeEvolution(prefSkill.evoEnableView);
	}

	//////////
	// collback from charactor controler

	public void OnCharacterTouchHappy()
	{
		Debug.Log("TouchGameManager_TouchHappy");
		OnTouchCharactor(true);
	}

	public void OnCharacterTouchBad()
	{
		Debug.Log("TouchGameManager_TouchBad");
		OnTouchCharactor(false);
	}

	public void OnBackMainCamp()
	{
		if (isNoBack)
		{
			return;
		}
		isNoBack = true;
		GameObject adObjs = GameObject.Find("AdObjects");
		if( adObjs != null )
		{
			adObjs.GetComponent<AdManager>().enableHeaderAd(false);
		}
		// A stopTimeStamp of float.MaxValue keeps touches blocked until the scene changes.
		isPlayCancel = true;
		stopTimeStamp = float.MaxValue;
		sound.playCancelSe();
		AppPrefController.saveUserMasterPref(prefUser);
		AppPrefController.saveSkillMasterPref(prefSkill);
		FeedInOut inout = new FeedInOut();
		// Names goCampGame, which loads the main_camp scene.
		inout.feedOut(gameObject, "goCampGame");
	}

	public void goCampGame()
	{
		SceneManager.LoadScene("main_camp");
	}

	/////////
	// private method

	private ArrayList GetFellVoiceList(int feel, int charIdx)
	{
		ArrayList feelList = new ArrayList();
		GalleryParams gp = new GalleryParams(charIdx);

		// Each feel band owns ten gallery slots, e.g. feel 2 checks entries 20 to 29, and only
		// unlocked ones are added.
		int idx = feel*10;
		for( int i=idx;i<(idx+10);i++)
		{
			if( gallery.isGetValue[i])
			{
				feelList.Add(gp.gallery[i].voiceFilePath);
			}
		}
		// 特別会話
		if( feel ==0 )
		{
			feelList.Add(string.Format("sound/cv/{0}/{1}", charIdx, "gallery_voice_50"));
			feelList.Add(string.Format("sound/cv/{0}/{1}", charIdx, "gallery_voice_51"));
			feelList.Add(string.Format("sound/cv/{0}/{1}", charIdx, "gallery_voice_52"));
		}else if( feel ==1){
			feelList.Add(string.Format("sound/cv/{0}/{1}", charIdx, "gallery_voice_53"));
			feelList.Add(string.Format("sound/cv/{0}/{1}", charIdx, "gallery_voice_54"));
			feelList.Add(string.Format("sound/cv/{0}/{1}", charIdx, "gallery_voice_55"));
		}else{
			feelList.Add(string.Format("sound/cv/{0}/{1}", charIdx, "gallery_voice_56"));
			feelList.Add(string.Format("sound/cv/{0}/{1}", charIdx, "gallery_voice_57"));
			feelList.Add(string.Format("sound/cv/{0}/{1}", charIdx, "gallery_voice_58"));
		}
		return feelList;
	}

	private void OnTouchCharactor(bool gokigen)
	{
		// Touches are ignored while the zoom control is active or during the post-touch block.
		if(!zoomCtl.isActive)
		{
			Debug.Log("OnTouchCharactor");
			if( isPlayCancel )
			{
				return;
			}
			// 経験値から好感度払い
			long nowExp = long.Parse(prefSkill.exp_v2);
			// E.g. EXP 100 with nowPoint 30 costs 60 and leaves 40. With nowPoint 60 the result is
			// -20, so the dialog shows and nothing is changed.
			nowExp -= prefSkill.nowPoint * TouchGameManager.USE_EXP_USE_RATE;
			if( nowExp < 0)
			{
				DialogManager dialog = GameObject.Find("PrefabBlueDialog").GetComponent<DialogManager>();
				dialog.positiveButton="OK";
				dialog.nagativeButton=string.Empty;
				dialog.message="EXPが足りません。\n冒険でEXPをためてから、再度タッチしてね！";
				dialog.showDialog();
				return;
			}
			prefSkill.exp_v2 = nowExp.ToString();
			labelExp.text = prefSkill.exp_v2;
			int nowFeel = prefUser.feel;
			if(gokigen){
				nowFeel += 2;
			}else{
				nowFeel -= 2;
			}
			if(nowFeel > 45)
			{
				nowFeel = 45;
			}
			if(nowFeel < 0)
			{
				nowFeel = 0;
			}
			prefUser.feel = nowFeel;
			charaCtl.updateFeelValue(nowFeel);
			// Starts the two-second touch block checked in Update.
			isPlayCancel = true;
			stopTimeStamp = Time.timeSinceLevelLoad + 2.0f;
			int feelType = 0;
			// Feel 0 to 15 uses band 2, 16 to 30 uses band 0, and 31 to 45 uses band 1; e.g. feel
			// 30 after a happy touch becomes 32 and uses band 1.
			if( nowFeel <= 15)
			{
				feelType = 2;
			}else if(nowFeel >15 && nowFeel <= 30){
				feelType = 0;
			}else{
				feelType = 1;
			}
			ArrayList voiceList = GetFellVoiceList(feelType, prefUser.character);
			playVoice(voiceList, prefUser.character);
			playParticle();
			touchAction(gokigen);
		}
	}

	private int playVoice(ArrayList voices, int charIdx)
	{
		// Random.Range on ints excludes the upper bound, so with 4 voices it draws 0 to 11, and
		// the modulo hits each index three times.
		int index = Random.Range(0,voices.Count*3)%voices.Count;
		string path = (string)voices[index];
		Debug.Log(path);
		int galIndex = -1;
		GalleryParams gp = new GalleryParams(charIdx);
		for( int i=0;i<gp.gallery.Length;i++)
		{
			if( path == gp.gallery[i].voiceFilePath)
			{
				galIndex = i;
				break;
			}
		}
		// Paths not found in the gallery leave galIndex at -1 and are never marked as new.
		if( galIndex>=0 && (!gallery.isPlayedValue[galIndex]))
		{
			Debug.Log("Is new Voice!!");
			isNewVoiceFlash =true;
			gallery.isPlayedValue[galIndex]=true;
			AppPrefController.saveGalleryPref(gallery);
		}
		sound.voice = Resources.Load<AudioClip>(path);
		sound.playVoice();
		return galIndex;
	}

	private void playParticle()
	{
		// タッチ箇所への座標へ変換
		Vector3 pos = Input.mousePosition;
		// Places the particle at the current touch position.
		Vector3 worldPos = mainCam.ScreenToWorldPoint(pos);
		GameObject obj = (GameObject)Instantiate(touchPerticlePrefab);
		obj.transform.position = worldPos;
		sound.playTouceSe();
	}

	private void touchAction(bool flg)
	{
		// アクションオブジェクト
		GameObject actObj = (GameObject)Instantiate(touchActionPrefab);
		actObj.transform.parent = uiRoot.transform;
		actObj.transform.localPosition = Vector3.zero;
		actObj.transform.localScale = new Vector3(1,1);
		TouchActionWidget actWidget = actObj.GetComponent<TouchActionWidget>();
		actWidget.isGokigen = flg;
		// The widget gets nowPoint itself, not the doubled amount taken from EXP.
		actWidget.useExp = prefSkill.nowPoint;

	}


}
