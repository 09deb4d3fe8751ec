// The jobs of the stage scene: the rest of a run, through the scenes the example builds.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using sample_visual_c_sharp_aes256_alrino_net;

public class StageRunTests : SceneTest
{
	/// <summary>
	/// Item type IDs, as get_havedHolder and into_Item take them.
	/// </summary>
	const int GoldID = 0, PotionID = 7;

	// RFC_Init, Play, then Alone (or Together); then through the field's gate to the boss when asked
	static void Enter(string how = "Button_Alone", bool boss = false)
	{
		Host.Start();
		Click("ss_PlayGameButton");
		Click(how);
		// Waits for the controlled character to have HP above 0, then steps two more frames before
		// the test acts.
		Until(Ready);
		EngineHost.Step(2);
		if (boss) { ToBoss(); }
	}

	// through the field's gate
	static void ToBoss()
	{
		// Standing on the gate is enough to move; the wait also needs a ready player and the
		// SlimeKing in the newly built boss scene.
		Player().transform.position = Live("Gate_Forest_Boss").transform.position;
		Until(() => Application.loadedLevelName == StageScene.Boss && Ready() && Live("Enemy_SlimeKing") != null);
		EngineHost.Step(2);
	}

	// out of the slimes' reach
	static void Away() { Player().transform.position = new Vector3(0, 0, -12); EngineHost.Step(); }

	// what the host's commands do: press/release a widget, touch the screen, click a GUI button, type into a GUI field
	static void Press(string name, bool down) { NGUIHost.Press(EngineHost.Find(name), down); EngineHost.Step(Host.AfterCommand); }
	static void Touch(float x, float y) { EngineHost.Touch(new Vector2(x, y)); EngineHost.Step(Host.AfterCommand); }
	static void Gui(string button, string typed = null)
	{
		if (typed != null) { EngineHost.TypeGUIText(typed); }
		EngineHost.ClickGUIButton(button);
		EngineHost.Step(Host.AfterCommand);
	}

	static bool Ready() { return Player() != null && SS(Player()) != null && SS(Player()).PlayData.HP > 0; }
	static PS_VirtualKeyInput____ButtonBaseType Button(string name) { return PM<PS_VirtualKeyInput____PartMethod>().get_Button(name); }
	/// <summary>
	/// 0 when no hall holds the type, so a first pickup still compares from 0.
	/// </summary>
	static long Count(int id) { PS_InventorySystem____InventoryHall h = PM<PS_InventorySystem____PartMethod>().get_havedHolder(id, 0); return h == null ? 0 : h.Contained_Item.Count; }

	// every hall that could take an item holds something, full stacks
	static void FillBag()
	{
		foreach (PS_InventorySystem____Inventory inv in PM<PS_InventorySystem____PartMethod>().IveList)
		{
			foreach (PS_InventorySystem____InventoryHall h in inv.HallList)
			{
				// An empty hall, or one with a negative type ID, first gets one item of type 1;
				// then every stack is set to its FullCount, so no hall has room and potions read
				// 99.
				if (h.Contained_Item == null || h.Contained_Item.BasicTypeID < 0) { h.Contained_Item = new PS_ItemManager___Item { BasicTypeID = 1, Count = 1 }; }
				h.Contained_Item.Count = PM<PS_ItemBasicData____PartMethod>().get_BasicData(h.Contained_Item.BasicTypeID).FullCount;
			}
		}
	}

	[Fact]
	public void ItemPickup_TheItemGetRegionTakesTheItemIntoTheInventory_AndItDisappears()
	{
		Enter();
		long potions = Count(PotionID);
		Player().transform.position = Live("Item_Red_Potion").transform.position;
		// Within 5 frames the pickup removes the item and adds 3 potions.
		Until(() => Live("Item_Red_Potion") == null, 5);
		Assert.Equal(potions + 3, Count(PotionID));
		NoErrors();
	}

	[Fact]
	public void ItemPickup_BagFull_TheItemStays()
	{
		Enter();
		FillBag();
		Player().transform.position = Live("Item_Red_Potion").transform.position;
		// Ten frames on the item with no room: it is still there, and the count stays 99.
		EngineHost.Step(10);
		Assert.NotNull(Live("Item_Red_Potion"));
		Assert.Equal(99, Count(PotionID));
		NoErrors();
	}

