// The assets a stage scene points at: the fighting characters, the enemies, their plans and actions, effects and sounds.
using System;
using System.Collections.Generic;
using UnityEngine;
using Holder = PS_ParallelPlanner____ActionHolder;
using Plan = PS_ParallelPlanner____Plan;
using Toward = PS_ParallelPlanner____ActionMove.TowardKind;

public class StagePrefabs
{
	/// <summary>
	/// Neither team name is used anywhere else in this class.
	/// </summary>
	public const string Hero = "Hero", Monster = "Monster";	// the teams
	/// <summary>
	/// Every unit's targeter set carries this ID, and the contact check and move actions look the
	/// target up by it.
	/// </summary>
	public const string Target = "Enemy";	// the targeter set every unit uses
	/// <summary>
	/// Order matters: Unit casts each index to BodyPartKind and pairs it with a height and radius
	/// by index, and Reactions and Deaths build their keys from these names.
	/// </summary>
	public static readonly string[] BodyParts = { "Head", "Body", "Leg" };
	/// <summary>
	/// With three body parts, this gives 12 part-and-direction keys: Reactions makes 3 × 12 = 36
	/// plans and Deaths makes 12.
	/// </summary>
	public static readonly string[] Directions = { "Straight", "Left", "Right", "Back" };

	public GameObject Slime, SlimeKing, Drop, DamagePanel, LevelUpEffect, HitEffect;
	public AudioClip HitSound;
	/// <summary>
	/// Both are components on the one "HitBack" object, and attack enable sets attach them through
	/// ExtensionSets.
	/// </summary>
	PS_HitBackMove____SetData lightHit, heavyHit;
	PS_ParallelPlanner____PlanSet reactions, heroPlans, deaths, enemyPlans, supporterPlans;

	/// <summary>Fits the shared character prefabs for the fight and makes the enemies.</summary>
	public static StagePrefabs Make(Scenes.Shared s)
	{
		StagePrefabs p = new StagePrefabs();
		p.HitEffect = Blank("Effect_Hit");
		p.HitSound = new AudioClip { name = "Sound_Hit" };
		p.LevelUpEffect = Blank("Effect_LevelUp");
		p.DamagePanel = Scenes.Panel<NGUI_Damage_Panel, UI_Linker__NGUI_Damage_Panel>("NGUI_Damage_Panel").gameObject;

		// Both hit-back components are added before the holder is passed to EngineHost.Prefab.
		GameObject hits = Scenes.Obj("HitBack");
		// The push-back is along local z only: 0.8 over 0.2 s for light hits and 2 over 0.3 s for
		// heavy ones.
		p.lightHit = HitBack(hits, 0.8f, 0.2f);
		p.heavyHit = HitBack(hits, 2f, 0.3f);
		EngineHost.Prefab(hits);

		PS_Item_GetSystem____Intruder drop = Scenes.Add<PS_Item_GetSystem____Intruder>("Drop_Gold");
		drop.gameObject.AddComponent<PS_riSystem____MoveUnit>();
		// Each drop hands out 10 of the shared Gold item.
		drop.CreateTarget_ibd = s.Gold;
		drop.ItemCount = 10;
		Collide(drop.gameObject, 0.3f, new Vector3(0, 0.3f, 0));
		// Drop must be set before any Enemy call, because Enemy copies it into each enemy's
		// DropSets.
		p.Drop = EngineHost.Prefab(drop.gameObject);

		// The plan sets are built after the hit-back data, because the attack plans embed lightHit
		// and heavyHit. They are built before the units, because Fighter, Supporter and Enemy read
		// these fields.
		p.reactions = p.Reactions();
		p.deaths = p.Deaths();
		p.heroPlans = p.HeroPlans();
		p.enemyPlans = p.EnemyPlans();
		p.supporterPlans = p.SupporterPlans();

		foreach (GameObject c in s.Characters) { p.Fighter(c); }
		// Supporter adds no components; it only changes a planner and a targeter it expects to
		// find on c already.
		foreach (GameObject c in s.Supporters) { p.Supporter(c); }
		// The size scales the body colliders and the bite. The slime searches 8 with no filter;
		// the king, at twice the size, searches 10 with a random filter.
		p.Slime = p.Enemy("Enemy_Slime", 1f, Targeter(8, PS_Targeter____Set.FilterKind.None));
		p.SlimeKing = p.Enemy("Enemy_SlimeKing", 2f, Targeter(10, PS_Targeter____Set.FilterKind.Random));
		return p;
	}

