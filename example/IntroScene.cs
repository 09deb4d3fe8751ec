// What the scene RFC_Init holds: the game's parts with the intro operator, the main camera, and the intro's UI prefabs.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds the intro level by making the shared assets first, since Game and Intro read their UIRoot
/// and Gold from them. It then adds the PicnicSystem parts object with a web scene part, hands the
/// intro operator its NGUI_IntroScene prefab, and adds the main camera. Intro fills that prefab
/// with two screens made by Screen, one stage set per row of the shared stage table, and the panel
/// prefabs it opens, including the menu from MainMenu. Some panel objects are handed to two owners
/// instead of being built twice.
/// </summary>
public static class IntroScene
{
	public static void Build()
	{
		// Make must run before Game, which reads the UIRoot, items, characters and stage files
		// from s.
		Scenes.Shared s = Scenes.Shared.Make();
		GameObject g = Scenes.Game(s);
		WebScene.AddTo(g);
		// The intro operator keeps the finished NGUI_IntroScene prefab that Intro returns.
		Scenes.Part<PS_IntroOperator____PartMethod>(g).IntroNGUI = Intro(s);
		Scenes.Camera();
	}

	/// <summary>The NGUI_IntroScene prefab and everything it opens.</summary>
	static GameObject Intro(Scenes.Shared s)
	{
		NGUI_IntroScene intro = Scenes.Add<NGUI_IntroScene>("NGUI_IntroScene");
		intro.prefab_Landscape = Screen("Landscape");
		intro.prefab_Portrait = Screen("Portrait");
		intro.Gold_iBD = s.Gold;
		intro.baesInventory_Prefix = Scenes.Shared.BaseInventory;
		// One set per row of the stage table: the two rows give two sets. For the row {
		// "Forest_Boss", "Forest", "Forest_Boss" } the set gets texture "Back_Forest_Boss", label
		// "Forest_Boss", section "Forest" and scene "Forest_Boss".
		intro.StageSets = new NGUI_IntroScene__StageSet[Scenes.Shared.Stages.GetLength(0)];
		for (int i = 0; i < intro.StageSets.Length; i++)
		{
			intro.StageSets[i] = new NGUI_IntroScene__StageSet {
				BackTexture = new Texture2D(1, 1) { name = "Back_" + Scenes.Shared.Stages[i, 0] },
				localPanelName = "StageTitle", localLabelName = Scenes.Shared.Stages[i, 0],
				sceneDecareSectionName = Scenes.Shared.Stages[i, 1], SceneDecareName = Scenes.Shared.Stages[i, 2] };
		}

		// This one CheckNet object is kept for the grant panel too, so both point at the same
		// prefab.
		GameObject checkNet = Scenes.Panel<NGUI_CheckNet_Panel, UI_Linker__NGUI_CheckNet_Panel>("NGUI_CheckNet_Panel", "CheckButton=OK", "Message=Check the network connection.").gameObject;
		intro.prefab_CheckNet = checkNet;

		NGUI_Sell_Panel sell = Scenes.Panel<NGUI_Sell_Panel, UI_Linker__NGUI_Sell_Panel>("NGUI_Sell_Panel", "Button_Done=Sell", "Button_Cancel=Cancel");
		sell.Gold_iBD = s.Gold;
		UI_Linker__NGUI_Sell_Panel sellUI = sell.prefab_UI_Linker.GetComponent<UI_Linker__NGUI_Sell_Panel>();
		// Widgets makes each linker field its own child, so the quantity input is linked to its
		// label here.
		sellUI.Input_Qty.label = sellUI.Label_Qty;
		intro.prefab_SellObj = sell.gameObject;

		NGUI_Grant_Panel grant = Scenes.Panel<NGUI_Grant_Panel, UI_Linker__NGUI_Grant_Panel>("NGUI_Grant_Panel", "Button_Done=Grant", "Button_Cancel=Cancel");
		grant.prefab_CheckNet = checkNet;
		intro.prefab_GrantObj = grant.gameObject;

		NGUI_Enchant_Panel enchant = Scenes.Panel<NGUI_Enchant_Panel, UI_Linker__NGUI_Enchant_Panel>("NGUI_Enchant_Panel", "Button_Done=Enchant", "Button_Cancel=Cancel");
		enchant.iBD_Gold = s.Gold;
		// Set reaches private fields by reflection; each sound is a child of the enchant object
		// with an empty clip carrying its name.
		Scenes.Set(enchant, "as_Success", Sound("Success", enchant.gameObject));
		Scenes.Set(enchant, "as_Failure", Sound("Failure", enchant.gameObject));
		enchant.prefab_EnchantingObj = Scenes.Panel<NGUI_Enchanting_Panel, UI_Linker__NGUI_Enchanting_Panel>("NGUI_Granting_Panel", "Message=Enchanting...").gameObject;
		NGUI_Cant_Enchant cant = Scenes.Panel<NGUI_Cant_Enchant, UI_Linker__NGUI_Cant_Enchant>("NGUI_Cant_Enchant", "Checkbutton=OK", "Message=Not enough gold to enchant.");
		// Points at the same linker prefab that Panel stored in prefab_UI_Linker.
		cant.prefab_CantEnchantObj = cant.prefab_UI_Linker;
		enchant.prefab_cantEncantObj = cant.gameObject;
		intro.prefab_EnchantObj = enchant.gameObject;

		NGUI_Carrer_Panel carrer = Scenes.Panel<NGUI_Carrer_Panel, UI_Linker__NGUI_Carrer_Panel>("NGUI_Carrer_Panel", "Cancel_Button=Cancel");
		carrer.Gold_iBD = s.Gold;
		// This shortage panel is given to both the career panel and the intro
		// (prefab_goldShortageObj).
		GameObject goldShortage = Scenes.Panel<NGUI_GoldShortage_Panel, UI_Linker__NGUI_GoldShortage_Panel>("NGUI_GoldShortage_Panel", "checkButton=OK", "Message=Not enough gold.").gameObject;
		carrer.prefab_GoldShortageObj = goldShortage;
		carrer.prefab_LevelShortageObj = Scenes.Panel<NGUI_LevelShortage_Panel, UI_Linker__NGUI_LevelShortage_Panel>("NGUI_LevelShortage_Panel", "checkButton=OK", "Message=Level too low.").gameObject;
		UI_Linker__NGUI_Carrer_Panel carrerUI = carrer.prefab_UI_Linker.GetComponent<UI_Linker__NGUI_Carrer_Panel>();
		// Widgets puts every widget directly under the linker root, so the labels and the second
		// button are moved under their parents here.
		carrerUI.career_1_Label.transform.parent = carrerUI.Change_1_Button.transform;
		carrerUI.Change_2_Button.transform.parent = carrerUI.Change_2_Button_MainPanel.transform;
		carrerUI.career_2_Label.transform.parent = carrerUI.Change_2_Button.transform;
		intro.prefab_CarrerChange = carrer.gameObject;
		intro.prefab_goldShortageObj = goldShortage;

		intro.prefab_MainMenuObj = MainMenu().gameObject;
		// Registered as a prefab only after every field above is set.
		return EngineHost.Prefab(intro.gameObject);
	}

