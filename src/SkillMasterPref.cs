/*
 * Default saved skill state: twelve levels at zero, matching SkillParams' twelve skills, nowPoint
 * 1, no evolution, and exp_v2 held as the string "0".
 */
using UnityEngine;

public class SkillMasterPref {
	public string levelSplit;
	public int nowPoint;
	public int[] level;
	public bool evolution;//進化判定
	public bool evoEnableView;//進化条件発見フラグ
	public string exp_v2;//経験値合計（最新版）

	public SkillMasterPref () {
		this.levelSplit = string.Empty;
		this.nowPoint = 1;
		this.level = new int[12];
		this.evolution = false;
		this.evoEnableView = false;
		this.exp_v2 = "0";
	}
} // end class