	#region units
	/// <summary>A player's character: planner, regions per body part, the weapon intruder under the maker name "Weapon", targeter.</summary>
	void Fighter(GameObject c)
	{
		// Heroes search only 3 for the nearest target. Plan sets run in the order hero, reactions,
		// deaths.
		Unit(c, 1f, Targeter(3, PS_Targeter____Set.FilterKind.Near), heroPlans, reactions, deaths);
		// Transform.Find with a plain name looks only at direct children, so c needs a child
		// called "Hand".
		PS_SimpleStatus____Intruder weapon = Intruder("Weapon_Touch", c.transform.Find("Hand").gameObject, 1f);
		weapon.transform.localPosition = new Vector3(0, 1f, 0.8f);
		// This registers the weapon under the maker name that Attack's enabler names in
		// targetObject.
		c.GetComponent<PS_ParallelPlanner____MoveUnit>().Add_FlexibleMaker(new PS_ParallelPlanner____FlexibleMaker { makerName = "Weapon", makerObj = weapon.gameObject });
		// The heal's EffectAt("Effect_Origin") looks this maker up by name.
		Scenes.Obj("Effect_Origin", c).tag = PS_ParallelPlanner____MoveUnit.Maker;
	}

	/// <summary>A supporter: its own plans instead of the player's keys, and a wider search.</summary>
	void Supporter(GameObject c)
	{
		// The whole array is replaced, so any plan sets set on c before this are dropped.
		c.GetComponent<PS_ParallelPlanner____MoveUnit>().PlanSets = new[] { supporterPlans, reactions, deaths };
		// This expects at least one targeter set. It widens the search from the fighter's 3 to 6.
		c.GetComponent<PS_Targeter____MoveUnit>().Sets[0].SearchRadius = 6;
	}

	/// <summary>An enemy: stats from the stage level, the plans that target, approach and bite, a gold drop.</summary>
	GameObject Enemy(string name, float size, PS_Targeter____Set targeter)
	{
		GameObject e = Scenes.Obj(name);
		e.tag = "MoveUnit__Character";
		e.layer = LayerMask.NameToLayer("MoveUnit");
		e.AddComponent<PS_StatusInitializer____MoveUnit>().InitType = PS_StatusInitializer____MoveUnit.InitTypeKind.ref_StageLevel;
		e.AddComponent<PS_ItempDrop____MoveUnit>().DropSets = new[] { new PS_ItempDrop____DropSet { prefabObj = Drop, DropRate = 1f, LifeTime = 30 } };
		Unit(e, size, targeter, enemyPlans, reactions, deaths);
		// The offset scales with size: for the king (2), the bite sits at (0, 1, 1.6) with a 1 m
		// radius.
		Intruder("Bite", e, size).transform.localPosition = new Vector3(0, 0.5f, 0.8f) * size;
		return EngineHost.Prefab(e);
	}

	static void Unit(GameObject u, float size, PS_Targeter____Set targeter, params PS_ParallelPlanner____PlanSet[] plans)
	{
		u.AddComponent<PS_riSystem____MoveUnit>();
		u.AddComponent<PS_LAnim____MoveUnit>();
		u.AddComponent<PS_Targeter____MoveUnit>().Sets = new[] { targeter };
		u.AddComponent<PS_ParallelPlanner____MoveUnit>().PlanSets = plans;
		// These are paired by index with BodyParts. For size 2, the head collider sits at y 3.2
		// with radius 0.5.
		float[] heights = { 1.6f, 1f, 0.4f }, radii = { 0.25f, 0.4f, 0.3f };
		for (int i = 0; i < BodyParts.Length; i++)
		{
			PS_SimpleStatus____Region r = Scenes.Add<PS_SimpleStatus____Region>(BodyParts[i], u);
			// The index becomes the enum value, so BodyPartKind 0, 1 and 2 must match Head, Body
			// and Leg.
			r.BodyPart = (PS_riSystem____MoveUnit.BodyPartKind)i;
			Collide(r.gameObject, radii[i] * size, new Vector3(0, heights[i] * size, 0));
			// AutoSet runs after the collider exists, because the region is set up with its sphere
			// already in place.
			r.AutoSet();
		}
	}

