// The jobs of the stage scene: from RFC_Init, Play, Alone into RFC_Forest_Field, as a player plays it.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using sample_visual_c_sharp_aes256_alrino_net;

public class StageTests : SceneTest
{
	// RFC_Init, then Play, Alone; edit changes Michelle's file first
	static void Enter(Action<PS_CharacterFileData____Data> edit = null)
	{
		Host.Start();
		if (edit != null)
		{
			// The first character is fetched, changed by the callback and saved back before Play
			// is clicked, so the stage loads the edited data.
			PS_CharacterFileData____Data c = PM<PS_CharacterFileData____PartMethod>().get_Characters()[0];
			edit(c);
			PM<PS_CharacterFileData____PartMethod>().save_to_OnceFile(c);
		}
		Click("ss_PlayGameButton");
		Click("Button_Alone");
		// The test waits until the player exists and its HP is filled, and then gives the scene
		// two more steps before any test code runs.
		Until(() => Player() != null && SS(Player()).PlayData.HP > 0);
		EngineHost.Step(2);
	}

	/// <summary>
	/// Matches on the exact object name, so only live slimes count; the array is built again on
	/// every call, in the order LiveObjects gives.
	/// </summary>
	static GameObject[] Enemies() { return EngineHost.LiveObjects.Where(g => g.name == "Enemy_Slime").ToArray(); }
	/// <summary>
	/// First() throws when no slime is alive, so callers use this only while enemies exist.
	/// </summary>
	static GameObject Nearest() { return Enemies().OrderBy(e => Vector3.Distance(e.transform.position, Player().transform.position)).First(); }
	/// <summary>
	/// Gives null while no plan runs and otherwise the name of LatelyPlan, so a finished plan reads
	/// as null even though LatelyPlan may still be set.
	/// </summary>
	static string Plan(GameObject g) { return PP(g).RunningPlan == null ? null : PP(g).LatelyPlan.name; }

	// waits for the nearest slime to come, holds Z until it is hit once (by Attack_1), lets Z go; returns the slime
	static GameObject HitOne(string key = "Z")
	{
		GameObject e = Nearest();
		// The test relies on the slime closing to 1.6 units by itself before the key is pressed.
		Until(() => Vector3.Distance(e.transform.position, Player().transform.position) < 1.6f);
		Do("key " + key);
		// Any drop below maxHP counts as the first hit, however large it was.
		Until(() => SS(e).PlayData.HP < SS(e).PlayData.maxHP);
		// Enum.Parse needs key to be a KeyCode name such as Z or X; the release goes straight to
		// the host rather than through Do.
		EngineHost.SetKey(Enum.Parse<KeyCode>(key), false);
		return e;
	}

	[Fact]
	public void StageEntry_CarriesTheDeclaration_LoadsAssetsLevelSoundAndCameraAngle()
	{
		// The encrypted stage-level file is written before entering, so the level of 3 checked
		// below comes from this file.
		File.WriteAllText(Path.Combine(dir, "Forest.Stage"), new AES_PS0000().enCrypt("3"));
		Enter();
		Assert.Equal("RFC_Forest_Field", Application.loadedLevelName);
		Assert.Equal("Forest_Field", PSSM_SceneLoader.SceneDeclaration.SceneID);
		// Exactly one UI root may exist after the scene switch.
		Assert.Single(UIRoot.list);
		Assert.Contains(EngineHost.LiveObjects, g => g.GetComponent<NGUI_MainMenu_Panel>() != null);
		Assert.Equal(3, PM<PS_StageLevel____PartMethod>().StageLevel);
		Assert.Contains(AudioSource.Played, p => p.clip.name == "BGM_Forest");
		// The camera angle is read only after one more step, and it is compared to two decimal
		// places.
		EngineHost.Step();
		Assert.Equal(45f, Camera.main.transform.eulerAngles.y, 2);
		NoErrors();
	}

