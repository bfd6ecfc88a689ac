/*
 * Holds one skill's name, point value, level cap and sixteen experience thresholds.
 */
using UnityEngine;

public class SkillExpItem {
	public string name;
	public int point;
	public int maxlevel;
	public long[] exp = new long[16];
} // end class
