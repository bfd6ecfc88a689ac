/*
 * Builds and clears the scrolling skill list. createSkillItemList loads the saved skill prefs,
 * shows the current point total and creates one row per skill from prefabItem. The rows stack
 * downward from headerSpacerSize under the scroll anchor, and the footer margin is moved below the
 * last row. closeSkillItemList destroys every row but keeps the two margin objects. The list is
 * never cleared before it is built, so the caller must close it first.
 */
using UnityEngine;


public class ViewSkillUI : MonoBehaviour
{
    public GameObject prefabItem;
    public int        headerSpacerSize;

    public SkillMasterPref prefSkill;

    public void createSkillItemList(decimal nowExp){

        prefSkill = AppPrefController.loadSkillMasterPref();
        GameObject.Find("NowMpScore").GetComponent<UILabel>().text = prefSkill.nowPoint.ToString();

        SkillParams skillData = new SkillParams();
		GameObject pos    = GameObject.Find("ScrollViewSkillUIAnchor");

        float startY      = headerSpacerSize;
        float footerY     = 0.0f;

        for (int i = 0; i < skillData.skill.Length; i++) {
			GameObject item = (GameObject)Instantiate (prefabItem);
			item.transform.parent = pos.transform;
            // Rows step down by the sprite height. With height 100 and startY -290, row 0 sits at
            // -290 and row 1 at -390.
            item.transform.localPosition = new Vector3(15.0f, item.GetComponent<UISprite>().height * i * -1 + startY);
            // After the loop this holds the y just below the last row; three rows in the example
            // above give -590.
            footerY      = item.GetComponent<UISprite>().height * (i + 1) * -1 + startY;
			item.transform.localScale = new Vector3 (1, 1, 1);
            SkillItemButton skillBtn = item.GetComponent<SkillItemButton>();
            skillBtn.skill      = skillData.skill[i];
            // prefSkill.level must have at least as many entries as skillData.skill, or this
            // indexing throws.
            skillBtn.nowLevel   = prefSkill.level[i];
            skillBtn.skillIndex = i;
            // Row 0 has no previous skill, so its backIndexLevel stays at the prefab's value.
            if (i > 0) { skillBtn.backIndexLevel = prefSkill.level[  i - 1]; }
			item.transform.FindChild("ItemTitle").gameObject.GetComponent<UILabel> ().text = skillData.skill [i].name;
            skillBtn.checkEnable(nowExp);
        }
        pos.transform.FindChild("FooterMargin").gameObject.transform.localPosition = new Vector3(15.0f, footerY);
    }

	public void closeSkillItemList(){
		GameObject pos    = GameObject.Find("ScrollViewSkillUIAnchor");
		for (int i = pos.transform.childCount - 1; i >= 0; i--) {
			// The margins are kept because createSkillItemList moves FooterMargin and expects it
			// to exist on the next build.
			if (pos.transform.GetChild (i).name != "HeaderMargin" && pos.transform.GetChild (i).name != "FooterMargin") {
				Destroy (pos.transform.GetChild (i).gameObject);
			}
		}
	}
}