	[Fact]
	public void Gate_TitleFollowsItsAnchorOnScreen_AndHidesWhenFar()
	{
		Enter();
		EngineHost.Step();
		GameObject title = Live("GateTitle(Clone)");
		Assert.True(title.activeSelf);
		Assert.Equal("Slime King's Nest", title.GetComponentInChildren<UILabel>().text);
		Vector3 anchor = Live("Gate_Forest_Boss").transform.Find("GateTitleAnchor").position;
		// The title sits where toNGUIPosition puts the anchor; at z -30 it is hidden within two
		// frames.
		Assert.True(Vector3.Distance(NGUI_Base.toNGUIPosition(anchor), title.transform.localPosition) < 0.01f);
		Player().transform.position = new Vector3(0, 0, -30);
		EngineHost.Step(2);
		Assert.False(title.activeSelf);
		NoErrors();
	}

	[Fact]
	public void Gate_EnteringSavesInventoriesAndCharacters_AndMovesToTheDeclaredScene()
	{
		Enter();
		PM<PS_InventorySystem____PartMethod>().into_Item(GoldID, 7);
		long gold = Count(GoldID);
		// Gold and EXP are changed only in memory; after the move the new scene shows both, so
		// entering the gate saved them.
		SS(Player()).SkilledData.Exp = 42;
		Player().transform.position = Live("Gate_Forest_Boss").transform.position;
		Until(() => Application.loadedLevelName == StageScene.Boss, 10);
		Assert.Equal("Forest_Boss", PSSM_SceneLoader.SceneDeclaration.SceneID);
		EngineHost.Step();
		Assert.Equal(gold, Count(GoldID));
		Assert.Equal(42, PM<PS_CharacterFileData____PartMethod>().get_Characters()[0].EXP);
		NoErrors();
	}

	[Fact]
	public void Gate_WithSeveralEntries_GoesToOneOfThemAtRandom()
	{
		Enter(boss: true);
		Assert.Equal(2, Live("Gate_Forest_Field").GetComponent<PS_StageGate____Intruder>().nextLoaderEntries.Length);
		var seen = new System.Collections.Generic.HashSet<string>();
		// Each pass walks into the field's gate, records the chosen SceneID, waits for the
		// declaration to clear, and returns to the boss if it landed in the field. The 40 passes
		// bound the loop, and seeing only one ID in all of them fails the final assert.
		for (int i = 0; i < 40 && seen.Count < 2; i++)
		{
			Until(() => Ready() && Live("Gate_Forest_Field") != null);
			Player().transform.position = Live("Gate_Forest_Field").transform.position;
			Until(() => PSSM_SceneLoader.next_SceneDeclaration != null, 5);
			seen.Add(PSSM_SceneLoader.next_SceneDeclaration.SceneID);
			Until(() => PSSM_SceneLoader.next_SceneDeclaration == null, 5);
			if (Application.loadedLevelName == StageScene.Field) { Until(Ready); ToBoss(); }
		}
		Assert.Equal(new[] { "Forest_Boss", "Forest_Field" }, seen.OrderBy(s => s));
		NoErrors();
	}

	[Fact]
	public void Death_HPZeroOpensTheRevivePanelAndSaves_ReturnLoadsTheIntro()
	{
		Enter();
		SS(Player()).SkilledData.Exp = 33;
		// HP 0 alone brings up the revive panel within 3 frames, and the EXP set just before must
		// already be in the file.
		SS(Player()).PlayData.HP = 0;
		Until(() => Shown("NGUI_Revive_Panel/Button_Revive"), 3);
		Assert.Equal("Watch an ad to revive?", Text("NGUI_Revive_Panel/Message"));
		Assert.Equal(33, PM<PS_CharacterFileData____PartMethod>().get_Characters()[0].EXP);
		Click("Button_Return");
		Assert.Equal(Scenes.Intro, Application.loadedLevelName);
		NoErrors();
	}