	[Fact]
	public void Player_IsCreatedAtTheLoadMaker_WithRegions_LevelFromFile_AndHitData()
	{
		// EXP 350 is expected to give level 3 and 288 HP, full at the start.
		Enter(c => c.EXP = 350);
		GameObject p = Player();
		Assert.Equal("MCT_A#RFC_4_Fighter", p.name);
		// The player must spawn exactly on the loading marker.
		Assert.Equal(Live("PlayerLoadMaker").transform.position, p.transform.position);
		Assert.NotNull(p.GetComponentInChildren<PS_StageGate____Region>());
		Assert.NotNull(p.GetComponentInChildren<PS_Item_GetSystem____Region>());
		Assert.Equal((3, 350L, 288, 288), (SS(p).SkilledData.LV, SS(p).SkilledData.Exp, SS(p).PlayData.HP, SS(p).PlayData.maxHP));
		// The keys are sorted before they are compared, so the order of the dictionary does not
		// matter.
		Assert.Equal(new[] { "Attack_1", "Attack_2", "Kick" }, p.GetComponent<PS_sf_Hit____Data_MoveUnit>().hitDataDic.Keys.OrderBy(k => k));
		Assert.Equal("Bite", Enemies()[0].GetComponent<PS_sf_Hit____Data_MoveUnit>().hitDataDic.Keys.Single());
		NoErrors();
	}

	[Fact]
	public void Enemies_AppearInRange_WithStageLevelStats_LeaveWhenFar_AndComeBack()
	{
		Enter();
		// Three slimes are expected as soon as the player enters.
		Assert.Equal(3, Enemies().Length);
		foreach (GameObject e in Enemies())
		{
			Assert.InRange(SS(e).SkilledData.LV, 1, 3);
			// HP grows with level, 80 plus 12 for each level above 1; for example, LV 3 gives 80 +
			// 24 = 104.
			Assert.Equal(80 + 12 * (SS(e).SkilledData.LV - 1), SS(e).PlayData.HP);
		}
		// At z = 36, only one slime is expected to be in range after two steps, and it stands at z
		// = 40.
		Player().transform.position = new Vector3(0, 0, 36);
		EngineHost.Step(2);
		Assert.Equal(new Vector3(0, 0, 40), Enemies().Single().transform.position);
		Player().transform.position = Vector3.zero;
		// Back at the origin, 100 steps should remove every slime, and 60 more should bring all
		// three back.
		EngineHost.Step(100);
		Assert.Empty(Enemies());
		EngineHost.Step(60);
		Assert.Equal(3, Enemies().Length);
		NoErrors();
	}

	[Fact]
	public void Planner_RunsActionsOnTheirTimes_ChoosesByKeys_AndAnEndedPlanSetsItsEndKey()
	{
		Enter();
		// The weapon child is the object that Attack_1 switches on and off.
		GameObject p = Player(), weapon = p.transform.Find("Hand").Find("Weapon_Touch").gameObject;
		Do("key Z");
		Assert.Equal("Attack_1", Plan(p));
		Until(() => weapon.activeSelf, 10);
		// Until's result for the switch-off wait must be from 3 to 6, which bounds how long the
		// weapon stays active.
		Assert.InRange(Until(() => !weapon.activeSelf, 10), 3, 6);
		// Holding Z chains Attack_1 into Attack_2.
		Until(() => Plan(p) == "Attack_2", 10);
		Do("keyup Z");
		Until(() => Plan(p) == null, 30);
		Do("key X");
		Assert.Equal("Kick", Plan(p));
		Do("keyup X");
		Until(() => Plan(p) == null, 30);
		// With UpArrow held, X must not start Kick for 10 steps, and the player must move more
		// than 1 unit from the origin.
		Do("key UpArrow");
		Do("key X");
		for (int i = 0; i < 10; i++) { Assert.NotEqual("Kick", Plan(p)); EngineHost.Step(); }
		Assert.True(p.transform.position.magnitude > 1f);
		NoErrors();
	}

