// The jobs of the intro scene RFC_Init, driven through the scene the example builds, as a player clicks.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Kind = PS_CharacterFileData____Data.CharacterTypeKind;

public class IntroTests : SceneTest
{
	/// <summary>
	/// Hall and OpenHall index BaseInventory_1's HallList with these, and each icon button carries
	/// the same index, as in iveHall_IconsButton_7.
	/// </summary>
	const int Potion = 7, Knuckle = 4;	// the base inventory's halls: gold, a weapon of each kind, potions

	static void Start() { Host.Start(); }
	/// <summary>
	/// Reloads the intro level on the same engine and save folder; in these ten frames the part
	/// methods read the files back, which is how the tests prove that something was saved.
	/// </summary>
	static void Restart() { EngineHost.LoadLevel(Scenes.Intro); EngineHost.Step(10); }
	static string Sprite(string name) { return EngineHost.Find(name).GetComponent<UISprite>().spriteName; }
	/// <summary>
	/// The tests treat this item's Count as the gold that is shown, 1000 at the start.
	/// </summary>
	static PS_ItemManager___Item Gold() { return PM<PS_InventorySystem____PartMethod>().get_havedHolder(0, 0).Contained_Item; }
	/// <summary>
	/// Null once the hall has been emptied, as the sell test checks.
	/// </summary>
	static PS_ItemManager___Item Hall(int i) { return PM<PS_InventorySystem____PartMethod>().get_Inventory("BaseInventory_1").HallList[i].Contained_Item; }

	static void OpenHall(int hall)
	{
		// The inventory tab has to be open first, because Click asserts that the hall's button can
		// be found.
		Click("InventoryButtonButton");
		Click("iveHall_IconsButton_" + hall);
	}

	// a character file with this much EXP (LV 10 from 4500)
	static void SetEXP(long exp)
	{
		// The last character loaded from file is the one changed, and Restart makes the scene load
		// the changed file.
		PS_StatusInitializer____MoveUnit mu = PM<PS_StatusInitializer____PartMethod>().Loaded_MUs_fromFile.Last();
		mu.used_cFData.EXP = exp;
		PM<PS_CharacterFileData____PartMethod>().save_to_OnceFile(mu.used_cFData);
		Restart();
	}

	[Fact]
	public void Start_ShowsStageSelectTabsAndMainMenu_InLanguage_ByScreenShape()
	{
		Start();
		Assert.Equal("Play", Text("ss_PlayGameButton"));
		Assert.Equal("Inventory", Text("InventoryButtonButton"));
		Assert.Equal("Option", Text("OptionButton"));
		Assert.Equal("Landscape", Sprite("Frame"));

		// SceneTest's default of 1280 by 720 is landscape; after the sizes are swapped, three
		// frames switch the frame to portrait while the labels keep their text.
		EngineHost.ScreenWidth = 720; EngineHost.ScreenHeight = 1280;
		EngineHost.Step(3);
		Assert.Equal("Portrait", Sprite("Frame"));
		Assert.Equal("Play", Text("ss_PlayGameButton"));

		// The language key in PlayerPrefs is picked up on the reload.
		PlayerPrefs.SetString(PS_NGUI_Localization____PartMethod.LanguageKey, "Korean");
		Restart();
		Assert.Equal("시작", Text("ss_PlayGameButton"));
		NoErrors();
	}

	[Fact]
	public void CharacterSelect_FirstStartMakesMichelle_ArrowsChangeTheCharacter()
	{
		Start();
		// With no save files, the first start makes one character and an inventory file named by
		// the same ID.
		string id = Path.GetFileNameWithoutExtension(Assert.Single(Directory.GetFiles(dir, "*.character")));
		Assert.True(File.Exists(Path.Combine(dir, id + ".inven")));
		Assert.Equal("Michelle", Text("Name_Label"));
		Assert.Equal(("1", "240", "32", "12"), (Text("LV_Value_Label"), Text("HP_Value_Label"), Text("AP_Value_Label"), Text("DP_Value_Label")));
		Assert.Equal("1/1", Text("indexLabel"));

		// The second character shows only after Restart. The arrows stop at the ends rather than
		// wrap: next at 2/2 leaves 2/2. The first name is read rather than assumed, and it must
		// come back after preview.
		PM<PS_CharacterFileData____PartMethod>().createCharacter(Kind.RFC_5_RookieSwordFighter);
		Restart();
		string first = Text("Name_Label");
		Click("nextButton");
		Assert.Equal("2/2", Text("indexLabel"));
		Assert.NotEqual(first, Text("Name_Label"));
		Click("nextButton");
		Assert.Equal("2/2", Text("indexLabel"));
		Click("previewButton");
		Assert.Equal("1/2", Text("indexLabel"));
		Assert.Equal(first, Text("Name_Label"));
		NoErrors();
	}

