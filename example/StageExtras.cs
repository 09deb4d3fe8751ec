// What a stage scene holds besides the fight: the gate, a placed item, the boss's clear and its raid rewards,
// the revive, reward, new-character, supporter camera, skill and touch panels, the spirits, a buff, and the tools.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using Plan = PS_ParallelPlanner____Plan;

public static class StageExtras
{
	/// <summary>Called by StageScene.Build once the game's parts (g) and the stage's prefabs (p) exist.</summary>
	public static void AddTo(string level, GameObject g, Scenes.Shared s, StagePrefabs p)
	{
		// The stage scene has its own check-net panel, shared by the revive and new-character
		// panels.
		GameObject checkNet = Scenes.Panel<NGUI_CheckNet_Panel, UI_Linker__NGUI_CheckNet_Panel>("NGUI_CheckNet_Panel", "CheckButton=OK", "Message=Check the network connection.").gameObject;
		NGUI_Revive_Panel revive = Scenes.Panel<NGUI_Revive_Panel, UI_Linker__NGUI_Revive_Panel>("NGUI_Revive_Panel", "Button_Revive=Revive", "Button_Return=Intro", "Message=Watch an ad to revive?");
		revive.prefab_CheckNet = checkNet;
		Scenes.Part<PS_CtrlCharacterDeathCheck____PartMethod>(g).prefab_NGUI_Revive_PanelObj = revive.gameObject;

		PS_StageClear____PartMethod clear = Scenes.Part<PS_StageClear____PartMethod>(g);
		clear.rewardPanelObj = RewardPanel();
		NGUI_NewCharacter_Panel newChar = Scenes.Panel<NGUI_NewCharacter_Panel, UI_Linker__NGUI_NewCharacter_Panel>("NGUI_NewCharacter_Panel", "Button_Together=Together", "Button_NO=No", "Message=Watch an ad to get a new friend?");
		newChar.prefab_CheckNet = checkNet;
		clear.newCharacterPanelObj = newChar.gameObject;
		Scenes.Part<PS_RaidReward____PartMethod>(g).RewardSets = RewardSets(s);

		PS_SpiritAbsorb_AfterDamage____PartMethod spirits = Scenes.Part<PS_SpiritAbsorb_AfterDamage____PartMethod>(g);
		// These members are named by string, so renaming one means changing its string here too.
		// The same holds for "SetData" in Buff.
		Scenes.Set(spirits, "prefabSpirit", StagePrefabs.Blank("Spirit").AddComponent<PS_SpiritAbsorb_AfterDamage____Spirit>());
		spirits.DownCoolTime = 3;

		PS_SupporterLoader____PartMethod sup = g.GetComponentInChildren<PS_SupporterLoader____PartMethod>();
		NGUI_SupporterCamera_Panel sCamera = Scenes.Panel<NGUI_SupporterCamera_Panel, UI_Linker__NGUI_SupporterCamera_Panel>("NGUI_SupporterCamera_Panel", "Message=Friend");
		// The view texture is a 1x1 placeholder, identified by the name "SupporterCamera".
		Scenes.Add<UITexture>("SupporterView", sCamera.prefab_UI_Linker).mainTexture = new Texture2D(1, 1) { name = "SupporterCamera" };
		sCamera.Prefab_SupporterCamera = EngineHost.Prefab(Scenes.Add<Camera>("SupporterCamera").gameObject);
		sup.prefab_sCamera_Panel = sCamera.gameObject;
		sup.CreateEffects = new[] { StagePrefabs.Blank("Effect_SupporterArrive") };

		// the touch panel's pad finds its touch through the UI camera: NGUI's, one unit a pixel
		Camera ui = s.UIRoot.GetComponentInChildren<Camera>();
		ui.orthographic = true;
		// An orthographic size is half the view height in units: 1080 pixels high gives 540, so y
		// runs from -540 to 540. The ControlPanel positions are in these units.
		ui.orthographicSize = Screen.height / 2f;

		GameObject skill = SkillPanel(), control = ControlPanel();
		// One plan set is built once and shared by every character.
		PS_ParallelPlanner____PlanSet plans = StagePrefabs.Set("Spirit_Revive_Plans", Absorb(), Revive("Stop"), Revive("Back"), Revive("Front"));
		foreach (GameObject c in s.Characters)
		{
			NGUI_Skill_Panel__MoveUnit mu = c.AddComponent<NGUI_Skill_Panel__MoveUnit>();
			mu.prefab____NGUI_Skill_Panel = skill;
			mu.prefab____NGUI_Control_Panel = control;
			// Key_J and Key_K are the keys that HeroPlans' Heal and Guard start on.
			mu.vButton_1_Name = "Key_J"; mu.vButton_1_IconName = "Icon_Heal"; mu.coolTime_1 = 8;
			mu.vButton_2_Name = "Key_K"; mu.vButton_2_IconName = "Icon_Guard"; mu.coolTime_2 = 5;
			PS_ParallelPlanner____MoveUnit pp = c.GetComponent<PS_ParallelPlanner____MoveUnit>();
			// This appends after the sets that StagePrefabs.Make gave the character. It needs a
			// planner with a non-null PlanSets, because a null array throws in the List
			// constructor.
			pp.PlanSets = new List<PS_ParallelPlanner____PlanSet>(pp.PlanSets) { plans }.ToArray();
		}
		p.Slime.AddComponent<PS_SpiritAbsorb_AfterDamage____MoveUnit>();
		p.SlimeKing.AddComponent<PS_SpiritAbsorb_AfterDamage____MoveUnit>();
		p.SlimeKing.AddComponent<PS_StageClear____Boss>();
		// The boss carries +10 AP and +5 DP.
		Buff(p.SlimeKing, 10, 5);

		// The field gets one gate, to the boss. Elsewhere the gate has two entries: back to the
		// field, or the boss again.
		if (level == StageScene.Field) { Gate(new Vector3(8, 0, 8), "Forest_Boss", "Forest_Boss"); }
		else { Gate(new Vector3(0, 0, -8), "Forest_Field", "Forest_Field", "Forest_Boss"); }
		// Item_Red_Potion must be in s.Items, because Item reads the item's name.
		Item(s.Items.Find(i => i.name == "Item_Red_Potion"), 3).transform.position = new Vector3(3, 0, 3);
		Tools(g);
	}