	[Fact]
	public void Planner_APlanReplacedByAHigherOne_DoesNotSetItsEndKey()
	{
		Enter();
		GameObject p = Player();
		Do("key Z");
		Do("keyup Z");
		Assert.Equal("Attack_1", Plan(p));
		// Setting this key directly starts a plan that replaces Attack_1 on the next step.
		PP(p).SetKey("Normal#Body#Straight");
		EngineHost.Step();
		Assert.Equal("Normal#Body#Straight", Plan(p));
		// Combo_1 must stay unset for 20 steps, which shows that the replaced Attack_1 did not set
		// its end key.
		for (int i = 0; i < 20; i++) { Assert.False(PP(p).checkPositiveKey(new[] { "Combo_1" })); EngineHost.Step(); }
		NoErrors();
	}

	[Fact]
	public void Attack_HoldingZ_TheWeaponDealsAPMinusDP_AndBuildsGroggy()
	{
		Enter();
		GameObject e = HitOne();
		PS_SimpleStatus____CoreData hero = SS(Player()).CoreData, slime = SS(e).CoreData;
		// The HP lost to a single hit must equal the hero's AP minus the slime's DP.
		Assert.Equal(hero.AP - slime.DP, SS(e).PlayData.maxHP - SS(e).PlayData.HP);
		Assert.True(SS(e).PlayData.Accrue_Gr > 0);
		NoErrors();
	}

	/// <summary>
	/// This element adds 1000 to DP when the core data is built, pushing AP minus DP far below 1 so
	/// that the minimum-damage rule applies.
	/// </summary>
	class Armor : PS_SimpleStatus____CoreDataElement
	{
		public override void ApplyElement(ref PS_SimpleStatus____CoreData _coreData, PS_SimpleStatus____SkilledData _skData) { _coreData.DP += 1000; }
	}

	[Fact]
	public void Damage_IsAtLeast1_AndAtMostTheHPLeft()
	{
		Enter();
		GameObject e = Nearest();
		// The armor is added both as a component and as an entry in the slime's element list.
		SS(e).ElementList.Add(e.AddComponent<Armor>());
		HitOne();
		// With the armor on, the damage floors at 1.
		Assert.Equal(SS(e).PlayData.maxHP - 1, SS(e).PlayData.HP);
		// Leaving only the base core data in the list removes the armor again.
		SS(e).ElementList.Clear();
		SS(e).ElementList.Add(e.GetComponent<PS_SimpleStatus____BaseCoreData>());
		// The damage must be capped at the 5 HP left, so HP ends at 0 and the label shows 5 rather
		// than the full damage.
		SS(e).PlayData.HP = 5;
		Do("key Z");
		Until(() => SS(e).PlayData.HP < 5);
		Assert.Equal(0, SS(e).PlayData.HP);
		Assert.Equal("5", Text("NGUI_Damage_Panel/Damage_Label"));
		NoErrors();
	}

	[Fact]
	public void AfterAHit_NumberEffectSoundKnockbackReactionAttacker_AndADropOnDeath()
	{
		Enter();
		GameObject e = HitOne();
		// The damage is taken from the HP lost, so the label check does not depend on the actual
		// stat values.
		int damage = SS(e).PlayData.maxHP - SS(e).PlayData.HP;
		float before = Vector3.Distance(e.transform.position, Player().transform.position);
		Assert.Equal(damage.ToString(), Text("NGUI_Damage_Panel/Damage_Label"));
		Assert.NotNull(Live("Effect_Hit(Clone)"));
		Assert.Contains(AudioSource.Played, s => s.clip.name == "Sound_Hit");
		// The slime's targeter must record the player's relationship component as its last
		// attacker.
		Assert.Equal(Player().GetComponent<PS_muRelationship____MoveUnit>(), e.GetComponent<PS_Targeter____MoveUnit>().lastAttacker);
		EngineHost.Step();
		// One step after the hit, the slime runs a reaction plan named for the part that was hit
		// and ending in Right.
		Assert.Matches("^Normal#(Head|Body|Leg)#Right$", Plan(e));
		EngineHost.Step(8);
		// After 8 more steps, the slime must be over 0.5 units farther from the player than it was
		// at the hit.
		Assert.True(Vector3.Distance(e.transform.position, Player().transform.position) > before + 0.5f);
		EngineHost.Step(8);
		// After 16 steps the hit effect is gone, and no gold drops while the slime lives.
		Assert.Null(Live("Effect_Hit(Clone)"));
		Assert.Null(Live("Drop_Gold(Clone)"));
		Do("key Z");
		// Z is still held from HitOne, so the next press keeps the attacks going until the slime
		// dies.
		Until(() => SS(e).PlayData.HP == 0);
		EngineHost.Step();
		Assert.StartsWith("Death#", Plan(e));
		Assert.NotNull(Live("Drop_Gold(Clone)"));
		NoErrors();
	}

