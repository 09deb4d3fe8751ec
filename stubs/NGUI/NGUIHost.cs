// Stand-in for NGUI's input camera and the screen: the host clicks, presses and types into widgets,
// and Dump prints the active widgets under the live UIRoots (the plain renderer).
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

public static class NGUIHost
{
	// NGUI sends OnClick to the object; a UIButton there runs its onClick while enabled
	public static void Click(GameObject go) { go.SendMessage("OnClick"); }

	public static void Press(GameObject go, bool pressed) { go.SendMessage("OnPress", pressed); }

	public static void Input(GameObject go, string text) { go.GetComponent<UIInput>().value = text; }

	public static void Popup(GameObject go, string item) { go.GetComponent<UIPopupList>().value = item; }

	/// <summary>
	/// The value is stored as given, with no clamping and no onChange callbacks, whereas NGUI's
	/// slider value setter clamps to 0..1 and runs onChange.
	/// </summary>
	public static void Slider(GameObject go, float value) { go.GetComponent<UISlider>().value = value; }

	public static string Dump()
	{
		StringBuilder sb = new StringBuilder();
		foreach (UIRoot root in UIRoot.list.ToArray())
		{
			if (!root.gameObject.activeInHierarchy) continue;
			foreach (MonoBehaviour c in root.GetComponentsInChildren<MonoBehaviour>(false))
			{
				string s = Describe(c);
				if (s != null) sb.Append(Path(c.transform)).Append("  ").Append(s).Append('\n');
			}
		}
		return sb.ToString();
	}

	static string Describe(MonoBehaviour c)
	{
		switch (c)
		{
			case UILabel l: return "label \"" + l.text.Replace("\n", "\\n") + "\" alpha=" + F(l.alpha);
			case UISprite s: return "sprite " + s.spriteName + " fill=" + F(s.fillAmount) + " alpha=" + F(s.alpha);
			case UITexture t: return "texture " + Name(t.mainTexture) + " alpha=" + F(t.alpha);
			case UIPanel p: return "panel alpha=" + F(p.alpha);
			case UIButton b: return b.isEnabled ? "button" : "button (disabled)";
			case UISlider sl: return "slider value=" + F(sl.value);
			case UIPopupList pl: return "popup \"" + pl.value + "\" of [" + string.Join(", ", pl.items) + "]";
			case UIInput i: return "input \"" + i.value + "\"";
		}
		return null;
	}

	static string Path(Transform t)
	{
		List<string> names = new List<string>();
		for (; t != null; t = t.parent) names.Insert(0, t.name);
		return string.Join("/", names);
	}

	static string Name(Texture t) { return t == null ? "none" : !string.IsNullOrEmpty(t.name) ? t.name : t.width + "x" + t.height; }

	static string F(float f) { return f.ToString("0.##", CultureInfo.InvariantCulture); }
}