	[Fact]
	public void Revive_ShowsTheAd_10sUntouchable_RefillsHP_AndSetsTheReviveKeyByTheBody()
	{
		Enter();
		GameObject p = Player();
		SS(p).PlayData.HP = 0;
		Until(() => Shown("Button_Revive"), 3);
		// With Back_Down playing, the plan is Revive#Back; the theory below covers Stop and Front.
		p.GetComponent<PS_LAnim____MoveUnit>().Clip = new AnimationClip { name = "Back_Down" };
		Click("Button_Revive");
		Assert.False(Shown("Button_Revive"));
		Assert.Equal(SS(p).PlayData.maxHP, SS(p).PlayData.HP);
		Assert.Equal("Revive#Back", PP(p).LatelyPlan.name);
		// Every status region of the player is inactive after the revive and still after 270
		// frames, and active again by 300 frames, the 10 s of the name.
		Assert.All(p.GetComponentsInChildren<PS_SimpleStatus____Region>(true), r => Assert.False(r.gameObject.activeSelf));
		EngineHost.Step(270);
		Assert.All(p.GetComponentsInChildren<PS_SimpleStatus____Region>(true), r => Assert.False(r.gameObject.activeSelf));
		EngineHost.Step(30);
		Assert.All(p.GetComponentsInChildren<PS_SimpleStatus____Region>(true), r => Assert.True(r.gameObject.activeSelf));
		NoErrors();
	}

	[Theory]
	[InlineData(true, "Front_Down", "Revive#Stop")]
	[InlineData(false, "Hit_Normal_Straight", "Revive#Front")]
	public void Revive_KeyIsStopWhenTheAnimationIsHeld_ElseFrontUnlessOnItsBack(bool held, string clip, string plan)
	{
		Enter();
		GameObject p = Player();
		SS(p).PlayData.HP = 0;
		Until(() => Shown("Button_Revive"), 3);
		p.GetComponent<PS_LAnim____MoveUnit>().Clip = new AnimationClip { name = clip };
		p.GetComponent<PS_LAnim____MoveUnit>().absoluteAnimStop = held;
		Click("Button_Revive");
		Assert.Equal(plan, PP(p).LatelyPlan.name);
	}

	[Fact]
	public void Revive_WithNoAd_ShowsCheckNet()
	{
		// With no ad ID, Revive opens CheckNet, the revive button stays and HP stays 0.
		Scenes.AdsGameId = string.Empty;
		Enter();
		SS(Player()).PlayData.HP = 0;
		Until(() => Shown("Button_Revive"), 3);
		Click("Button_Revive");
		Assert.True(Shown("NGUI_CheckNet_Panel/CheckButton"));
		Assert.True(Shown("Button_Revive"));
		Assert.Equal(0, SS(Player()).PlayData.HP);
	}

	[Fact]
	public void StageClear_BossDeathSavesRaisesTheLevelGivesTheRaidReward_ShowsIt_ThenTheIntro()
	{
		Enter(boss: true);
		long gold = Count(GoldID), potions = Count(PotionID);
		SS(Player()).SkilledData.Exp = 55;
		// Killing the SlimeKing clears the stage: ButtonGet appears within 3 frames, and one more
		// frame passes before the checks.
		SS(Live("Enemy_SlimeKing")).PlayData.HP = 0;
		Until(() => Shown("ButtonGet"), 3);
		EngineHost.Step();
		// The stage level goes from 1 to 2 and is written encrypted; it is read back here with the
		// same AES_PS0000.
		Assert.Equal(2, PM<PS_StageLevel____PartMethod>().StageLevel);
		Assert.Equal("2", new AES_PS0000().deCrypt(File.ReadAllText(Directory.GetFiles(dir, "*.Stage").Single())));
		Assert.Equal(55, PM<PS_CharacterFileData____PartMethod>().get_Characters()[0].EXP);
		// The raid adds 500 to 1000 gold and 2 to 4 potions; the first reward slot shows the gold
		// icon with exactly the gold gained and no warning.
		Assert.InRange(Count(GoldID) - gold, 500, 1000);
		Assert.InRange(Count(PotionID) - potions, 2, 4);
		Assert.Equal("Icon_Gold", EngineHost.Find("ItemIcons_0").GetComponent<UISprite>().spriteName);
		Assert.Equal((Count(GoldID) - gold).ToString(), Text("ItemCountLebels_0"));
		Assert.False(Shown("WarningLabelPanels_0"));
		Assert.Contains(EngineHost.LiveObjects, g => g.name == "Sound_StageClear(Clone)");
		Click("ButtonGet");
		Until(() => Application.loadedLevelName == Scenes.Intro, 3);
		NoErrors();
	}