	[Fact]
	public void ExpAndLevelUp_AKillGivesEXP_LevelRefillsAndShows_LeavingSavesIt()
	{
		// Starting from 90 EXP, one kill must raise the hero to level 2 with maxHP 264 and refill
		// HP to that value.
		Enter(c => c.EXP = 90);
		GameObject p = Player(), e = HitOne();
		int lv = SS(e).SkilledData.LV;
		Do("key Z");
		Until(() => SS(e).PlayData.HP == 0);
		Do("keyup Z");
		// The expected EXP comes from the game's own gain function, given the slime's level and
		// name.
		Assert.Equal(90 + PM<PS_SimpleStatus____PartMethod>().gainExp.get_GainExp(lv, "Enemy_Slime"), SS(p).SkilledData.Exp);
		Assert.Equal((2, 264), (SS(p).SkilledData.LV, SS(p).PlayData.maxHP));
		Assert.Equal(264, SS(p).PlayData.HP);
		Assert.NotNull(Live("Effect_LevelUp(Clone)"));
		long exp = SS(p).SkilledData.Exp;
		// Leaving through the intro button and its confirmation must save the current EXP to the
		// first character file.
		Click("toIntroButton");
		Click("okButton");
		Assert.Equal(Scenes.Intro, Application.loadedLevelName);
		Assert.Equal(exp, PM<PS_CharacterFileData____PartMethod>().get_Characters()[0].EXP);
		NoErrors();
	}

	[Fact]
	public void EnemyAI_TargetsInRadius_ApproachesAndBites_FollowsFromFar_LosesAndFallsBackToTheLastAttacker()
	{
		Enter();
		// The slimes are ordered by their distance from the world origin, nearest first.
		GameObject[] e = Enemies().OrderBy(x => x.transform.position.magnitude).ToArray();
		// The test follows only the first targeter set of the nearest slime.
		PS_Targeter____Set near = e[0].GetComponent<PS_Targeter____MoveUnit>().Sets[0];
		EngineHost.Step(3);
		// After 3 steps the slimes are expected to approach, follow and search, in order of
		// distance.
		Assert.Equal(("Approach", "Follow", "Search"), (Plan(e[0]), Plan(e[1]), Plan(e[2])));
		Assert.Equal(Player().GetComponent<PS_muRelationship____MoveUnit>(), near.targetedEnemy);
		Assert.Null(e[2].GetComponent<PS_Targeter____MoveUnit>().Sets[0].targetedEnemy);
		Until(() => Plan(e[0]) == "Bite");
		Assert.True(Vector3.Distance(e[0].transform.position, Player().transform.position) < 1.5f);
		Until(() => Plan(e[1]) != "Follow");
		// The follower is expected to stop 6.8 to 7 units from the player.
		Assert.InRange(Vector3.Distance(e[1].transform.position, Player().transform.position), 6.8f, 7f);

		// Thirteen units behind the slime takes the player out of range, so the slime drops its
		// target.
		Player().transform.position = e[0].transform.position + new Vector3(0, 0, -13);
		Until(() => Plan(e[0]) == "Search");
		Assert.Null(near.targetedEnemy);
		// Within 1.2 units the player hits the slime and becomes its last attacker.
		Player().transform.position = e[0].transform.position + new Vector3(0, 0, -1.2f);
		HitOne();
		EngineHost.Step(15);
		// At 10 units the slime is expected to target the player again through the last-attacker
		// record.
		Player().transform.position = e[0].transform.position + new Vector3(0, 0, -10);
		Until(() => Plan(e[0]) == "Approach");
		Assert.Equal(Player().GetComponent<PS_muRelationship____MoveUnit>(), near.targetedEnemy);
		StageExtras.HitTest(Player().name, "Death");	// the last attacker dies
		EngineHost.Step(Host.AfterCommand);
		// Targeting again after the last attacker's death must leave no target.
		near.Targeting(e[0].GetComponent<PS_Targeter____MoveUnit>());
		Assert.Null(near.targetedEnemy);
		NoErrors();
	}