	[Fact]
	public void StageSelect_ArrowsMoveOverPlayableStages()
	{
		Start();
		// Only Forest is playable at first; after Forest is saved at level 2 and the scene
		// reloads, a second entry, Forest: Slime King, appears. The arrows stop at both ends.
		Assert.Equal(("Forest", "1 / 1"), (Text("StageTitle_Label"), Text("IndexLabel")));
		Click("Button_IndexNext");
		Assert.Equal("1 / 1", Text("IndexLabel"));

		PM<PS_StageFileData____PartMethod>().Save("Forest", 2);
		Restart();
		Click("Button_IndexNext");
		Assert.Equal(("Forest: Slime King", "2 / 2"), (Text("StageTitle_Label"), Text("IndexLabel")));
		Click("Button_IndexNext");
		Assert.Equal("2 / 2", Text("IndexLabel"));
		Click("Button_IndexPreview");
		Click("Button_IndexPreview");
		Assert.Equal("1 / 2", Text("IndexLabel"));
		NoErrors();
	}

	[Fact]
	public void Tabs_ShowTheirPanelAndHideTheOthers()
	{
		Start();
		Click("InventoryButtonButton");
		// Shown is Find != null, so each tab must leave only its own panel findable.
		Assert.True(Shown("Inventory_MainPanelObj"));
		Assert.False(Shown("StageSelect_MainPanel") || Shown("MainPanelObj"));
		Click("CareerChangeButton");
		Assert.True(Shown("MainPanelObj"));
		Assert.False(Shown("StageSelect_MainPanel") || Shown("Inventory_MainPanelObj"));
		Click("stageButton");
		Assert.True(Shown("StageSelect_MainPanel"));
		Assert.False(Shown("MainPanelObj") || Shown("Inventory_MainPanelObj"));
		NoErrors();
	}

	[Fact]
	public void Play_Alone_MovesToTheDeclaredStage()
	{
		Start();
		Click("ss_PlayGameButton");
		Click("Button_Alone");
		// The move takes three frames; Alone leaves SupporterIndex at -1, while Together below
		// sets it to 0.
		EngineHost.Step(3);
		Assert.Equal("RFC_Forest_Field", Application.loadedLevelName);
		Assert.Equal(-1, PS_SupporterLoader____PartMethod.SupporterIndex);
		NoErrors();
	}

	[Fact]
	public void Play_Together_ShowsTheAdThenMovesWithASupporter()
	{
		Start();
		Click("ss_PlayGameButton");
		Click("Button_Togher");
		EngineHost.Step(3);
		Assert.Equal("RFC_Forest_Field", Application.loadedLevelName);
		Assert.Equal(0, PS_SupporterLoader____PartMethod.SupporterIndex);
		NoErrors();
	}

	[Fact]
	public void Play_Together_WithNoAdId_ShowsCheckNet()
	{
		// With no ad game ID, set before Start, Together opens CheckNet instead of moving, and
		// CheckButton closes it.
		Scenes.AdsGameId = "";
		Start();
		Click("ss_PlayGameButton");
		Click("Button_Togher");
		Assert.True(Shown("NGUI_CheckNet_Panel"));
		Assert.Equal(Scenes.Intro, Application.loadedLevelName);
		Click("CheckButton");
		Assert.False(Shown("NGUI_CheckNet_Panel"));
		NoErrors();
	}