	[Fact]
	public void StageClear_BagFull_TheRewardsThatDidNotFitAreMarked()
	{
		Enter(boss: true);
		FillBag();
		SS(Live("Enemy_SlimeKing")).PlayData.HP = 0;
		Until(() => Shown("ButtonGet"), 3);
		EngineHost.Step();
		// With every hall full, the second reward gets its warning label and potions stay at 99.
		Assert.True(Shown("ItemPanels_1/WarningLabelPanels_1"));
		Assert.Equal(99, Count(PotionID));
	}

	[Fact]
	public void StageClear_WithASupporter_NewCharacterTogetherMakesACharacterOfItsType()
	{
		Enter("Button_Togher", boss: true);
		SS(Live("Enemy_SlimeKing")).PlayData.HP = 0;
		Until(() => Shown("ButtonGet"), 3);
		Click("ButtonGet");
		// After a run with a supporter, ButtonGet offers a new friend; Together returns to the
		// intro with a second character file of the supporter's type.
		Assert.Equal("Watch an ad to get a new friend?", Text("NGUI_NewCharacter_Panel/Message"));
		Click("Button_Together");
		Until(() => Application.loadedLevelName == Scenes.Intro, 3);
		EngineHost.Step(3);
		Assert.Contains(PM<PS_CharacterFileData____PartMethod>().get_Characters(), c => c.CharacterType == PS_CharacterFileData____Data.CharacterTypeKind.RFC_2_Wizard);
		Assert.Equal(2, Directory.GetFiles(dir, "*.character").Length);
		NoErrors();
	}

	[Fact]
	public void Supporter_IsCreatedBesideThePlayer_WithEffectsAndItsCamera_AndRemovedWhenFar()
	{
		Enter("Button_Togher");
		Until(() => Live("Supporter#RFC_2_Wizard") != null, 5);
		GameObject sup = Live("Supporter#RFC_2_Wizard");
		// The supporter starts within 0.5 of the player, has the Hero as its player, and brings
		// its arrival effect and camera panel.
		Assert.True(Vector3.Distance(Player().transform.position, sup.transform.position) < 0.5f);
		Assert.Equal("Hero", sup.GetComponent<PS_muRelationship____MoveUnit>().Player.Name);
		Assert.NotNull(Live("Effect_SupporterArrive(Clone)"));
		Assert.True(Shown("NGUI_SupporterCamera_Panel(Clone)/SupporterView"));
		Away();
		Assert.True(SS(sup).PlayData.HP > 0);
		sup.transform.position = new Vector3(2, 0, -12);
		EngineHost.Step();
		// At (2, 0, -12) its camera sits at (2, 2, -15), 2 up and 3 back along z.
		Assert.True(Vector3.Distance(new Vector3(2, 2, -15), Live("SupporterCamera(Clone)").transform.position) < 0.01f);
		sup.transform.position = new Vector3(0, 0, -40);
		EngineHost.Step(3);
		// At z -40 the supporter is too far: the old object tests false as a destroyed one, and a
		// new one appears beside the player, still with a single camera panel.
		Assert.False(sup);
		Assert.True(Vector3.Distance(Player().transform.position, Live("Supporter#RFC_2_Wizard").transform.position) < 0.5f);
		Assert.Single(EngineHost.LiveObjects, g => g.GetComponent<UI_Linker__NGUI_SupporterCamera_Panel>() != null);
		NoErrors();
	}