	/// <summary>The main menu, and the windows it opens.</summary>
	public static NGUI_MainMenu_Panel MainMenu()
	{
		NGUI_MainMenu_Panel menu = Scenes.Panel<NGUI_MainMenu_Panel, UI_Linker__NGUI_MainMenu_Panel>("NGUI_MainMenu_Panel",
			"toIntroButton=To Intro", "ExitButton=Exit", "OptionButton=Option");
		UI_Linker__NGUI_MainMenu_Panel menuUI = menu.prefab_UI_Linker.GetComponent<UI_Linker__NGUI_MainMenu_Panel>();
		// Moves the button under its panel, since Widgets leaves it directly under the linker
		// root.
		menuUI.toIntroButton.transform.parent = menuUI.IntroPanel.transform;

		menu.prefab_toIntroWindow_PanelObj = Scenes.Panel<NGUI_toIntro_Panel, UI_Linker__NGUI_toIntro_Panel>("NGUI_toIntro_Panel",
			"cancelButton=Cancel", "okButton=OK", "Message=Return to the intro?").gameObject;
		menu.prefab_ExitWindow_PanelObj = Scenes.Panel<NGUI_ExitWindow_Panel, UI_Linker__NGUI_ExitWindow_Panel>("NGUI_ExitWindow_Panel",
			"cancelButton=Cancel", "exitButton=Exit", "Message=Quit the game?").gameObject;

		NGUI_Option_Panel option = Scenes.Panel<NGUI_Option_Panel, UI_Linker__NGUI_Option_Panel>("NGUI_Option_Panel",
			"Button_Cancel=Cancel", "Button_Apply=Apply", "Button_Done=Done");
		// The option data and the popup both come from Scenes.Languages in the same order, so
		// popup entry i names LanguageListSet[i], as "English" or "Korean".
		option.LanguageListSet = Scenes.Languages;
		UIPopupList popup = option.prefab_UI_Linker.GetComponent<UI_Linker__NGUI_Option_Panel>().LanguagePopupList;
		popup.items = new List<string>(System.Array.ConvertAll(Scenes.Languages, l => l.ToString()));
		menu.prefab_Option_PanelObj = option.gameObject;
		return menu;
	}

	static AudioSource Sound(string name, GameObject parent)
	{
		// The name is used both for the object under parent and for its clip.
		AudioSource a = Scenes.Add<AudioSource>(name, parent);
		a.clip = new AudioClip();
		a.clip.name = name;
		return a;
	}