	[Fact]
	public void EnemyAI_ThePlayersTargeterPicksTheNearest()
	{
		Enter();
		GameObject[] e = Enemies();
		e[0].transform.position = new Vector3(0, 0, 2.8f);
		e[1].transform.position = new Vector3(0.5f, 0, 2f);
		// Targeting is called directly instead of waiting for a frame, and e[1] is expected to be
		// the nearer slime.
		Player().GetComponent<PS_Targeter____MoveUnit>().Targeting();
		Assert.Equal(e[1], Player().GetComponent<PS_Targeter____MoveUnit>().Sets[0].targetedEnemy.gameObject);
		NoErrors();
	}

	[Fact]
	public void PlanActions_HealRefills_GuardIgnoresAttacksAndClearsGroggy_StrongHitsAddGroggy_EffectsShow()
	{
		Enter();
		GameObject p = Player();
		SS(p).PlayData.HP = 100;
		// Holding J for 12 steps runs the heal, which must add 72 HP to the 100 set above.
		Do("key J");
		EngineHost.Step(12);
		Assert.Equal(100 + 72, SS(p).PlayData.HP);
		Assert.Equal(p.transform.Find("Effect_Origin").position, Live("Effect_Heal(Clone)").transform.position);
		Assert.Contains(AudioSource.Played, s => s.clip.name == "Sound_Heal");
		Do("keyup J");
		Until(() => Plan(p) == null);

		// Guard must clear groggy from 50 to 0 and turn off every status region, inactive ones
		// included, until the plan ends.
		SS(p).PlayData.Accrue_Gr = 50;
		Do("key K");
		Do("keyup K");
		Assert.Equal(0, SS(p).PlayData.Accrue_Gr);
		PS_SimpleStatus____Region[] regions = p.GetComponentsInChildren<PS_SimpleStatus____Region>(true);
		Assert.All(regions, r => Assert.False(r.gameObject.activeSelf));
		Until(() => Plan(p) == null);
		Assert.All(regions, r => Assert.True(r.gameObject.activeSelf));

		// A hit with X (Kick) must give a Strong reaction and more than 35 groggy.
		GameObject e = HitOne("X");
		EngineHost.Step();
		Assert.StartsWith("Strong#", Plan(e));
		Assert.True(SS(e).PlayData.Accrue_Gr > 35);
		NoErrors();
	}

	[Fact]
	public void KeyboardDirection_ArrowsSetTheDirectionButton_123SetTheTimeScale()
	{
		Enter();
		PS_VirtualKeyInput____ButtonBaseType dir = PM<PS_VirtualKeyInput____PartMethod>().get_Button("Direction");
		(string keys, float angle)[] cases = { ("UpArrow", 0), ("RightArrow", 90), ("UpArrow RightArrow", 45), ("DownArrow", 180), ("DownArrow LeftArrow", 225), ("LeftArrow", 270) };
		foreach (var c in cases)
		{
			foreach (string k in c.keys.Split(' ')) { Do("key " + k); }
			Assert.Equal((true, c.angle), (dir.State, dir.Direction));
			foreach (string k in c.keys.Split(' ')) { Do("keyup " + k); }
		}
		// With no arrow held, State is false and Direction is -1.
		Assert.Equal((false, -1f), (dir.State, dir.Direction));
		// Keys 1, 3 and 2 set the time scale to 0.1, 4 and 1.
		Do("key Alpha1");
		Assert.Equal(0.1f, Time.timeScale);
		Do("key Alpha3");
		Assert.Equal(4f, Time.timeScale);
		Do("key Alpha2");
		Assert.Equal(1f, Time.timeScale);
		NoErrors();
	}
}
