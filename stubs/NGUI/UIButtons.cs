// Stand-in for NGUI's UIButton and UIToggle: colour settings, the enabled state and the click wiring.
// NGUI delivers a tap as the message OnClick to every script on the object; these react to it.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public Color defaultColor = Color.white;
	public Color hover = new Color(0.88f, 0.78f, 0.59f, 1f);
	public Color pressed = new Color(0.72f, 0.64f, 0.48f, 1f);
	public Color disabledColor = Color.gray;
	public List<EventDelegate> onClick = new List<EventDelegate>();

	private bool isEnabledValue = true;
	public bool isEnabled { get { return isEnabledValue; } set { isEnabledValue = value; } }

	public void OnClick()
	{
		if (enabled && isEnabled) EventDelegate.Execute(onClick);
	}
}

public class UIToggle : MonoBehaviour
{
	public bool value;

	public void OnClick()
	{
		if (!enabled) return;
		value = !value;
	}
}
