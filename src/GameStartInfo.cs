/*
 * Game start options stored as JSON; score is text and is reset to "0" when it cannot be parsed.
 */
using UnityEngine;

public class GameStartInfo {
	public bool useHpUp = false;
	public bool coinBoost = false;
	public bool expBoost = false;
	public int coin = 0;
	public int selectChara = 1;
	public string score = "0";
	public bool easyMode = false;

	public GameStartInfo () {
	}
}
