/*
 * Builds the 24-entry treasure table. Each entry gets the sprite name hihou_sprite_ plus its index
 * and a rank by block of eight: 0 to 7 normal, 8 to 15 rare, 16 to 23 super rare. HIHOU_MAX is the
 * array length, so valid indices stop at 23.
 */
using UnityEngine;

public class HihouParams
{
	public const int HIHOU_MIN = 0;
	public const int HIHOU_MAX = 24;
	public const int HIHOU_NORMAL	= 0;
	public const int HIHOU_RARE 	= 1;
	public const int HIHOU_SUPER_RARE	= 2;

	public HihouParams.HihouItem[] hihou = new HihouParams.HihouItem[HIHOU_MAX];

	public HihouParams ()
	{
		for (int ii = 0; ii < this.hihou.Length; ii++) {
			this.hihou [ii] = new HihouParams.HihouItem ();
			this.hihou [ii].spriteName = "hihou_sprite_" + ii.ToString ();
			if (ii < 8) {
				this.hihou [ii].rank = HihouParams.HIHOU_NORMAL;
			} else if (ii >= 8 && ii < 16) {
				this.hihou [ii].rank = HihouParams.HIHOU_RARE;
			} else {
				this.hihou [ii].rank = HihouParams.HIHOU_SUPER_RARE;
			}
		}
	}
	
	public class HihouItem
	{
		public string name;
		public string spriteName;
		public bool flg;
		public int rank;
	}
}