	[Fact]
	public void Inventory_ShowsBaseInventoriesHallDetailGoldAndEquippedWeapon()
	{
		Start();
		Click("InventoryButtonButton");
		Assert.Equal("1 / 2", Text("iveIndexer_Label"));
		Assert.Equal("1000", Text("Label_GoldNumber"));
		Assert.Equal("Icon_Leather_Mitt", Sprite("EquippedHallSprite"));
		Assert.Equal("Icon_Red_Potion", Sprite("iveHall_IconsSprites_" + Potion));

		Click("iveHall_IconsButton_" + Potion);
		// An item with no enchant or grant shows an empty enchant line; with Enchant 2 and Grant
		// 30 it reads +2, 30%.
		Assert.Equal(("Red Potion", "5", ""), (Text("DetailViewNameLabel"), Text("ItemCountLabel"), Text("DetailViewEnchantLabel")));
		Hall(Knuckle).Enchant = 2; Hall(Knuckle).Grant = 30;
		Click("iveHall_IconsButton_" + Knuckle);
		Assert.Equal(("Iron Knuckle", "+2, 30%"), (Text("DetailViewNameLabel"), Text("DetailViewEnchantLabel")));

		// Two clicks each way still read 2 / 2 and 1 / 2, so the indexer stops at the ends.
		Click("iveIndexer_RightArrow");
		Click("iveIndexer_RightArrow");
		Assert.Equal("2 / 2", Text("iveIndexer_Label"));
		Click("iveIndexer_LeftArrow");
		Click("iveIndexer_LeftArrow");
		Assert.Equal("1 / 2", Text("iveIndexer_Label"));
		NoErrors();
	}

	[Fact]
	public void Equip_SwapsWithTheEquipHall_Saves_AndShowsTheWeapon()
	{
		Start();
		OpenHall(Knuckle);
		// Equipping swaps the items: the Iron Knuckle goes to the equip hall, the Leather Mitt
		// into hall 4, and the weapon model appears under Hand. The check after Restart shows the
		// swap was saved.
		Click("equipButton");
		Assert.Equal("Icon_Iron_Knuckle", Sprite("EquippedHallSprite"));
		Assert.Equal("Icon_Leather_Mitt", Sprite("iveHall_IconsSprites_" + Knuckle));
		Assert.True(Shown("Hand/Weapon_Iron_Knuckle(Clone)"));

		Restart();
		Click("InventoryButtonButton");
		Assert.Equal("Icon_Iron_Knuckle", Sprite("EquippedHallSprite"));
		NoErrors();
	}

	[Fact]
	public void Sell_TurnsTheQuantityIntoGold_AndEmptiesTheHallAtZero()
	{
		Start();
		OpenHall(Potion);
		Click("sellButton");
		Do("input Input_Qty 2");
		// 2 potions at 10 gold each: gold goes from 1000 to 1020 and the hall from 5 to 3, then
		// the panel closes.
		Assert.Equal("2 X 10 = 20", Text("Label_GetitGold"));
		Click("NGUI_Sell_Panel/Button_Done");
		Assert.Equal((1020L, 3L), (Gold().Count, Hall(Potion).Count));
		Assert.False(Shown("NGUI_Sell_Panel"));

		// With no quantity typed, the sale takes all three that are left: 1020 + 3 × 10 = 1050,
		// and the hall's item becomes null.
		Click("sellButton");
		Click("NGUI_Sell_Panel/Button_Done");
		Assert.Null(Hall(Potion));
		Assert.Equal("1050", Text("Label_GoldNumber"));
		NoErrors();
	}

	[Fact]
	public void Sell_QuantityOfZeroOrAboveTheCount_IsIgnored()
	{
		Start();
		OpenHall(Potion);
		Click("sellButton");
		// Neither 0 nor 6, one more than the 5 held, changes anything, and the panel stays open.
		foreach (string qty in new[] { "0", "6" })
		{
			Do("input Input_Qty " + qty);
			Click("NGUI_Sell_Panel/Button_Done");
			Assert.Equal((1000L, 5L), (Gold().Count, Hall(Potion).Count));
			Assert.True(Shown("NGUI_Sell_Panel"));
		}
		NoErrors();
	}