	#region gate and item
	/// <summary>A gate: touching the player's gate region moves to one of the declared scenes; its title floats over it.</summary>
	static void Gate(Vector3 at, string title, params string[] sceneIDs)
	{
		PS_StageGate____Intruder gate = Scenes.Add<PS_StageGate____Intruder>("Gate_" + title);
		gate.transform.position = at;
		// The trigger has radius 1.5 and is centred 1.5 up, so it stands on the ground.
		StagePrefabs.Collide(gate.gameObject, 1.5f, new Vector3(0, 1.5f, 0));
		// There is one AutoNext child per scene ID, loading "RFC_" + id; "Forest_Boss" loads
		// RFC_Forest_Boss.
		gate.nextLoaderEntries = Array.ConvertAll(sceneIDs, id => {
			PSSM_SceneLoader____AutoNext next = Scenes.Add<PSSM_SceneLoader____AutoNext>("Next_" + id, gate.gameObject);
			next.Selected_SceneType = StageScene.SceneType;
			next.Selected_SceneID = id;
			next.Selected_SceneName = "RFC_" + id;
			return next; });
		gate.gateTilteAnchor = Scenes.Obj("GateTitleAnchor", gate.gameObject);
		gate.gateTilteAnchor.transform.localPosition = new Vector3(0, 3, 0);
		// "GateTitle" is the name of the panel made two lines below.
		gate.GateTitle_Local_TopPanel = "GateTitle";
		gate.GateTitle_Local_LabelName = title;
		UIPanel titlePanel = Scenes.Add<UIPanel>("GateTitle");
		Scenes.Add<UILabel>("GateTitle_Label", titlePanel.gameObject);
		gate.prefab_gateTitle = EngineHost.Prefab(titlePanel.gameObject);
	}

	/// <summary>An item lying on the ground: the player's item-get region takes it into the inventory.</summary>
	static GameObject Item(PS_ItemBasicData____Data item, int count)
	{
		PS_Item_GetSystem____Intruder i = Scenes.Add<PS_Item_GetSystem____Intruder>(item.name);
		i.gameObject.AddComponent<PS_riSystem____MoveUnit>();
		i.CreateTarget_ibd = item;
		i.ItemCount = count;
		StagePrefabs.Collide(i.gameObject, 0.4f, new Vector3(0, 0.4f, 0));
		return i.gameObject;
	}
	#endregion