	static PS_Targeter____Set Targeter(float search, PS_Targeter____Set.FilterKind filter)
	{
		return new PS_Targeter____Set { ID = Target, SearchRadius = search, Filter = filter };
	}

	/// <summary>An attack's touch: off until an enabler action turns it on.</summary>
	static PS_SimpleStatus____Intruder Intruder(string name, GameObject parent, float size)
	{
		PS_SimpleStatus____Intruder i = Scenes.Add<PS_SimpleStatus____Intruder>(name, parent);
		// Collide sets the same layer again below.
		i.tag = PS_riSystem____MoveUnit.ri_InruderTag;
		i.gameObject.layer = LayerMask.NameToLayer(PS_riSystem____MoveUnit.ri_Layer);
		Collide(i.gameObject, 0.5f * size, Vector3.zero);
		// The touch starts inactive; an iEnabler action turns it on for its time window.
		i.gameObject.SetActive(false);
		return i;
	}

	/// <summary>
	/// The sphere is a trigger, and the object's layer is overwritten with ri_Layer. This applies
	/// to regions and the gold drop as well as weapons.
	/// </summary>
	internal static void Collide(GameObject go, float radius, Vector3 center)
	{
		SphereCollider c = go.AddComponent<SphereCollider>();
		c.radius = radius;
		c.center = center;
		c.isTrigger = true;
		go.layer = LayerMask.NameToLayer(PS_riSystem____MoveUnit.ri_Layer);
	}

	static PS_HitBackMove____SetData HitBack(GameObject holder, float back, float time)
	{
		PS_HitBackMove____SetData d = holder.AddComponent<PS_HitBackMove____SetData>();
		d.MoveDistance = new Vector3(0, 0, back);
		d.Runtime = time;
		return d;
	}
	#endregion

	#region plans
	PS_ParallelPlanner____PlanSet HeroPlans()
	{
		// Priorities rise from 1 to 4. Attack_2 needs both Key_Z and Combo_1, the end key of
		// Attack_1, and outranks Attack_1. Kick is blocked while Direction is held. Heal heals
		// from 0.4 s inside a 0.8 s clip, and Guard resets groggy to 0.
		return Set("Hero_Plans",
			Plan("Run", 1, Keys("Direction"), null, null, Hold(Motion(Toward.Direction, 4f), 0, 0.1f, "Run")),
			Plan("Attack_1", 2, Keys("Key_Z"), null, Keys("Combo_1"), Attack(1f, lightHit, PS_SimpleStatus____EnableSet.SwingTypeKind.Right, 0.5f)),
			Plan("Kick", 2, Keys("Key_X"), Keys("Direction"), null, Attack(0.5f, heavyHit, PS_SimpleStatus____EnableSet.SwingTypeKind.Straight, 0.7f, 4f)),
			Plan("Attack_2", 3, Keys("Key_Z", "Combo_1"), null, null, Attack(1.5f, heavyHit, PS_SimpleStatus____EnableSet.SwingTypeKind.Left, 0.6f)),
			Plan("Heal", 4, Keys("Key_J"), null, null, Hold(Motion(Toward.None, 0), 0, 0.8f, "Heal"),
				Hold(Heal(0.3f), 0.4f, -1), Hold(EffectAt("Effect_Origin"), 0, 0.8f)),
			Plan("Guard", 4, Keys("Key_K"), null, null, Hold(Action<PS_SimplesStatus____Action_IgnoreAttack>("IgnoreAttack"), 0, 1.5f, "Guard"),
				Hold(Groggy(PS_SimpleStatus____ActionAdjustStatus.OneSet.ApplyTypeKind.Absolute, 0), 0, 0.1f)));
	}

