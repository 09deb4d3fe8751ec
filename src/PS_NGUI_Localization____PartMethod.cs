/*
 * Localizes NGUI labels from a tab-separated table in Resources. On the first lookup the table is
 * read into entries keyed "panel/label", each holding one text per SystemLanguage column.
 * reg_AllLabel_fromTopPanel matches labels by their panel's and their own object names, shows them
 * and remembers them. reLocalization saves a new language to PlayerPrefs and redraws every
 * remembered label. Letter spacing per language comes from the table's LabelSpace rows.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[PS_Maker_of_PartMethod("NGUI")]
public class PS_NGUI_Localization____PartMethod : PS_PartMethod
{
	public const string LanguageKey = "Language";
	public const string SpacePanel = "LabelSpace";

	public string TableName = "PS_NGUI_Localization";
	public SystemLanguage Language = SystemLanguage.English;	// 저장된 언어가 없을 때.
	public SystemLanguage[] LanguageList = new SystemLanguage[]{ SystemLanguage.English, SystemLanguage.Korean };

	Dictionary<string, PS_NGUI_Localization____Data> Table;
	List<KeyValuePair<UILabel, PS_NGUI_Localization____Data>> RegLabels = new List<KeyValuePair<UILabel, PS_NGUI_Localization____Data>>();

	#region Life_Cycle_PM
	void Awake()
	{
		// The saved text must be a SystemLanguage name, as reLocalization writes it; any other
		// text makes Enum.Parse throw.
		if (PlayerPrefs.HasKey(LanguageKey))
			Language = (SystemLanguage)Enum.Parse(typeof(SystemLanguage), PlayerPrefs.GetString(LanguageKey));
	}

	public override void AllCreated () {}
	#endregion

	#region Table
	void Load_Table()
	{
		Table = new Dictionary<string, PS_NGUI_Localization____Data>();
		string[] lines = Resources.Load<TextAsset>(TableName).text.Replace("\r", "").Split('\n');
		string[] head = lines[0].Split('\t');

		for (int i = 1; i < lines.Length; i++)
		{
			string[] cells = lines[i].Split('\t');
			// Rows with fewer than three cells are skipped, such as the empty string after a
			// trailing newline.
			if (cells.Length < 3) continue;

			PS_NGUI_Localization____Data data = new PS_NGUI_Localization____Data();
			for (int c = 2; c < cells.Length; c++)
				data.DataDic[(SystemLanguage)Enum.Parse(typeof(SystemLanguage), head[c])] = cells[c];

			// A repeated panel/label pair overwrites the earlier row.
			Table[cells[0] + "/" + cells[1]] = data;
		}
	}

	// 없으면 null.
	public PS_NGUI_Localization____Data get_Data(string _topPanel, string _labelName)
	{
		// The table loads lazily, so TableName must be set before the first lookup.
		if (Table == null) Load_Table();

		PS_NGUI_Localization____Data data;
		Table.TryGetValue(_topPanel + "/" + _labelName, out data);
		return data;
	}

	public PS_NGUI_Localization____LabelSpace get_Spacing(SystemLanguage _lang)
	{
		PS_NGUI_Localization____LabelSpace space = new PS_NGUI_Localization____LabelSpace();
		// Expects rows LabelSpace/X and LabelSpace/Y that hold integers for the language asked
		// for.
		space.X = int.Parse(get_Data(SpacePanel, "X").DataDic[_lang]);
		space.Y = int.Parse(get_Data(SpacePanel, "Y").DataDic[_lang]);
		return space;
	}

	// NGUI_Option_Panel 의 팝업 순서.
	public int get_Index()
	{
		// Gives -1 when Language is not in LanguageList.
		return Array.IndexOf(LanguageList, Language);
	}
	#endregion

	#region Label
	// 패널 아래 항목이 있는 모든 라벨 : 지금 언어로 보이고, 언어 변경을 따른다.
	public void reg_AllLabel_fromTopPanel(GameObject _panel)
	{
		// Inactive labels are included because of the true argument. Only labels that have a table
		// row are registered and shown.
		foreach (UILabel label in _panel.GetComponentsInChildren<UILabel>(true))
		{
			PS_NGUI_Localization____Data data = get_Data(_panel.name, label.gameObject.name);
			if (data == null) continue;

			RegLabels.Add(new KeyValuePair<UILabel, PS_NGUI_Localization____Data>(label, data));
			show_Label(label, data);
		}
	}

	public void reLocalization(SystemLanguage _lang)
	{
		Language = _lang;
		PlayerPrefs.SetString(LanguageKey, _lang.ToString());
		PlayerPrefs.Save();

		// Unity's == treats a destroyed UILabel as null, so labels destroyed along with their
		// panels are dropped here.
		RegLabels.RemoveAll(pair => pair.Key == null);	// 사라진 라벨.
		foreach (KeyValuePair<UILabel, PS_NGUI_Localization____Data> pair in RegLabels)
			show_Label(pair.Key, pair.Value);
	}

	void show_Label(UILabel _label, PS_NGUI_Localization____Data _data)
	{
		// Spacing is looked up again for each label, using Language as it is at this call; the row
		// needs a cell for that language.
		PS_NGUI_Localization____LabelSpace space = get_Spacing(Language);
		_label.text = _data.DataDic[Language];
		_label.spacingX = space.X;
		_label.spacingY = space.Y;
	}
	#endregion
}

public class PS_NGUI_Localization____Data
{
	public Dictionary<SystemLanguage, string> DataDic = new Dictionary<SystemLanguage, string>();
}

public class PS_NGUI_Localization____LabelSpace
{
	public int X;
	public int Y;
}