	#region the boss's clear
	/// <summary>What the boss of the forest gives, by stage level: gold and potions always, a weapon one time in two.</summary>
	static PS_RaidReward____StageSet[] RewardSets(Scenes.Shared s)
	{
		// A name missing from s.Items gives null, and Reward then throws on Name_LocalID, so every
		// named item must exist.
		Func<string, PS_ItemBasicData____Data> item = n => s.Items.Find(i => i.name == "Item_" + n);
		// Levels 1–5 get 500–1000 gold, 2–4 potions and a sword at rate 0.5. Levels 6–99 get
		// 2000–3000 gold, 5 potions and a rifle at rate 0.5.
		return new[] {
			Rewards("Forest_Boss_1", 1, 5, Reward(s.Gold, 1f, 500, 1000), Reward(item("Red_Potion"), 1f, 2, 4), Reward(item("Short_Sword"), 0.5f, 1, 1)),
			Rewards("Forest_Boss_6", 6, 99, Reward(s.Gold, 1f, 2000, 3000), Reward(item("Red_Potion"), 1f, 5, 5), Reward(item("Old_Rifle"), 0.5f, 1, 1)) };
	}

	static PS_RaidReward____StageSet Rewards(string name, int minLV, int maxLV, params PS_RaidReward____RewardSet[] sets)
	{
		// Both sets share sceneID "Forest_Boss". Only the level range tells them apart.
		return new PS_RaidReward____StageSet { SetName = name, sceneType = StageScene.SceneType, sceneID = "Forest_Boss", StageLV_Min = minLV, StageLV_Max = maxLV, RewardSets = sets };
	}

	static PS_RaidReward____RewardSet Reward(PS_ItemBasicData____Data item, float rate, int min, int max)
	{
		return new PS_RaidReward____RewardSet { iBD = item, Description = item.Name_LocalID, takeRate = rate, Count_Min = min, Count_Max = max };
	}

	/// <summary>The reward panel: a slot per reward (icon, count, and a warning when it did not fit).</summary>
	static GameObject RewardPanel()
	{
		UI_Linker__NGUI_Reward_Panel linker = Scenes.Add<UI_Linker__NGUI_Reward_Panel>("NGUI_Reward_Panel");
		// The 6 indexed widgets must match the loop bound: slots 0 to 5.
		Dictionary<string, GameObject> w = Scenes.Widgets(linker.gameObject, linker, 6, "ButtonGet=Get", "Message=Rewards");
		for (int i = 0; i < 6; i++)
		{
			Scenes.Nest(w, "ItemPanels_" + i, "ItemIcons_" + i, "ItemCountLebels_" + i, "WarningLabelPanels_" + i);
			Scenes.Add<UILabel>("Warning", w["WarningLabelPanels_" + i]).text = "Bag full";
		}
		NGUI_Reward_Panel gen = Scenes.Add<NGUI_Reward_Panel>("NGUI_Reward_Panel");
		// The linker and its panel are both named "NGUI_Reward_Panel". The panel gets the linker's
		// prefab.
		gen.prefab_UI_Linker = EngineHost.Prefab(linker.gameObject);
		gen.EndingSoundObj = StagePrefabs.Blank("Sound_StageClear");
		return EngineHost.Prefab(gen.gameObject);
	}

	/// <summary>A buff the unit carries: its stats add to the unit's.</summary>
	static void Buff(GameObject unit, int ap, int dp)
	{
		GameObject b = Scenes.Obj("Buff_Crown", unit);
		Scenes.Set(b.AddComponent<PS_Buff____SimpleStatus>(), "SetData", new PS_SimpleStatus____CoreData { AP = ap, DP = dp });
		// The unit is made the buff's owner. That ties the buff's status to the unit it sits
		// under.
		b.AddComponent<PS_muRelationship____MoveUnit>().Ownership.myOwner = unit;
	}
	#endregion