	/// <summary>Target the nearest enemy, face it, swing: the weapon is on while the swing's clip is between 0.15 and 0.3 s.</summary>
	Holder[] Attack(float damage, PS_HitBackMove____SetData hit, PS_SimpleStatus____EnableSet.SwingTypeKind swing, float length, float groggy = 1f)
	{
		PS_SimpleStatus____Action_iEnabler on = Action<PS_SimpleStatus____Action_iEnabler>("Enable_Weapon");
		// This names the "Weapon" flexible maker that Fighter registers.
		on.targetObject = "Weapon";
		on.enableSet = new PS_SimpleStatus____EnableSet { DamageRate = damage, GroggyRate = groggy, SwingType = swing, ExtensionSets = new PS_SimpleStatus____EnableSet_Extensions[] { hit } };
		Holder weapon = Hold(on, 0.15f, 0.3f);
		// The Lagacy time type is what makes the 0.15–0.3 s window follow the swing's clip.
		weapon.TimeType = Holder.TimeTypeKind.Lagacy;
		// Targeting runs for 0–0.05 s and turning toward the target for 0–0.1 s, then the "Attack"
		// clip plays for length. For Attack_1 that is 0.5 s with the weapon inside it.
		return new[] { Hold(Action<PS_Targeter____Action>("Targeting"), 0, 0.05f), Hold(Motion(Toward.Target, 0), 0, 0.1f),
			Hold(Motion(Toward.None, 0), 0, length, "Attack"), weapon };
	}

	PS_ParallelPlanner____PlanSet EnemyPlans()
	{
		PS_SimpleStatus____Action_iEnabler bite = Action<PS_SimpleStatus____Action_iEnabler>("Enable_Bite");
		// This names the Bite intruder that Enemy adds.
		bite.targetObject = "Bite";
		bite.enableSet = new PS_SimpleStatus____EnableSet { ExtensionSets = new PS_SimpleStatus____EnableSet_Extensions[] { lightHit } };
		// The unit turns to its target for 0.3 s, then plays the 1.6 s "Bite" clip with the bite
		// active from 0.5 to 0.7 s.
		Plan attack = Plan("Bite", 4, Keys("Reached"), null, null, Hold(Motion(Toward.Target, 0), 0, 0.3f),
			Hold(Motion(Toward.None, 0), 0, 1.6f, "Bite"), Hold(bite, 0.5f, 0.7f));
		// The 2.5 m player condition is checked with KeepCondition off, so it is not held for the
		// rest of the plan.
		Over(attack, 2.5f, true).KeepCondition = false;
		// Enemies use near 7, leash 12, walk 1.5 and run 2.5, and both moves use the "Walk" clip.
		return Chase("Enemy_Plans", 7f, 12f, 1.5f, 2.5f, "Walk", attack);
	}

	/// <summary>A supporter fights beside the player: it follows the player from 3 m and swings at the enemy it reaches.</summary>
	PS_ParallelPlanner____PlanSet SupporterPlans()
	{
		// The supporter uses a 3 m near distance, a 20 m leash and speed 4 for both moves. Its
		// attack reuses the hero's Attack_1 swing on "Reached".
		return Chase("Supporter_Plans", 3f, 20f, 4f, 4f, "Run", Plan("Attack_1", 4, Keys("Reached"), null, null,
			Attack(1f, lightHit, PS_SimpleStatus____EnableSet.SwingTypeKind.Right, 0.5f)));
	}