	/// <summary>
	/// The intro's screen (landscape or portrait): one object with its five UI_Linkers, their widgets in the tab panels
	/// (stage select, inventory, career), the character select and the tab buttons beside them.
	/// </summary>
	static GameObject Screen(string shape)
	{
		// One root per shape, for example "NGUI_IntroScene_Portrait", whose frame sprite is named
		// after the shape.
		GameObject root = Scenes.Obj("NGUI_IntroScene_" + shape);
		Scenes.Add<UISprite>("Frame", root).spriteName = shape;

		var stage = root.AddComponent<UI_Linker__StageSelect__NGUI_IntroScene>();
		// With n 0 any array field of this linker gets an empty array; only the named fields and
		// captions make widgets.
		var w = Scenes.Widgets(root, stage, 0, "ss_PlayGameButton=Play", "Button_IndexPreview=◀", "Button_IndexNext=▶", "Button_Alone=Alone", "Button_Togher=Together");
		Scenes.Nest(w, "StageSelect_MainPanel", "texture_StageSelectBack", "ss_PlayGameButton", "StageTitle_Label", "Button_IndexPreview", "Button_IndexNext", "IndexLabel", "SupporterPanel");
		Scenes.Nest(w, "SupporterPanel", "Button_Alone", "Button_Togher");
		// The supporter choice starts hidden.
		w["SupporterPanel"].SetActive(false);

		var tabs = root.AddComponent<UI_Linker__TabButtons__NGUI_IntroScene>();
		// The tab widgets go under their own "Tabs" child instead of the screen root.
		w = Scenes.Widgets(Scenes.Obj("Tabs", root), tabs, 0, "stageButton=Stage", "CareerChangeButton=Career", "InventoryButtonButton=Inventory", "enchantButton=Enchant");
		Scenes.Nest(w, "stageButton", "StageButtonSprite");
		Scenes.Nest(w, "CareerChangeButton", "CareerChangeButtonSprite");
		Scenes.Nest(w, "InventoryButtonButton", "InventoryButtonSprite");
		Scenes.Nest(w, "enchantButton", "EnchantButtonSprite");
		w["StageButtonSprite"].SetActive(false);
		w["enchantButton"].SetActive(false);

		var inv = root.AddComponent<UI_Linker__Inventory__NGUI_IntroScene>();
		// n 15 gives each array field 15 widgets named field_0 to field_14; the loop below nests
		// them by those names, so its bound must stay equal to n or the name lookup fails.
		w = Scenes.Widgets(root, inv, 15, "iveIndexer_LeftArrow=◀", "iveIndexer_RightArrow=▶", "Button_TakeOff=Take Off",
			"equipButton=Equip", "grantButton=Grant", "enchantButton=Enchant", "sellButton=Sell");
		Scenes.Nest(w, "Inventory_MainPanelObj", "iveIndexer_RightArrow", "iveIndexer_LeftArrow", "iveIndexer_Label", "EquippedHallSprite",
			"EquippedHall_EnchantLabel", "Button_TakeOff", "DetailViewMainPanel", "Label_GoldNumber");
		for (int i = 0; i < 15; i++)
		{
			string b = "iveHall_IconsButton_" + i;
			Scenes.Nest(w, b, "iveHall_IconsSprites_" + i, "iveHall_IconsOutlineSprites_" + i, "iveHall_CountLabels_" + i, "iveHall_EnchantLabels_" + i);
			Scenes.Nest(w, "Inventory_MainPanelObj", b);
		}
		Scenes.Nest(w, "DetailViewMainPanel", "DetailViewIconSprite", "DetailViewNameLabel", "DetailViewEnchantLabel", "ItemCountLabel",
			"equipButton_Panel", "grantButton_Panel", "enchantButton_Panel", "sellButton");
		Scenes.Nest(w, "equipButton_Panel", "equipButton");
		Scenes.Nest(w, "grantButton_Panel", "grantButton");
		Scenes.Nest(w, "enchantButton_Panel", "enchantButton");
		// The inventory, like the career panel below, starts hidden behind its tab.
		w["Inventory_MainPanelObj"].SetActive(false);

		var career = root.AddComponent<UI_Linker__CarrerChange__NGUI_IntroScene>();
		// Four career slots; the loop bound below must match this n for the same reason.
		w = Scenes.Widgets(root, career, 4);
		for (int i = 0; i < 4; i++)
		{
			Scenes.Nest(w, "Buttons_" + i, "ButtonShines_" + i, "Labels_" + i, "Outlines_" + i);
			Scenes.Nest(w, "MainPanelObj", "Buttons_" + i);
		}
		w["MainPanelObj"].SetActive(false);

		var select = root.AddComponent<UI_Linker__CharacterSelect__NGUI_IntroScene>();
		// The character select buttons go under their own child object.
		Scenes.Widgets(Scenes.Obj("CharacterSelect", root), select, 0, "previewButton=◀", "nextButton=▶");
		return EngineHost.Prefab(root);
	}
}
