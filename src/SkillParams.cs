/*
 * Holds the fixed table of twelve skills, each with a name, a point value, a level cap and sixteen
 * experience thresholds. The constructor fills the entries in order, moving the index num forward
 * after each one. Each threshold row rises by a fixed step from its first value. The first eight
 * skills cap at level 16 and use all sixteen thresholds. The last four cap at 6, with slots 6 to
 * 15 set to zero.
 */
using UnityEngine;

public class SkillParams {
	/// <summary>
	/// Twelve slots, one per block below, the same count as the level array in SkillMasterPref.
	/// </summary>
	public SkillExpItem[] skill = new SkillExpItem [12];

	public SkillParams() {
		// num is the write cursor. It ends at 11, so each of the twelve slots is filled once.
		int num = 0;
		skill[num] = new SkillExpItem();
		skill[num].name = "魔法少女の心得";
		// A maxlevel of 16 matches the sixteen exp slots, so every threshold in this row is in
		// use.
		skill[num].maxlevel = 16;
		// Point values rise with each skill: 1, 2, 4, 8, 14, 18, 28, 42, 75, 120, 180, 200.
		skill[num].point = 1;
		// Thresholds step by 63 and 62 in turn, about 62.5 each: 25, 88, 150, up to 963 at index
		// 15.
		skill[num].exp[0] = 25;
		skill[num].exp[1] = 88;
		skill[num].exp[2] = 150;
		skill[num].exp[3] = 213;
		skill[num].exp[4] = 275;
		skill[num].exp[5] = 338;
		skill[num].exp[6] = 400;
		skill[num].exp[7] = 463;
		skill[num].exp[8] = 525;
		skill[num].exp[9] = 588;
		skill[num].exp[10] = 650;
		skill[num].exp[11] = 713;
		skill[num].exp[12] = 775;
		skill[num].exp[13] = 838;
		skill[num].exp[14] = 900;
		skill[num].exp[15] = 963;

		// Each later block repeats the same pattern: advance num, create a new SkillExpItem, then
		// set its fields.
		num++;
		skill[num] = new SkillExpItem();
		skill[num].name = "魔力覚醒";
		skill[num].maxlevel = 16;
		skill[num].point = 2;
		// Steps by 375 from 150: 150 + 15 × 375 = 5775 at index 15.
		skill[num].exp[0] = 150;
		skill[num].exp[1] = 525;
		skill[num].exp[2] = 900;
		skill[num].exp[3] = 1275;
		skill[num].exp[4] = 1650;
		skill[num].exp[5] = 2025;
		skill[num].exp[6] = 2400;
		skill[num].exp[7] = 2775;
		skill[num].exp[8] = 3150;
		skill[num].exp[9] = 3525;
		skill[num].exp[10] = 3900;
		skill[num].exp[11] = 4275;
		skill[num].exp[12] = 4650;
		skill[num].exp[13] = 5025;
		skill[num].exp[14] = 5400;
		skill[num].exp[15] = 5775;

		num++;
		skill[num] = new SkillExpItem();
		skill[num].name = "闇の遠吠え";
		skill[num].maxlevel = 16;
		skill[num].point = 4;
		// Steps by 1125 from 750, ending at 17625.
		skill[num].exp[0] = 750;
		skill[num].exp[1] = 1875;
		skill[num].exp[2] = 3000;
		skill[num].exp[3] = 4125;
		skill[num].exp[4] = 5250;
		skill[num].exp[5] = 6375;
		skill[num].exp[6] = 7500;
		skill[num].exp[7] = 8625;
		skill[num].exp[8] = 9750;
		skill[num].exp[9] = 10875;
		skill[num].exp[10] = 12000;
		skill[num].exp[11] = 13125;
		skill[num].exp[12] = 14250;
		skill[num].exp[13] = 15375;
		skill[num].exp[14] = 16500;
		skill[num].exp[15] = 17625;

		num++;
		skill[num] = new SkillExpItem();
		skill[num].name = "魔界との契約";
		skill[num].maxlevel = 16;
		skill[num].point = 8;
		// Steps by 3300 from 2200, ending at 51700.
		skill[num].exp[0] = 2200;
		skill[num].exp[1] = 5500;
		skill[num].exp[2] = 8800;
		skill[num].exp[3] = 12100;
		skill[num].exp[4] = 15400;
		skill[num].exp[5] = 18700;
		skill[num].exp[6] = 22000;
		skill[num].exp[7] = 25300;
		skill[num].exp[8] = 28600;
		skill[num].exp[9] = 31900;
		skill[num].exp[10] = 35200;
		skill[num].exp[11] = 38500;
		skill[num].exp[12] = 41800;
		skill[num].exp[13] = 45100;
		skill[num].exp[14] = 48400;
		skill[num].exp[15] = 51700;

		num++;
		skill[num] = new SkillExpItem();
		skill[num].name = "魔法少女のキッス";
		skill[num].maxlevel = 16;
		skill[num].point = 14;
		// The first value and the step are both 4500, so exp[n] is 4500 × (n + 1).
		skill[num].exp[0] = 4500;
		skill[num].exp[1] = 9000;
		skill[num].exp[2] = 13500;
		skill[num].exp[3] = 18000;
		skill[num].exp[4] = 22500;
		skill[num].exp[5] = 27000;
		skill[num].exp[6] = 31500;
		skill[num].exp[7] = 36000;
		skill[num].exp[8] = 40500;
		skill[num].exp[9] = 45000;
		skill[num].exp[10] = 49500;
		skill[num].exp[11] = 54000;
		skill[num].exp[12] = 58500;
		skill[num].exp[13] = 63000;
		skill[num].exp[14] = 67500;
		skill[num].exp[15] = 72000;

		num++;
		skill[num] = new SkillExpItem();
		skill[num].name = "邪神への祈り";
		skill[num].maxlevel = 16;
		skill[num].point = 18;
		// Likewise 8200 × (n + 1), ending at 131200.
		skill[num].exp[0] = 8200;
		skill[num].exp[1] = 16400;
		skill[num].exp[2] = 24600;
		skill[num].exp[3] = 32800;
		skill[num].exp[4] = 41000;
		skill[num].exp[5] = 49200;
		skill[num].exp[6] = 57400;
		skill[num].exp[7] = 65600;
		skill[num].exp[8] = 73800;
		skill[num].exp[9] = 82000;
		skill[num].exp[10] = 90200;
		skill[num].exp[11] = 98400;
		skill[num].exp[12] = 106600;
		skill[num].exp[13] = 114800;
		skill[num].exp[14] = 123000;
		skill[num].exp[15] = 131200;

		num++;
		skill[num] = new SkillExpItem();
		skill[num].name = "魔女の審判";
		skill[num].maxlevel = 16;
		skill[num].point = 28;
		// Steps by 13600 from 17000, ending at 221000.
		skill[num].exp[0] = 17000;
		skill[num].exp[1] = 30600;
		skill[num].exp[2] = 44200;
		skill[num].exp[3] = 57800;
		skill[num].exp[4] = 71400;
		skill[num].exp[5] = 85000;
		skill[num].exp[6] = 98600;
		skill[num].exp[7] = 112200;
		skill[num].exp[8] = 125800;
		skill[num].exp[9] = 139400;
		skill[num].exp[10] = 153000;
		skill[num].exp[11] = 166600;
		skill[num].exp[12] = 180200;
		skill[num].exp[13] = 193800;
		skill[num].exp[14] = 207400;
		skill[num].exp[15] = 221000;

		num++;
		skill[num] = new SkillExpItem();
		skill[num].name = "裁きの雷火";
		skill[num].maxlevel = 16;
		skill[num].point = 42;
		// Steps by 24800 from 31000, ending at 403000.
		skill[num].exp[0] = 31000;
		skill[num].exp[1] = 55800;
		skill[num].exp[2] = 80600;
		skill[num].exp[3] = 105400;
		skill[num].exp[4] = 130200;
		skill[num].exp[5] = 155000;
		skill[num].exp[6] = 179800;
		skill[num].exp[7] = 204600;
		skill[num].exp[8] = 229400;
		skill[num].exp[9] = 254200;
		skill[num].exp[10] = 279000;
		skill[num].exp[11] = 303800;
		skill[num].exp[12] = 328600;
		skill[num].exp[13] = 353400;
		skill[num].exp[14] = 378200;
		skill[num].exp[15] = 403000;

		num++;
		skill[num] = new SkillExpItem();
		skill[num].name = "魔女の吐息";
		// From this skill on the cap is 6, so only exp[0] to exp[5] carry thresholds.
		skill[num].maxlevel = 6;
		skill[num].point = 75;
		// Steps by 60640: 75800 + 5 × 60640 = 379000.
		skill[num].exp[0] = 75800;
		skill[num].exp[1] = 136440;
		skill[num].exp[2] = 197080;
		skill[num].exp[3] = 257720;
		skill[num].exp[4] = 318360;
		skill[num].exp[5] = 379000;
		// Slots past the cap are set to zero, the same value a new long array already holds.
		skill[num].exp[6] = 0;
		skill[num].exp[7] = 0;
		skill[num].exp[8] = 0;
		skill[num].exp[9] = 0;
		skill[num].exp[10] = 0;
		skill[num].exp[11] = 0;
		skill[num].exp[12] = 0;
		skill[num].exp[13] = 0;
		skill[num].exp[14] = 0;
		skill[num].exp[15] = 0;

		num++;
		skill[num] = new SkillExpItem();
		skill[num].name = "魔王の眼光";
		skill[num].maxlevel = 6;
		skill[num].point = 120;
		// Steps by 60000 from 120000, ending at 420000.
		skill[num].exp[0] = 120000;
		skill[num].exp[1] = 180000;
		skill[num].exp[2] = 240000;
		skill[num].exp[3] = 300000;
		skill[num].exp[4] = 360000;
		skill[num].exp[5] = 420000;
		skill[num].exp[6] = 0;
		skill[num].exp[7] = 0;
		skill[num].exp[8] = 0;
		skill[num].exp[9] = 0;
		skill[num].exp[10] = 0;
		skill[num].exp[11] = 0;
		skill[num].exp[12] = 0;
		skill[num].exp[13] = 0;
		skill[num].exp[14] = 0;
		skill[num].exp[15] = 0;

		num++;
		skill[num] = new SkillExpItem();
		skill[num].name = "肉体の解放";
		skill[num].maxlevel = 6;
		skill[num].point = 180;
		// Steps by 163000 from 203750, ending at 1018750.
		skill[num].exp[0] = 203750 ;
		skill[num].exp[1] = 366750 ;
		skill[num].exp[2] = 529750 ;
		skill[num].exp[3] = 692750 ;
		skill[num].exp[4] = 855750 ;
		skill[num].exp[5] = 1018750 ;
		skill[num].exp[6] = 0;
		skill[num].exp[7] = 0;
		skill[num].exp[8] = 0;
		skill[num].exp[9] = 0;
		skill[num].exp[10] = 0;
		skill[num].exp[11] = 0;
		skill[num].exp[12] = 0;
		skill[num].exp[13] = 0;
		skill[num].exp[14] = 0;
		skill[num].exp[15] = 0;

		num++;
		skill[num] = new SkillExpItem();
		skill[num].name = "地獄への導き";
		skill[num].maxlevel = 6;
		skill[num].point = 200;
		// Steps by 1241250 from 827500, ending at 7033750, the largest value in the table.
		skill[num].exp[0] = 827500;
		skill[num].exp[1] = 2068750;
		skill[num].exp[2] = 3310000;
		skill[num].exp[3] = 4551250;
		skill[num].exp[4] = 5792500;
		skill[num].exp[5] = 7033750;
		skill[num].exp[6] = 0;
		skill[num].exp[7] = 0;
		skill[num].exp[8] = 0;
		skill[num].exp[9] = 0;
		skill[num].exp[10] = 0;
		skill[num].exp[11] = 0;
		skill[num].exp[12] = 0;
		skill[num].exp[13] = 0;
		skill[num].exp[14] = 0;
		skill[num].exp[15] = 0;
	}
} // end class