	/// <summary>The plans of a unit no key drives: search; follow the controlled character when it is farther than near
	/// (and within leash); approach the target while the controlled character is within leash, until reached (key "Reached"); then attack.</summary>
	PS_ParallelPlanner____PlanSet Chase(string name, float near, float leash, float walk, float run, string clip, Plan attack)
	{
		PS_cLoader_fSS____ConatactCheckAction nearPlayer = Action<PS_cLoader_fSS____ConatactCheckAction>("Near_Player");
		nearPlayer.ContactedDistance = near;
		PS_Targeter____ConatactCheckAction reached = Action<PS_Targeter____ConatactCheckAction>("Reached_Target");
		reached.Key = Target;
		// Contact counts at 1.5 m. The target is kept after contact, so the attack plan can still
		// face it.
		reached.ContactedDistance = 1.5f;
		reached.Contated_removeTarget = false;

		// The unit walks toward the controlled character with no end time; End makes the
		// near-player check end the plan.
		Plan follow = Plan("Follow", 2, null, null, null, Hold(Motion(Toward.CtrlCharacter, walk), 0, -1, clip), End(Hold(nearPlayer, 0, -1)));
		// Follow starts only when the player is farther than near and within leash. Only the leash
		// is kept while it runs.
		Over(follow, near, false).KeepCondition = false;
		Over(follow, leash, true);
		// Approach ends with the key "Reached", which the attack plan takes as its positive key.
		Plan approach = Plan("Approach", 3, null, null, Keys("Reached"), Hold(Motion(Toward.Target, run), 0, -1, clip), End(Hold(reached, 0, -1)));
		approach.gameObject.AddComponent<PS_Targeter____Condition>().Key = Target;
		// The unit must keep a target under the "Enemy" set for the whole approach, as well as
		// keep the player within leash.
		approach.GetComponent<PS_Targeter____Condition>().KeepCondition = true;
		Over(approach, leash, true);
		// At the lowest priority, the unit looks for a target every 0.25 s while idle.
		return Set(name, Plan("Search", 1, null, null, null, Hold(Action<PS_Targeter____Action>("Targeting"), 0, 0.25f, "Idle")),
			follow, approach, attack);
	}

	/// <summary>The player is farther than distance (near: within it); kept while the plan runs.</summary>
	static PS_cLoader_fSS____ConditionOver Over(Plan plan, float distance, bool near)
	{
		PS_cLoader_fSS____ConditionOver c = plan.gameObject.AddComponent<PS_cLoader_fSS____ConditionOver>();
		c.overDistance = distance;
		c.Reverse = near;
		// Callers that want the condition checked only at start set KeepCondition to false on the
		// result.
		c.KeepCondition = true;
		return c;
	}

	/// <summary>One plan per reaction key "strength#body part#direction": a hit clip; a strong hit builds groggy, groggy resets it.</summary>
	PS_ParallelPlanner____PlanSet Reactions()
	{
		List<Plan> plans = new List<Plan>();
		string[] strengths = { "Normal", "Strong", "Groggy" };
		// A hit plays its clip for 0.4, 0.7 or 1.5 s by strength. The clip name leaves out the
		// body part, for example "Hit_Strong_Left".
		float[] lengths = { 0.4f, 0.7f, 1.5f };
		for (int s = 0; s < strengths.Length; s++)
		{
			foreach (string part in BodyParts)
			{
				foreach (string dir in Directions)
				{
					List<Holder> h = new List<Holder> { Hold(Motion(Toward.None, 0), 0, lengths[s], "Hit_" + strengths[s] + "_" + dir) };
					// A strong hit adds 20 groggy; a groggy reaction sets it back to 0.
					if (s == 1) { h.Add(Hold(Groggy(PS_SimpleStatus____ActionAdjustStatus.OneSet.ApplyTypeKind.Add, 20), 0, 0.1f)); }
					if (s == 2) { h.Add(Hold(Groggy(PS_SimpleStatus____ActionAdjustStatus.OneSet.ApplyTypeKind.Absolute, 0), 0, 0.1f)); }
					// The priority is 10, 11 or 12, so groggy wins over strong and strong over
					// normal. The key looks like "Strong#Head#Left".
					plans.Add(Plan(strengths[s] + "#" + part + "#" + dir, 10 + s, Keys(strengths[s] + "#" + part + "#" + dir), null, null, h.ToArray()));
				}
			}
		}
		return Set("Hit_Reactions", plans.ToArray());
	}

	/// <summary>The death plans: down on its back (hit from the front) or front, and it stays down.</summary>
	PS_ParallelPlanner____PlanSet Deaths()
	{
		List<Plan> plans = new List<Plan>();
		foreach (string part in BodyParts)
		{
			foreach (string dir in Directions)
			{
				string key = "Death#" + part + "#" + dir;
				// Priority 20 outranks every reaction. A hit from behind plays "Front_Down", any
				// other direction "Back_Down", and an end time of -1 is given.
				plans.Add(Plan(key, 20, Keys(key), null, null, Hold(Motion(Toward.None, 0), 0, -1, dir == "Back" ? "Front_Down" : "Back_Down")));
			}
		}
		return Set("Deaths", plans.ToArray());
	}