	[Fact]
	public void Supporter_ApproachesAndHitsTheEnemyNearIt_AndFollowsThePlayer()
	{
		Enter("Button_Togher");
		Until(() => Live("Supporter#RFC_2_Wizard") != null, 5);
		GameObject sup = Live("Supporter#RFC_2_Wizard");
		PS_muRelationship____MoveUnit me = sup.GetComponent<PS_muRelationship____MoveUnit>();
		// Waits until a slime records this supporter as its last attacker; the plan is then
		// Attack_1 and the first target set holds a slime.
		Until(() => EngineHost.LiveObjects.Any(g => g.name == "Enemy_Slime" && g.GetComponent<PS_Targeter____MoveUnit>().lastAttacker == me));
		Assert.Equal("Attack_1", PP(sup).LatelyPlan.name);
		Assert.Equal("Enemy_Slime", sup.GetComponent<PS_Targeter____MoveUnit>().Sets[0].targetedEnemy.name);
		// When the player moves away, the supporter follows to within 3.
		Player().transform.position = new Vector3(0, 0, -15);
		Until(() => Vector3.Distance(sup.transform.position, Player().transform.position) < 3f);
		NoErrors();
	}

	[Fact]
	public void Supporter_AStageOutsideAgreeSceneSection_ClearsTheChoice()
	{
		Action<string> build = EngineHost.BuildScene;
		// Wraps the current BuildScene so that after any level other than the intro is built, that
		// scene's supporter loader has an empty AgreeSceneSection.
		EngineHost.BuildScene = level => {
			build(level);
			if (level != Scenes.Intro) { EngineHost.LiveObjects.Select(g => g.GetComponent<PS_SupporterLoader____PartMethod>()).First(s => s != null).AgreeSceneSection = new string[0]; }
		};
		Enter("Button_Togher");
		EngineHost.Step(5);
		// The stage is then outside the agreed section, so the choice goes back to -1 and no
		// supporter appears.
		Assert.Equal(-1, PS_SupporterLoader____PartMethod.SupporterIndex);
		Assert.Null(Live("Supporter#RFC_2_Wizard"));
	}

	// the hero view's yaw: from the camera to the player
	static float Yaw() { Vector3 d = Player().transform.position - Camera.main.transform.position; return (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI + 360) % 360; }

	[Fact]
	public void Camera_FollowsTheControlledCharacterAtItsDistanceAndHeight_AndTurnsWithQAndE()
	{
		Enter();
		Away();
		Vector3 d = Player().transform.position - Camera.main.transform.position;
		// The horizontal distance is 5, the camera is 1.2 above the player, and the yaw is 45
		// degrees.
		Assert.Equal(5f, new Vector3(d.x, 0, d.z).magnitude, 2);
		Assert.Equal(-1.2f, d.y, 2);
		Assert.Equal(45f, Yaw(), 1);
		// Q held 7 frames turns the yaw 60 degrees down, from 45 to 345; E held 17 frames then
		// ends at 105, 120 degrees the other way.
		Do("key Q");
		EngineHost.Step(7);
		Do("keyup Q");
		Assert.Equal(45f - 60f + 360f, Yaw(), 1);
		Do("key E");
		EngineHost.Step(17);
		Do("keyup E");
		Assert.Equal(45f + 60f, Yaw(), 1);
		NoErrors();
	}

	[Fact]
	public void TouchControls_ThePadSetsTheDirection_ButtonsPressTheirKeys()
	{
		Enter();
		Away();
		// With the pad pressed, a touch at (250, 160) gives direction 90 and the Run plan, and one
		// at (250, 210) gives 45; releasing both clears the direction.
		Press("Button_Dic", true);
		Touch(250, 160);
		Assert.Equal(90f, Button("Direction").Direction, 1);
		Assert.Equal("Run", PP(Player()).LatelyPlan.name);
		Touch(250, 210);
		Assert.Equal(45f, Button("Direction").Direction, 1);
		Press("Button_Dic", false);
		EngineHost.Untouch();
		Assert.False(Button("Direction").State);
		// After ten frames, Z starts Attack_1; then each of Z, X, Q and E sets and clears its Key_
		// button's State.
		EngineHost.Step(10);
		Press("Button_Z", true);
		Assert.Equal("Attack_1", PP(Player()).LatelyPlan.name);
		foreach (string k in new[] { "Z", "X", "Q", "E" })
		{
			Press("Button_" + k, true);
			Assert.True(Button("Key_" + k).State);
			Press("Button_" + k, false);
			Assert.False(Button("Key_" + k).State);
		}
		NoErrors();
	}