	#region panels and plans of the player's characters
	/// <summary>The skill panel: J heals, K guards; each button dims and fills while it cools down.</summary>
	static GameObject SkillPanel()
	{
		NGUI_Skill_Panel skill = Scenes.Panel<NGUI_Skill_Panel, UI_Linker__NGUI_Skill_Panel>("NGUI_Skill_Panel", "Button_Skill_1=J", "Button_Skill_2=K");
		UI_Linker__NGUI_Skill_Panel ui = skill.prefab_UI_Linker.GetComponent<UI_Linker__NGUI_Skill_Panel>();
		// Each skill button and its icon go under the same panel, so they show and move together.
		ui.Button_Skill_1.transform.parent = ui.Button_1_Panel.transform;
		ui.Button_Skill_1_Icon.transform.parent = ui.Button_1_Panel.transform;
		ui.Button_Skill_2.transform.parent = ui.Button_2_Panel.transform;
		ui.Button_Skill_2_Icon.transform.parent = ui.Button_2_Panel.transform;
		return skill.gameObject;
	}

	/// <summary>The touch panel: the direction pad and the Z, X, Q, E buttons.</summary>
	static GameObject ControlPanel()
	{
		NGUI_Control_Panel control = Scenes.Add<NGUI_Control_Panel>("NGUI_Control_Panel");
		// The pad is at the bottom left. Z and X are at the bottom right, Q and E at the top.
		control.prefab_Button_Dic = ControlButton("Dic", new Vector3(-540, -300, 0), true);
		control.prefab_Button_Z = ControlButton("Z", new Vector3(440, -300, 0), false);
		control.prefab_Button_X = ControlButton("X", new Vector3(300, -300, 0), false);
		control.prefab_Button_Q = ControlButton("Q", new Vector3(-540, 250, 0), false);
		control.prefab_Button_E = ControlButton("E", new Vector3(440, 250, 0), false);
		return EngineHost.Prefab(control.gameObject);
	}

	/// <summary>A touch button "Button_name" (its bottom-left corner at the UI position); the pad is 200 pixels wide with its collider.</summary>
	static GameObject ControlButton(string name, Vector3 at, bool pad)
	{
		GameObject root = Scenes.Obj("Control_" + name);
		NGUI_Control_Panel__Button b = Scenes.Add<NGUI_Control_Panel__Button>("Button_" + name, root);
		b.transform.localPosition = at;
		UISprite sprite = b.gameObject.AddComponent<UISprite>();
		sprite.spriteName = "Touch_" + name;
		sprite.pivot = UIWidget.Pivot.BottomLeft;	// NGUI_Control_Panel takes the pad's centre half its size above and right of its position
		// The pad is 200 pixels; the other buttons are 120.
		sprite.width = sprite.height = pad ? 200 : 120;
		if (pad)
		{
			SphereCollider c = b.gameObject.AddComponent<SphereCollider>();
			// With the bottom-left pivot, (100, 100) is the centre of the 200-pixel square. Radius
			// 100 is the circle inside it.
			c.center = new Vector3(100, 100, 0);
			c.radius = 100;
		}
		return EngineHost.Prefab(root);
	}

	/// <summary>L absorbs the spirits of the dead.</summary>
	static Plan Absorb()
	{
		return StagePrefabs.Plan("Absorb", 2, new[] { "Key_L" }, null, null, StagePrefabs.Hold(StagePrefabs.Action<PS_SpiritAbsorb_AfterDamage____Action>("Absorb_Spirits"), 0, -1),
			StagePrefabs.Hold(StagePrefabs.Motion(PS_ParallelPlanner____ActionMove.TowardKind.None, 0), 0, 0.5f, "Absorb"));
	}

	/// <summary>Getting up after the revive panel's ad: its key "Revive#Stop/Back/Front" by how the body lay.</summary>
	static Plan Revive(string how)
	{
		// Priority 30 is above the death plans' 20 and the reactions' 10–12.
		return StagePrefabs.Plan("Revive#" + how, 30, new[] { "Revive#" + how }, null, null, StagePrefabs.Hold(StagePrefabs.Motion(PS_ParallelPlanner____ActionMove.TowardKind.None, 0), 0, 1f, "Revive_" + how));
	}
	#endregion