	internal static PS_ParallelPlanner____PlanSet Set(string name, params Plan[] plans)
	{
		PS_ParallelPlanner____PlanSet set = Scenes.Add<PS_ParallelPlanner____PlanSet>(name);
		set.Plans = plans;
		EngineHost.Prefab(set.gameObject);
		return set;
	}

	internal static Plan Plan(string name, int priority, string[] positive, string[] negative, string[] end, params Holder[] actions)
	{
		Plan p = Scenes.Add<Plan>(name);
		p.Priority = priority;
		// A null key list becomes empty, so no caller has to pass empty arrays.
		p.PositiveKey = positive ?? new string[0];
		p.NegativeKey = negative ?? new string[0];
		p.EndKey = end ?? new string[0];
		p.Actions = actions;
		EngineHost.Prefab(p.gameObject);
		return p;
	}

	static string[] Keys(params string[] keys) { return keys; }

	internal static Holder Hold(PS_ParallelPlanner____Action action, float start, float end, string clip = null)
	{
		// The clip is a new AnimationClip that carries only the name; a null name leaves no clip.
		return new Holder { Action = action, StartTime = start, EndTime = end, target_LAnimName = clip == null ? null : new AnimationClip { name = clip } };
	}

	/// <summary>
	/// The same holder is changed and returned, so it can be used inline inside a Plan call.
	/// </summary>
	static Holder End(Holder h) { h.EndPlan_atAction = true; return h; }
	#endregion

	#region actions
	internal static T Action<T>(string name) where T : PS_ParallelPlanner____Action
	{
		// Each call makes a new object, even when two calls use the same name.
		T a = Scenes.Add<T>(name);
		EngineHost.Prefab(a.gameObject);
		return a;
	}

	internal static PS_ParallelPlanner____ActionMove Motion(Toward toward, float speed)
	{
		// Names come out as "Motion_Target", "Motion_None" and so on. Key ties the move to the
		// "Enemy" targeter set.
		PS_ParallelPlanner____ActionMove m = Action<PS_ParallelPlanner____ActionMove>("Motion_" + toward);
		m.Toward = toward;
		m.Key = Target;
		m.Speed = speed;
		return m;
	}

	static PS_SimplesStatus____Action_Heal Heal(float rate)
	{
		PS_SimplesStatus____Action_Heal h = Action<PS_SimplesStatus____Action_Heal>("Heal");
		h.rate = rate;
		return h;
	}

	static PS_SimpleStatus____ActionAdjustStatus Groggy(PS_SimpleStatus____ActionAdjustStatus.OneSet.ApplyTypeKind type, int value)
	{
		// The object is named "Groggy_Add" or "Groggy_Absolute" after the apply type.
		PS_SimpleStatus____ActionAdjustStatus a = Action<PS_SimpleStatus____ActionAdjustStatus>("Groggy_" + type);
		a.Sets = new[] { new PS_SimpleStatus____ActionAdjustStatus.OneSet { ApplyType = type, Value = value } };
		return a;
	}

	PS_Effect____ActionEnabler EffectAt(string maker)
	{
		PS_Effect____ActionEnabler e = Action<PS_Effect____ActionEnabler>("Effect_Heal");
		e.targetMakerName = maker;
		// Each call makes a new blank heal prefab and sound.
		e.Sets = new[] { Effect(Blank("Effect_Heal"), new AudioClip { name = "Sound_Heal" }, 1f) };
		return e;
	}

	/// <summary>An effect set: its prefab and sound at the spot, deleted after lifeTime.</summary>
	public static PS_Effect____Set Effect(GameObject prefab, AudioClip sound, float lifeTime)
	{
		// Pitch is fixed at 1.
		PS_Effect____Set set = new PS_Effect____Set { lifeTime = lifeTime, pitch = 1f };
		Scenes.Set(set, "Prefabs", new[] { prefab });
		Scenes.Set(set, "AudioClips", new[] { sound });
		return set;
	}
	#endregion

	/// <summary>A blank placeholder prefab (a particle effect, a sound's object).</summary>
	internal static GameObject Blank(string name) { return EngineHost.Prefab(Scenes.Obj(name)); }

}