	[Fact]
	public void TouchControls_SkillButtonsPressTheirKeys_ShowTheirCoolDown_AndDimUntilCooled()
	{
		Enter();
		Away();
		UISprite icon = EngineHost.Find("Button_Skill_1_Icon").GetComponent<UISprite>();
		Assert.Equal("Icon_Heal", icon.spriteName);
		// The icon is dimmed to 0.4 while Key_J cools, and a click then does not start Heal.
		Assert.Equal(0.4f, icon.alpha);
		Click("Button_Skill_1");
		Assert.NotEqual("Heal", PP(Player()).LatelyPlan == null ? null : PP(Player()).LatelyPlan.name);
		Until(() => Button("Key_J").isMaxCoolTime());
		EngineHost.Step();
		// Once cooled, fill and alpha are both 1; the next click starts Heal, and the icon dims
		// again with its fill back near 0.
		Assert.Equal((1f, 1f), (icon.fillAmount, icon.alpha));
		Click("Button_Skill_1");
		Assert.Equal("Heal", PP(Player()).LatelyPlan.name);
		Assert.Equal(0.4f, icon.alpha);
		Assert.InRange(icon.fillAmount, 0f, 0.1f);
		Button("Key_J").noKeyBoard = true;	// under touch: a click holds the button down for a moment only
		Until(() => Button("Key_J").isMaxCoolTime());
		Click("Button_Skill_1");
		EngineHost.Step(5);
		Assert.False(Button("Key_J").State);
		NoErrors();
	}

	[Fact]
	public void Spirits_TheDeadStayDown_TheAbsorbPlanDrawsTheirSpirit_1SP_AndShorterCoolDowns()
	{
		Enter();
		Away();
		GameObject slime = EngineHost.Find("Enemy_Slime");
		// After a Death hit, the slime object still exists 60 frames later with a Death# plan.
		StageExtras.HitTest("Enemy_Slime", "Death");
		EngineHost.Step(60);
		Assert.True(slime);
		Assert.StartsWith("Death#", PP(slime).LatelyPlan.name);
		SS(Player()).PlayData.SP = 10;
		// With 10 SP and J and K just used, L starts Absorb: one Spirit appears, and both
		// cooldowns are moved past 3.
		Button("Key_J").CoolTime = Button("Key_K").CoolTime = 0;	// just used
		Do("key L");
		Assert.Equal("Absorb", PP(Player()).LatelyPlan.name);
		Assert.Single(EngineHost.LiveObjects, g => g.name == "Spirit(Clone)");
		Assert.True(Button("Key_J").CoolTime > 3f && Button("Key_K").CoolTime > 3f);
		// The spirit is gone within 40 frames and SP is 11, one more; ten more frames leave it at
		// 11.
		Until(() => Live("Spirit(Clone)") == null, 40);
		Assert.Equal(11, SS(Player()).PlayData.SP);
		EngineHost.Step(10);
		Assert.Equal(11, SS(Player()).PlayData.SP);
		NoErrors();
	}

	[Fact]
	public void Buff_AddsItsStatsToItsOwner()
	{
		Enter(boss: true);
		PS_SimpleStatus____MoveUnit boss = SS(Live("Enemy_SlimeKing"));
		PS_SimpleStatus____CoreData all = boss.CoreData;
		PS_SimpleStatus____CoreData own = boss.GetComponent<PS_SimpleStatus____BaseCoreData>().CountedData;
		// The boss's whole CoreData is its own CountedData plus AP 10 and DP 5, with HP unchanged.
		Assert.Equal((own.AP + 10, own.DP + 5, own.HP), (all.AP, all.DP, all.HP));
		NoErrors();
	}

	[Fact]
	public void VersionLabel_OnTheIntro_ShowsGameNameVersionAndPlatform()
	{
		Host.Start();
		Assert.Equal("RFC Ver.1 (Android)", Text("NGUI_version_Panel/Version_Label"));
	}

