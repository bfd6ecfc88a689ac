/*
 * Default saved user state: both experience totals held as the string "0", hp 20, no coins,
 * character 1, feel 22, easy mode off.
 */
using UnityEngine;

public class UserMasterPref {
	public string totalEx;
	public string exp;
	public int hp;
	public int conin;
	public int character;
	public int feel;
	public bool gameEasyMode;
	public int upgrade;//このバージョンでアッブデートされたかどうか

	public UserMasterPref() {
		this.totalEx = "0";
		this.exp = "0";
		this.hp = 20;
		this.conin = 0;
		this.character = 1;
		this.feel = 22;
		this.gameEasyMode = false;
		this.upgrade = 0;//０は未アップデート　１アップデート完了
	}
} // end class
