/*
 * Builds small scenes in code, each a PicnicSystem object with only the part methods a test names,
 * and checks the part-method life cycle, the encrypted save files and the workbook tables. Scene
 * builds through EngineHost and steps one frame, so the parts exist before PM looks them up.
 * EngineHost.Reset between two builds drops every object, so the second build has to read back
 * what the first one saved. The statics SceneDeclaration and BuildScene are set back to null by
 * the tests that change them.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using sample_visual_c_sharp_aes256_alrino_net;

// Boot, saves and tables.
public class CoreJobsTests : SceneTest
{
	// Counts what the PicnicSystem hands it.
	class Recorder : PS_PartMethod_Run
	{
		/// <summary>
		/// Each callback appends one letter, so the log shows how often and in what order
		/// PicnicSystem called it.
		/// </summary>
		public string log = "";
		public override void AllCreated() { log += "A"; }
		public override void once_Update() { log += "U"; }
		public override void once_LateUpdate() { log += "L"; }
		public override void once_OnGUI() { log += "G"; }
	}
	/// <summary>
	/// Later is a Recorder marked with PS_Maker_of_PartMethod naming Recorder; the boot test adds
	/// it first and disables it.
	/// </summary>
	[PS_Maker_of_PartMethod("Test", new[] { "Recorder" })]
	class Later : Recorder {}

	// A scene: the PicnicSystem object with these part methods (set as the scene file would).
	static void Make(System.Action<GameObject> parts)
	{
		GameObject go = new GameObject("PicnicSystem");
		go.AddComponent<PicnicSystem>();
		parts(go);
	}

	static void Scene(System.Action<GameObject> parts)
	{
		// Build runs Make as the scene's construction; the one Step lets PicnicSystem load its
		// part methods, which PM reads from Loaded_Methods.
		EngineHost.Build(() => Make(parts));
		EngineHost.Step();
	}

	static void Encrypt(GameObject go) { go.AddComponent<PS_Encrypt____PartMethod>().aes = new AES_PS0000(); }

	[Fact]
	public void Boot_CreatesOnceDependenciesFirst_AndRunsEnabledParts()
	{
		// The saved level is the text "4", encrypted as PS_StageFileData writes it; Forest matches
		// both the declared SceneType and the StageName in Sets.
		File.WriteAllText(Path.Combine(dir, "Forest.Stage"), new AES_PS0000().enCrypt("4"));
		PSSM_SceneLoader.SceneDeclaration = new SceneDeclaration_Data { SceneType = "Forest" };
		Recorder on = null, off = null;
		Scene(go => {
			off = go.AddComponent<Later>();
			off.enabled = false;
			on = go.AddComponent<Recorder>();
			Scenes.Set(go.AddComponent<PS_StageLevel____PartMethod>(), "TargetStages", new[] { "Forest" });
			go.AddComponent<PS_StageFileData____PartMethod>().Sets = new[] { new PS_StageFileData____Set { StageName = "Forest" } };
			Encrypt(go);
		});
		// Scene's one frame plus these two make three, the count of U and of L asserted below.
		EngineHost.Step(2);
		// The declaration is static, so it is cleared at once rather than left for the next test.
		PSSM_SceneLoader.SceneDeclaration = null;

		Assert.Equal(4, PM<PS_StageLevel____PartMethod>().StageLevel);	// read through PS_StageFileData, created first
		Assert.Equal(1, on.log.Count(c => c == 'A'));
		Assert.StartsWith("A", on.log);
		Assert.Equal(3, on.log.Count(c => c == 'U'));
		Assert.Equal(3, on.log.Count(c => c == 'L'));
		Assert.Contains("G", on.log);
		// The disabled part still gets AllCreated, but none of the per-frame calls.
		Assert.Equal("A", off.log);
	}

	static void SaveParts(GameObject go)
	{
		Encrypt(go);
		PS_ItemBasicData____Data coin = new GameObject("Coin").AddComponent<PS_ItemBasicData____Data>();
		coin.TypeID = 1; coin.ItemType = PS_ItemBasicData____Data.ItemTypeKind.Coin; coin.FullCount = 9999;
		go.AddComponent<PS_ItemBasicData____PartMethod>().OriginItems = new[] { coin };
		go.AddComponent<PS_ItemManager___PartMethod>();
		var kinds = new[] { PS_ItemBasicData____Data.ItemTypeKind.Coin };
		// Common, with is_Init set, gets one Coin hall holding 100 coins; RFC_2_Wizard gives a
		// character of that type two Bag halls. Scenes.Set sets the field by its name.
		Scenes.Set(go.AddComponent<PS_InventorySystem____PartMethod>(), "Templetes", new[] {
			new PS_InventorySystem____Templete { is_Init = true, TempleteNmae = "Common",
				HallSets = new[] { new PS_InventorySystem____Templete_HallSet { HallNamePrefix = "Coin", ContainTypes = kinds } },
				BeginItems = new[] { new PS_InventorySystem____BeginItem { itemBasicData = coin, Conut = 100 } } },
			new PS_InventorySystem____Templete { TempleteNmae = "RFC_2_Wizard",
				HallSets = new[] { new PS_InventorySystem____Templete_HallSet { HallNamePrefix = "Bag", CreateCount = 2, ContainTypes = kinds } } } });
		go.AddComponent<PS_CharacterFileData____PartMethod>();
		go.AddComponent<PS_StageFileData____PartMethod>().Sets = new[] { new PS_StageFileData____Set { StageName = "Forest" } };
	}

	[Fact]
	public void Saves_CharactersInventoriesAndStages_ComeBackFromEncryptedFiles()
	{
		Scene(SaveParts);
		// EXP and Carrer_1 are changed from their defaults, so the reload must carry them; the
		// name Melissa comes from createCharacter.
		PS_CharacterFileData____Data made = PM<PS_CharacterFileData____PartMethod>().createCharacter(PS_CharacterFileData____Data.CharacterTypeKind.RFC_2_Wizard);
		made.EXP = 1234; made.Carrer_1 = 7;
		PM<PS_CharacterFileData____PartMethod>().save_to_OnceFile(made);
		// 23 coins go into the hall that began with 100, so the reload must show 123.
		PM<PS_InventorySystem____PartMethod>().into_Item(1, 23);
		PM<PS_InventorySystem____PartMethod>().Save_toFile();
		PM<PS_StageFileData____PartMethod>().Save("Forest", 3);

		// None of the three files holds its value as plain text, since PS_Encrypt is in the scene.
		string character = File.ReadAllText(Directory.GetFiles(dir, "*.character").Single());
		Assert.DoesNotContain("Melissa", character);
		Assert.DoesNotContain("Coin", File.ReadAllText(Path.Combine(dir, "Common.inven")));
		Assert.NotEqual("3", File.ReadAllText(Path.Combine(dir, "Forest.Stage")));

		EngineHost.Reset();
		Scene(SaveParts);
		PS_CharacterFileData____Data read = PM<PS_CharacterFileData____PartMethod>().get_Characters().Single();
		Assert.Equal(("Melissa", PS_CharacterFileData____Data.CharacterTypeKind.RFC_2_Wizard, 1234L, 7, -1),
			(read.CharacterName, read.CharacterType, read.EXP, read.Carrer_1, read.Carrer_2));
		PS_InventorySystem____PartMethod inven = PM<PS_InventorySystem____PartMethod>();
		// One inventory is Common and one is named by the character's ID; hall names are the
		// prefix and a four-digit index, so CreateCount 2 gives Bag_0000 and Bag_0001.
		Assert.Equal(2, inven.IveList.Count);
		PS_InventorySystem____InventoryHall hall = inven.get_Inventory("Common").HallList.Single();
		Assert.Equal(("Coin_0000", 123L), (hall.HallName, hall.Contained_Item.Count));
		Assert.Equal(new[] { "Bag_0000", "Bag_0001" }, inven.get_Inventory(read.CharacterID).HallList.Select(h => h.HallName));
		Assert.Equal(3, PM<PS_StageFileData____PartMethod>().LoadedDatas.Single().StageLv);
	}

	static void TableParts(GameObject go)
	{
		go.AddComponent<PS_ExcelDatas____PartMethod>();
		go.AddComponent<PSSM_SceneLoader>();
		go.AddComponent<PS_SimpleStatus____PartMethod>();
	}

	[Fact]
	public void Tables_MoveSceneLoadsTheDeclaredLevel_AndExpAnswersFromTheTables()
	{
		string built = null;
		// BuildScene takes the place of loading a level: it records the name and builds the same
		// parts again.
		EngineHost.BuildScene = name => { built = name; Make(TableParts); };
		Scene(TableParts);
		PS_SimpleStatus____PartMethod ss = PM<PS_SimpleStatus____PartMethod>();
		Assert.Equal(1, ss.Exp.get_Level(0));
		Assert.Equal(2, ss.Exp.get_Level(100));
		Assert.Equal(30, ss.Exp.get_Level(999999));
		Assert.Equal(43500, ss.Exp.get_exp(30));
		// Level 2 looks up Enemy_Slime's own table.
		Assert.Equal(30, ss.gainExp.get_GainExp(2, "Enemy_Slime"));
		Assert.Equal(60, ss.gainExp.get_GainExp(9, "Enemy_Slime"));	// past its table: the last row
		Assert.Equal(40, ss.gainExp.get_GainExp(4, "Nobody"));		// the base table
		Assert.Equal(240, ss.get_ExcellData("MoveUnit__Character", "MCT_A#RFC_4_Fighter").base_HP);

		// Nothing is built on the first frame; the second builds RFC_Forest_Boss from the SceneID
		// Forest_Boss.
		PM<PSSM_SceneLoader>().moveScene("Forest", "Forest_Boss");
		EngineHost.Step();
		Assert.Null(built);
		EngineHost.Step();
		Assert.Equal("RFC_Forest_Boss", built);
		Assert.Equal("RFC_Forest_Boss", Application.loadedLevelName);
		Assert.Equal(("Forest", "Forest_Boss"), (PSSM_SceneLoader.SceneDeclaration.SceneType, PSSM_SceneLoader.SceneDeclaration.SceneID));
		EngineHost.BuildScene = null;
		PSSM_SceneLoader.SceneDeclaration = null;
	}

	[Fact]
	public void Tables_EveryDeclaredSceneHasACameraAngle_AndEveryCharacterItsStats()
	{
		Scene(TableParts);
		PS_ExcelDatas____PartMethod e = PM<PS_ExcelDatas____PartMethod>();
		var angles = e.get_WorkbookData<PS_CameraHolder____ViewHero____InitAngle>();
		foreach (SceneDeclaration_Data scene in e.get_WorkbookData<SceneDeclaration_Data>())
			Assert.Single(angles, a => a.SceneDeclare_Type == scene.SceneType && a.SceneDeclare_ID == scene.SceneID);
		PS_SimpleStatus____PartMethod ss = PM<PS_SimpleStatus____PartMethod>();
		// Skip(1) leaves out the first enum value, and createableEnd is left out as well; a
		// missing row makes ?.base_HP null, null > 0 is false, and the assert names the kind.
		foreach (var kind in System.Enum.GetValues<PS_CharacterFileData____Data.CharacterTypeKind>().Skip(1).Where(k => k != PS_CharacterFileData____Data.CharacterTypeKind.createableEnd))
			Assert.True(ss.get_ExcellData("MoveUnit__Character", "MCT_A#" + kind)?.base_HP > 0, kind.ToString());
		// Every enemy table other than the general sheet needs its own row in MoveUnit__Character.
		foreach (PS_SimpleStatus____gainEXP_Table enemy in ss.gainExp.gainExpTables.Where(t => t.CharacterName != PS_SimpleStatus____gainEXP.generalSheetName))
			Assert.NotNull(ss.get_ExcellData("MoveUnit__Character", enemy.CharacterName));
	}
}
