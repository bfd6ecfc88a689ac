// Stand-in for NGUI's widgets (UIWidget, UISprite, UILabel, UITexture), UIGrid and UIPanel: the values
// the scripts set and read (alpha, colour, size, sprite name, text, texture, grid layout, clip region);
// nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	private Color colorValue = Color.white;
	public int width = 100;
	public int height = 100;

	public Color color { get { return colorValue; } set { colorValue = value; } }

	// The colour's alpha, as in NGUI.
	public float alpha { get { return colorValue.a; } set { colorValue.a = value; } }
}

public class UISprite : UIWidget
{
	public string spriteName;
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}

// Lays its children out in rows of maxPerLine (0: one column): child i at
// x = (i % maxPerLine) * cellWidth, y = -(i / maxPerLine) * cellHeight.
public class UIGrid : MonoBehaviour
{
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public int maxPerLine;

	public void AddChild(Transform child)
	{
		if (child == null) return;
		if (child.parent != transform) child.parent = transform;
		Reposition();
	}

	public void Reposition()
	{
		int index = 0;
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform child = transform.GetChild(i);
			if (child == null) continue;
			int column = maxPerLine > 0 ? index % maxPerLine : 0;
			int row = maxPerLine > 0 ? index / maxPerLine : index;
			child.localPosition = new Vector3(column * cellWidth, -row * cellHeight, child.localPosition.z);
			index++;
		}
	}
}

public class UIPanel : MonoBehaviour
{
	// Clip centre (x, y) and size (z = width, w = height).
	public Vector4 baseClipRegion;
}
