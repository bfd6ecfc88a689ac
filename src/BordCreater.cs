/*
 * Spawns prefab copies as children on a timer while mIsActive is set, places each at a random
 * height and decides whether its coin child stays visible. StopBords and RestartBords freeze or
 * resume every Bord under objects tagged BordMaster. While inactive, Update keeps pushing the next
 * spawn time ahead by the delay that was left at stop, so resuming waits out only that remainder.
 * Every fifth spawn rerolls the interval and may set a flag that repeats the last height.
 */
using UnityEngine;

public class BordCreater : MonoBehaviour {

	public bool mIsActive = false;
	public GameObject mBordPrefab;
	public float mInterval = 4.0f;
	public bool isEasyMode = false;
	
	private float mNextSpawnTime;
	private JumperGameManager manager;
	/// <summary>
	/// Counts spawns so far; it drives the cap, the five-spawn reroll and the coin item tiers.
	/// </summary>
	public int mCreateCount;
	/// <summary>
	/// How many coin items each tier of twenty spawns has handed out, capped at two per tier.
	/// </summary>
	private int[] getItemCount;
	private int beforePosition;
	// true:同じ位置に連続して壁が来るか否か
	private bool comboWallFlg;

	// SE用
	private JumperSoundManager sound;
	
	//темп врем€.
	float mSaveIntervalTime;

	private Vector3 posTop, posBottom;

	void Awake() {
		manager = GameObject.Find("GameManager").GetComponent<JumperGameManager> ();
		sound = GameObject.Find("GameManager").GetComponent<JumperSoundManager> ();
		getItemCount = new int[3];
		getItemCount [0] = 0;
		getItemCount [1] = 0;
		getItemCount [2] = 0;
		comboWallFlg = false;
	}

	void Update()
	{
		if(mIsActive)
		{
			if(mNextSpawnTime < Time.timeSinceLevelLoad)
			{
				LocalInstantate();
				mNextSpawnTime = Time.timeSinceLevelLoad + mInterval;
			}
		}
		else
		{
			// Before any stop, mSaveIntervalTime is 0, so the first active frame spawns at once.
			mNextSpawnTime = Time.timeSinceLevelLoad + mSaveIntervalTime;
		}
	}

	// ”тыат с€ эет.
	public void StopBords()
	{
		mIsActive = false;

		mSaveIntervalTime = mNextSpawnTime - Time.timeSinceLevelLoad;

		//—писок вдоль оригинального префаба.
		//яйца сгенерированны в њвремен и хранЄтс€ в "BordMaster".
		GameObject[] bords = GameObject.FindGameObjectsWithTag ("BordMaster");
		foreach(GameObject bord in bords)
		{
			Bord[]	stone_childs = bord.GetComponentsInChildren<Bord>();
			foreach(Bord b in stone_childs)
			{
				b.MoveStop();
			}
		}
	}
	
	public void RestartBords() 
	{
		mIsActive=true;

		//яйца сгенерированны в њвремен и хранЄтс€ в "BordMaster".
		GameObject[] bords = GameObject.FindGameObjectsWithTag ("BordMaster");
		foreach(GameObject bord in bords)
		{
			Bord[]	bord_childs = bord.GetComponentsInChildren<Bord>();
			foreach(Bord b in bord_childs)
			{
				b.MoveStart();
			}
		}
	}

	private void LocalInstantate() {
		// At the cap no copy is made, though Update still moves the next spawn time ahead.
		if (mCreateCount >= manager.mMaxBordCount) {
			return;
		}
		
		mCreateCount++;
		
		//яйцо生成.
		GameObject b = Instantiate<GameObject>(mBordPrefab);
		b.transform.parent = transform;
		// Places the two children 0.45 further out than in the prefab, widening the gap;
		// enableEaseyMode must run first to fill posTop and posBottom.
		if (isEasyMode) {
			b.transform.FindChild("BordTop").transform.position = new Vector3(posTop.x, posTop.y + 0.45f); 
			b.transform.FindChild("BordBottom").transform.position = new Vector3(posBottom.x, posBottom.y - 0.45f);
		}

		int rand;
		if (comboWallFlg) {
			rand = beforePosition;
		} else {
			// Yields 0 to 9, so the height 4.5 - rand * 0.6 runs from 4.5 down to -0.9; rand 3
			// gives 2.7.
			rand = Random.Range(0, 10);
			beforePosition = rand;
		}

		// 壁2枚連続であれば，その間のインターバルを短く
		if (mCreateCount % 5 == 0) {
			// 11 of the 41 values from 0 to 40 are multiples of 4. That gives about a 27% chance
			// of the short 0.75 interval and the repeat flag. The flag is read before this reroll,
			// so it affects the following spawns. The interval stays 4 until the fifth spawn.
			if (Random.Range(0, 41) % 4 == 0) {
				mInterval = 0.75f;
				comboWallFlg = true;
				sound.playWaveVoice();
			} else {
				mInterval = 2.5f;
				comboWallFlg = false;
			}
		}

		Vector3 newPos = new Vector3 (4.5f,
		                            4.5f - rand * 0.6f, 0);

		b.transform.position = newPos;
		
		int getHihouRandom = Random.Range(0, 500);
		GameObject parentCoin = b.transform.FindChild("SpriteCoin").gameObject;
		// Values 0 to 25 of 500, about 5.2%, give a chance at an item. The modulo changes nothing.
		if (getHihouRandom % 1000 <= 25 ) {
			int index = 0;
			// Spawns 1 to 20 draw indexes 0 to 7, 21 to 40 draw 8 to 15 and 41 to 60 draw 16 to
			// 23.
			if (mCreateCount <= 20 && getItemCount [0] < 2) {
				index = Random.Range(0, 8);
				getItemCount [0]++;
			} else if (mCreateCount >= 21 && mCreateCount <= 40 && getItemCount [1] < 2) {
				index = Random.Range(8, 16);
				getItemCount [1]++;
			} else if (mCreateCount >= 41 && mCreateCount <= 60 && getItemCount [2] < 2) {
				index = Random.Range(16, 24);
				getItemCount [2]++;
			} else {
				// The coin is hidden but still gets index 0 below.
				parentCoin.gameObject.GetComponent<Collider2D>().enabled = false;
				parentCoin.gameObject.GetComponent<Renderer>().enabled = false;
			}
			parentCoin.gameObject.GetComponent<CoinItem>().indexHihou = index;
		} else {
			parentCoin.gameObject.GetComponent<Collider2D>().enabled = false;
			parentCoin.gameObject.GetComponent<Renderer>().enabled = false;
		}
	}

	public void enableEaseyMode() {
		isEasyMode = true;
		posTop = mBordPrefab.transform.FindChild ("BordTop").transform.position; 
		posBottom = mBordPrefab.transform.FindChild ("BordBottom").transform.position;
	}
}