	#region tools
	/// <summary>The debug macro, a cloud the after-mover carries, the terrain makers, and the hit reaction tester.</summary>
	static void Tools(GameObject g)
	{
		Scenes.Part<PS_DebugMacro____PartMethod>(g);
		GameObject cloud = Scenes.Obj("Forest_Cloud");
		cloud.transform.position = new Vector3(-20, 15, 20);
		// The after-mover shifts the cloud by 10 along x.
		Scenes.Part<PS_AfterMoving____PartMethod>(g).moveDataList.Add(new PS_AfterMoving____OnceData(cloud, new Vector3(10, 0, 0), 3f));

		GameObject trees = Scenes.Add<Terrain__Arrayer>("Forest_Trees").gameObject;
		// The trees stand at x = -12, -9 and -6, at z = 12.
		for (int i = 0; i < 3; i++) { Scenes.Add<Terrain__Plant>("Tree_" + i, trees).transform.localPosition = new Vector3(-12 + 3 * i, 0, 12); }

		PS_HitReaction____Tester t = Scenes.Add<PS_HitReaction____Tester>("HitTester");
		t.transform.position = new Vector3(0, 0, -40);
		t.gameObject.AddComponent<PS_riSystem____MoveUnit>();
		t.gameObject.AddComponent<PS_SimpleStatus____MoveUnit>();
		t.gameObject.AddComponent<PS_muRelationship____MoveUnit>().Player.Name = "Tester";
		t.cde_Attacker = Scenes.Add<PS_HitReaction____TesterStatusCore>("Attacker_Status", t.gameObject);
		t.cde_Hiter = Scenes.Add<PS_HitReaction____TesterStatusCore>("Hiter_Status", t.gameObject);
		t.BodyPart = PS_riSystem____MoveUnit.BodyPartKind.Body;
		t.rStrength = PS_HitReaction____PartMethod.reActionStrengthKind.Normal;
		t.intruder = Scenes.Add<PS_SimpleStatus____Intruder>("Tester_Touch", t.gameObject);
		PS_HitBackMove____SetData back = t.intruder.gameObject.AddComponent<PS_HitBackMove____SetData>();
		back.MoveDistance = new Vector3(0, 0, 1);
		// The tester's touch pushes its target 1 along z.
		t.intruder.enableSet = new PS_SimpleStatus____EnableSet { ExtensionSets = new PS_SimpleStatus____EnableSet_Extensions[] { back } };
		StagePrefabs.Collide(t.intruder.gameObject, 1.5f, new Vector3(0, 1f, 0));
		// The touch starts inactive, like the attack intruders.
		t.intruder.gameObject.SetActive(false);
	}

	/// <summary>The tester's inspector button: aims it at a unit and runs Test_AttackEntry (strength: None, Normal, Strong, Groggy, Death).</summary>
	public static string HitTest(string target, string strength)
	{
		GameObject unit = EngineHost.Find(target);
		if (unit == null || unit.GetComponentsInChildren<PS_SimpleStatus____Region>(true).Length == 0) { return "no unit " + target; }
		// HitTester exists only once Tools has run.
		PS_HitReaction____Tester t = EngineHost.Find("HitTester").GetComponent<PS_HitReaction____Tester>();
		t.TargetCharacter = unit;
		// The touch acts only on the chosen target.
		t.intruder.onlyTarget = unit.GetComponent<PS_SimpleStatus____MoveUnit>();
		// An empty strength keeps the last one (Normal at first). Parsing ignores case, and an
		// unknown name throws.
		if (!string.IsNullOrEmpty(strength)) { t.rStrength = Enum.Parse<PS_HitReaction____PartMethod.reActionStrengthKind>(strength, true); }
		t.Test_AttackEntry();
		return "HitTester: " + t.rStrength + " on " + unit.name + "'s " + t.BodyPart;
	}

	/// <summary>A unit's status (CoreData) and what makes it up: its base and its buffs.</summary>
	public static string Stats(string name)
	{
		GameObject go = EngineHost.Find(name);
		PS_SimpleStatus____MoveUnit u = go == null ? null : go.GetComponent<PS_SimpleStatus____MoveUnit>();
		if (u == null) { return "no unit " + name; }
		PS_SimpleStatus____CoreData d = u.CoreData;
		// The invariant culture keeps the numbers' format the same on any locale.
		return string.Format(CultureInfo.InvariantCulture, "{0} AP {1} DP {2} HP {3} SP {4} from {5}", go.name, d.AP, d.DP, d.HP, d.SP,
			string.Join(", ", u.ElementList.ConvertAll(e => e.name)));
	}
	#endregion
}
