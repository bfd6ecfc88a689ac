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
			if (Input.GetKey (KeyCode.Home) || Input.GetKey (KeyCode.Escape)) {
				// While the key is held this runs every frame and keeps pushing the deadline back;
				// the load happens only after it is released.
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
