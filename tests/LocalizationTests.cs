using UnityEngine;
using Xunit;

// Registered labels show the table's text in Language, follow
// reLocalization, and the language is remembered in PlayerPrefs across a restart.
public class LocalizationTests : SceneTest
{
	// A scene: the PicnicSystem object with the localization part method.
	static PS_NGUI_Localization____PartMethod Scene()
	{
		EngineHost.Build(() => new GameObject("PicnicSystem").AddComponent<PicnicSystem>().gameObject
			.AddComponent<PS_NGUI_Localization____PartMethod>());
		EngineHost.Step();
		return PM<PS_NGUI_Localization____PartMethod>();
	}

	static UILabel Label(GameObject panel, string name, string text)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = panel.transform;
		UILabel label = go.AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	[Fact]
	public void RegisteredLabelsFollowTheLanguageAndItIsRemembered()
	{
		PS_NGUI_Localization____PartMethod local = Scene();
		GameObject panel = new GameObject("NGUI_ExitWindow_Panel");
		UILabel exit = Label(panel, "exitButton", "");
		UILabel other = Label(panel, "Score", "12");

		// Registering applies the current language at once; a label with no entry keeps its text.
		local.reg_AllLabel_fromTopPanel(panel);
		Assert.Equal(SystemLanguage.English, local.Language);
		Assert.Equal("Exit", exit.text);
		Assert.Equal("12", other.text);		// no entry: left alone

		local.reLocalization(SystemLanguage.Korean);
		Assert.Equal("종료", exit.text);
		// Line spacing follows the language as well as the text.
		Assert.Equal(local.get_Spacing(SystemLanguage.Korean).Y, exit.spacingY);
		Assert.Equal("12", other.text);

		EngineHost.Reset();
		local = Scene();
		// The language comes back from PlayerPrefs after the reset; Korean is index 1.
		Assert.Equal(SystemLanguage.Korean, local.Language);
		Assert.Equal(1, local.get_Index());
		panel = new GameObject("NGUI_ExitWindow_Panel");
		exit = Label(panel, "exitButton", "");
		local.reg_AllLabel_fromTopPanel(panel);
		// A label registered later gets the remembered language straight away.
		Assert.Equal("종료", exit.text);
	}
}
