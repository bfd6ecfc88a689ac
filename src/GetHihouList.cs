/*
 * Fills the GridHihou UIGrid with one prefab instance per index listed in the saved HihouPref
 * string. Each instance gets its rank and image sprites from the matching HihouParams entry. Once
 * at least one item has been added, the HentekoinNone label is hidden. Awake loads the data and
 * finds the grid, and Start builds the list.
 */
using UnityEngine;

public class GetHihouList : MonoBehaviour {
	public GameObject itenmPrefab ;
	private HihouPref pref;
	private HihouParams hihou;
	private UIGrid grid;

	public void  Awake ()
	{
		this.pref = AppPrefController.loadHihouPref ();
		this.hihou = new HihouParams ();

		this.grid = this.gameObject.transform.FindChild ("GridHihou").gameObject.GetComponent<UIGrid> ();
	}

	// Use this for initialization
	public void  Start ()
	{
		int count = 0;
		string[] getItems =  this.pref.getValue.Split (new char[] {
			','
		});

	
		foreach (string value in getItems) {
			// An empty entry, such as an empty string or a trailing comma, ends Start at once, so
			// the label step is skipped as well.
			if (value == string.Empty) {
				return;
			}

			GameObject item = (GameObject)GameObject.Instantiate (this.itenmPrefab);
			item.transform.parent = this.grid.transform;
			item.transform.localPosition = new Vector3 (0, 0);
			item.transform.localScale = new Vector3 (1, 1, 1);
			
			
			UISprite itemRank = item.transform.FindChild ("ItemRank").GetComponent<UISprite> ();
			itemRank.spriteName = "itemrank_" + this.hihou.hihou [int.Parse (value)].rank.ToString ();
			
			UISprite hihouImage = item.transform.FindChild ("HihouImage").GetComponent<UISprite> ();
			hihouImage.spriteName = this.hihou.hihou [int.Parse (value)].spriteName;
		
			
			this.grid.GetComponent<UIGrid> ().AddChild (item.transform);
			count++;
		}

		if (count > 0) {
			GameObject.Find ("HentekoinNone").GetComponent<UILabel> ().enabled = false;
		}
	}
}//CLASS END
