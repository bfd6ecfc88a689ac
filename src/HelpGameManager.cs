using UnityEngine;

/// <summary>
/// Help screen: plays the OK sound, then loads main_camp half a second later so the sound is heard
/// first.
/// </summary>
public class HelpGameManager : MonoBehaviour {
	public AudioClip okSe;
	
	private AudioSource seAudio;
	private bool isNextOk = false;
	private float nextTimeStamp;

	// Use this for initialization
	private void Awake () {
		seAudio = gameObject.AddComponent<AudioSource> ();
	}

	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (Application.platform == RuntimePlatform.Android) {
			if ((Input.GetKey (KeyCode.Home) || Input.GetKey (KeyCode.Escape)) && isNextOk == false) {
				// Runs once; isNextOk stays set until the load, so a held key neither repeats the
				// sound nor pushes the deadline back.
				onClickGoHomeButtom();
			}
		}
		
		
		if (isNextOk) {
			if (Time.timeSinceLevelLoad > nextTimeStamp) {
				isNextOk = false;
				// Cleared before loading so the scene load is requested only once.
				UnityEngine.SceneManagement.SceneManager.LoadScene ("main_camp");
			}
		}
	}

	public void onClickGoHomeButtom() {
		// Buttons stay disabled until the scene changes, which blocks repeated taps during the
		// delay.
		ButtonTool tool = new ButtonTool();
		tool.ButtonTagControl(false);
		seAudio.clip = okSe;
		seAudio.Play ();
		isNextOk = true;
		nextTimeStamp = Time.timeSinceLevelLoad + 0.5f;
	}

	public void goMainCamp() {
	}
}
