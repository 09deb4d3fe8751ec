// Stand-in for NGUI (Tasharen's UI kit): the roots, widgets, buttons and event delegates the scripts use.
using System.Collections.Generic;
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	static readonly List<UIRoot> roots = new List<UIRoot>();
	// the live roots (destroyed or forgotten ones drop out)
	public static List<UIRoot> list { get { roots.RemoveAll(r => r == null); return roots; } }

	void OnEnable() { if (!roots.Contains(this)) roots.Add(this); }
	void OnDisable() { roots.Remove(this); }
	void OnDestroy() { roots.Remove(this); }
}

public class UIWidget : MonoBehaviour
{
	/// <summary>
	/// Only two of NGUI's nine pivots exist here.
	/// </summary>
	public enum Pivot { Center, BottomLeft }
	public Pivot pivot = Pivot.Center;	// where the widget's position sits on it
	public Color color = Color.white;
	public int width = 100, height = 100;
	public float alpha { get { return color.a; } set { color.a = value; } }
}

public class UILabel : UIWidget
{
	public string text = "";
	public int spacingX, spacingY;
}

public class UISprite : UIWidget
{
	public string spriteName = "";
	public float fillAmount = 1f;
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}

public class UIPanel : MonoBehaviour
{
	public float alpha = 1f;
}

public class UISlider : MonoBehaviour
{
	public float value;
}

public class UIPopupList : MonoBehaviour
{
	public List<string> items = new List<string>();
	public string value = "";
}

public class UIInput : MonoBehaviour
{
	public UILabel label;
	[SerializeField] string mValue = "";
	// NGUI shows the value on its label at once
	public string value { get { return mValue; } set { mValue = value; if (label != null) label.text = value; } }
}

public class UIButton : MonoBehaviour
{
	public List<EventDelegate> onClick = new List<EventDelegate>();
	public bool isEnabled = true;

	void OnClick()
	{
		if (!isEnabled) return;
		foreach (EventDelegate d in onClick.ToArray()) d.Execute();
	}
}

public class EventDelegate
{
	readonly MonoBehaviour target;
	readonly string methodName;

	public EventDelegate(MonoBehaviour target, string methodName) { this.target = target; this.methodName = methodName; }

	// the engine's message call: private or inherited methods too, errors logged as Unity does
	public void Execute() { Engine.Call(target, methodName); }
}