	[Fact]
	public void Enchant_PaysAndSucceeds_AfterTheEnchantingProgress()
	{
		Start();
		OpenHall(Knuckle);
		Click("enchantButton");
		// At Enchant 0 the rate is 100% and the cost 2 gold; the costs asserted here and below, 2,
		// 4 and 1024 at Enchant 9, fit 2 to the power Enchant + 1.
		Assert.Equal("Success : 100%, Cost : 2 Gold", Text("Explanation"));
		Click("NGUI_Enchant_Panel/Button_Done");
		// Done starts the enchanting progress, and nothing changes until it ends within 250
		// frames: then gold is 998, Enchant is 1 and the Success clip plays.
		Assert.True(Shown("NGUI_Granting_Panel"));
		Assert.Equal(0, Hall(Knuckle).Enchant);
		EngineHost.Step(250);
		Assert.False(Shown("NGUI_Granting_Panel"));
		Assert.Equal((998L, 1), (Gold().Count, Hall(Knuckle).Enchant));
		Assert.Contains(AudioSource.Played, p => p.clip.name == "Success");
		Assert.Equal("Success : 50%, Cost : 4 Gold", Text("Explanation"));
		NoErrors();
	}

	[Fact]
	public void Enchant_OnePaymentWhileTheEnchantingRuns_AndCancelEndsIt()
	{
		Start();
		OpenHall(Knuckle);
		Click("enchantButton");
		// A second Done while the progress runs does not pay again: a single charge leaves 998.
		Click("NGUI_Enchant_Panel/Button_Done");
		Click("NGUI_Enchant_Panel/Button_Done");
		EngineHost.Step(250);
		Assert.Equal((998L, 1), (Gold().Count, Hall(Knuckle).Enchant));
		// Cancel during a new progress ends it, with gold and Enchant left as they were.
		Click("NGUI_Enchant_Panel/Button_Done");
		Click("NGUI_Enchant_Panel/Button_Cancel");
		EngineHost.Step(250);
		Assert.False(Shown("NGUI_Granting_Panel"));
		Assert.Equal((998L, 1), (Gold().Count, Hall(Knuckle).Enchant));
		NoErrors();
	}

	[Fact]
	public void Enchant_RateNeverBelowOneSixteenth_AndShortOfGoldShowsCantEnchant()
	{
		Start();
		Hall(Knuckle).Enchant = 9;
		OpenHall(Knuckle);
		Click("enchantButton");
		// The rate, 100% and then 50%, does not drop below 6.25% (1/16). The cost of 1024 is more
		// than the 1000 gold held, so Done opens Cant_Enchant and takes nothing.
		Assert.Equal("Success : 6.25%, Cost : 1024 Gold", Text("Explanation"));
		Click("NGUI_Enchant_Panel/Button_Done");
		Assert.True(Shown("NGUI_Cant_Enchant"));
		Assert.Equal(1000L, Gold().Count);
		Click("Checkbutton");
		Assert.False(Shown("NGUI_Cant_Enchant"));
		NoErrors();
	}

	[Fact]
	public void Grant_ShowsTheAd_GrantsOneToFortyPercent_Saved_NothingForASkippedAd()
	{
		Start();
		OpenHall(Knuckle);
		Click("grantButton");
		// Advertisement.Result sets how the shown ad ends: a skipped ad grants nothing, a finished
		// one grants 1 to 40 percent, and the value survives the reload.
		UnityEngine.Advertisements.Advertisement.Result = UnityEngine.Advertisements.ShowResult.Skipped;
		Click("NGUI_Grant_Panel/Button_Done");
		Assert.Equal(0, Hall(Knuckle).Grant);
		UnityEngine.Advertisements.Advertisement.Result = UnityEngine.Advertisements.ShowResult.Finished;
		Click("NGUI_Grant_Panel/Button_Done");
		int grant = Hall(Knuckle).Grant;
		Assert.InRange(grant, 1, 40);
		Assert.Equal("Granted : " + grant + "%", Text("GrantedValue"));
		Restart();
		Assert.Equal(grant, Hall(Knuckle).Grant);
		NoErrors();
	}

	[Fact]
	public void Grant_WithNoAd_ShowsCheckNet()
	{
		Scenes.AdsGameId = "";
		Start();
		OpenHall(Knuckle);
		Click("grantButton");
		// With no ad game ID, Done opens CheckNet and Grant stays 0.
		Click("NGUI_Grant_Panel/Button_Done");
		Assert.True(Shown("NGUI_CheckNet_Panel"));
		Assert.Equal(0, Hall(Knuckle).Grant);
		NoErrors();
	}