	[Fact]
	public void Tools_DebugMacro_CallInputOpensTheField_HelpRuns_AnUnknownCommandIsLogged()
	{
		Enter();
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		// Console output is captured so log lines can be counted, and the finally block gives it
		// back even when an assert fails.
		try
		{
			// Confirm with text typed while the field is closed logs nothing; after Call Input
			// opens the field, Confirm logs PSDC_Nope once, and Help logs no PSDC_ line.
			Gui("Confirm", "Nope");
			Assert.Equal(string.Empty, log.ToString());
			Gui("Call Input");
			Gui("Confirm");
			Gui("Call Input", "Help");
			Gui("Confirm");
		}
		finally { Console.SetOut(console); }
		Assert.Equal(1, log.ToString().Split('\n').Count(l => l.Contains("PSDC_Nope")));
		Assert.DoesNotContain("PSDC_Help", log.ToString());
		NoErrors();
	}

	class Probe : MonoBehaviour
	{
		public int Hits;
		void OnTriggerEnter(Collider c) { Hits++; }
	}

	static Probe Put(string layer, float x)
	{
		GameObject go = new GameObject("Probe_" + layer);
		go.layer = LayerMask.NameToLayer(layer);
		// At z 100 with x steps of 0.5, every pair of these radius-1 spheres overlaps, since no
		// two are 2 apart.
		go.transform.position = new Vector3(x, 0, 100);
		go.AddComponent<SphereCollider>().radius = 1;
		return go.AddComponent<Probe>();
	}

	[Fact]
	public void Tools_PSLayerSetsTheCollisionTable()
	{
		Enter();
		Probe ri = Put("RI", 0), unit = Put("MoveUnit", 0.5f), unit2 = Put("MoveUnit", 1f), plain = Put("Default", 1.5f), ri2 = Put("RI", 100);
		// ri2 is moved onto ri so the two RI probes overlap too; each count then depends on which
		// layer pairs the collision table lets meet.
		ri2.transform.position = ri.transform.position;
		EngineHost.Step();
		Assert.Equal((1, 1, 1, 1, 2), (ri.Hits, ri2.Hits, unit.Hits, unit2.Hits, plain.Hits));
	}

	[Fact]
	public void Tools_HitReactionTesterMakesTheChosenReactionHappenOnItsTarget()
	{
		Enter();
		GameObject slime = Live("Enemy_Slime");
		int hp = SS(slime).PlayData.HP;
		StageExtras.HitTest("Enemy_Slime", "Strong");
		EngineHost.Step(Host.AfterCommand);
		// A Strong test hit takes 3 HP and starts a Strong#Body# plan on the slime.
		Assert.Equal(hp - 3, SS(slime).PlayData.HP);
		Assert.StartsWith("Strong#Body#", PP(slime).LatelyPlan.name);
		// With ExtensionSets emptied, a Normal hit must still take HP without errors, and a Death
		// hit then brings HP to 0.
		EngineHost.Find("HitTester").GetComponent<PS_HitReaction____Tester>().intruder.enableSet.ExtensionSets = new PS_SimpleStatus____EnableSet_Extensions[0];	// a hit with no hit-back settings
		StageExtras.HitTest("Enemy_Slime", "Normal");
		EngineHost.Step(Host.AfterCommand);
		Assert.True(SS(slime).PlayData.HP < hp - 3);
		NoErrors();
		StageExtras.HitTest("Enemy_Slime", "Death");
		EngineHost.Step(Host.AfterCommand);
		Assert.Equal(0, SS(slime).PlayData.HP);
		NoErrors();
	}

	[Fact]
	public void Tools_AfterMovingCarriesItsObject_TerrainMakersRemoveThemselves()
	{
		Enter();
		// The cloud starts between -20 and -10 on x and reaches -10 within 90 frames, where it
		// stays; the terrain makers' components are already gone.
		Assert.InRange(Live("Forest_Cloud").transform.position.x, -19.99f, -10.01f);
		Assert.Null(Live("Forest_Trees").GetComponent<Terrain__Arrayer>());
		Assert.Null(Live("Tree_0").GetComponent<Terrain__Plant>());
		EngineHost.Step(90);
		Assert.Equal(-10f, Live("Forest_Cloud").transform.position.x, 2);
		EngineHost.Step(30);
		Assert.Equal(-10f, Live("Forest_Cloud").transform.position.x, 2);
		NoErrors();
	}
}