	[Fact]
	public void CareerChange_ChecksLevelThenGold_ThenChangesSavesAndReloads()
	{
		Start();
		Click("CareerChangeButton");
		Assert.Equal(("Fighter", "Change Career"), (Text("Labels_0"), Text("Labels_1")));
		Click("Buttons_1");
		// At level 1 the change stops at the level check.
		Assert.Equal("Career change: 10000 gold, LV 10 or higher.", Text("ContextsLabel"));
		Assert.Equal(("Boxer", "MMA Fighter"), (Text("career_1_Label"), Text("career_2_Label")));
		Click("Change_1_Button");
		Assert.True(Shown("NGUI_LevelShortage_Panel"));
		Click("checkButton");

		// 4500 EXP makes LV 10, so the next try fails on gold instead, since 1000 is short of
		// 10000.
		SetEXP(4500);
		Click("CareerChangeButton");
		Click("Buttons_1");
		Click("Change_1_Button");
		Assert.True(Shown("NGUI_GoldShortage_Panel"));
		Click("checkButton");

		// 12000 covers the 10000 cost and leaves 2000; five frames later the character is an
		// RFC_4A1_Boxer, its model is shown, and LV 10 gives 570 HP.
		Gold().Count = 12000;
		Click("Buttons_1");
		Click("Change_1_Button");
		EngineHost.Step(5);
		Assert.Equal(2000L, Gold().Count);
		Assert.Equal(("Fighter", "Boxer", "Change Career"), (Text("Labels_0"), Text("Labels_1"), Text("Labels_2")));
		Assert.Equal(Kind.RFC_4A1_Boxer, PM<PS_CharacterFileData____PartMethod>().get_Characters()[0].CharacterType);
		Assert.True(Shown("MCT_A#RFC_4A1_Boxer"));
		Assert.Equal(("10", "570"), (Text("LV_Value_Label"), Text("HP_Value_Label")));
		NoErrors();
	}

	[Fact]
	public void MainMenu_Option_PausesSwitchesLanguageSavesVolume_Cancel_Exit()
	{
		Start();
		Click("OptionButton");
		// The option panel pauses the game with timeScale 0; Apply takes effect at once, and Done
		// closes the panel and sets timeScale back to 1.
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("English", EngineHost.Find("LanguagePopupList").GetComponent<UIPopupList>().value);
		Do("popup LanguagePopupList Korean");
		Do("slider VolumeSlider 0.5");
		Click("Button_Apply");
		Assert.Equal("시작", Text("ss_PlayGameButton"));
		Assert.Equal(0.5f, AudioListener.volume);
		Click("Button_Done");
		Assert.False(Shown("NGUI_Option_Panel"));
		Assert.Equal(1f, Time.timeScale);

		Click("OptionButton");
		Click("Button_Cancel");
		Assert.False(Shown("NGUI_Option_Panel"));

		// Language and volume survive EngineHost.Reset, so Apply saved them.
		EngineHost.Reset();
		Restart();
		Assert.Equal(0.5f, AudioListener.volume);
		Assert.Equal("시작", Text("ss_PlayGameButton"));

		// The inventory file is removed so that its return proves exiting saves before the quit is
		// requested.
		File.Delete(Directory.GetFiles(dir, "BaseInventory_1.inven")[0]);
		Click("ExitButton");
		Click("exitButton");
		Assert.True(EngineHost.QuitRequested);
		Assert.True(File.Exists(Path.Combine(dir, "BaseInventory_1.inven")));
		NoErrors();
	}

	[Fact]
	public void MainMenu_InAStage_ToIntro_SavesAndLoadsRFC_Init()
	{
		Start();
		Click("ss_PlayGameButton");
		Click("Button_Alone");
		EngineHost.Step(3);
		Assert.Equal("RFC_Forest_Field", Application.loadedLevelName);
		// All inventory files are removed; toIntro pauses the game and writes three of them again
		// before okButton loads RFC_Init.
		foreach (string f in Directory.GetFiles(dir, "*.inven")) { File.Delete(f); }
		Click("toIntroButton");
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(3, Directory.GetFiles(dir, "*.inven").Length);
		Click("okButton");
		Assert.Equal(Scenes.Intro, Application.loadedLevelName);
		EngineHost.Step(5);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("Michelle", Text("Name_Label"));
		NoErrors();
	}
}
