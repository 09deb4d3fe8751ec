// The stage levels the scene declarations name (SceneDeclaration_Data: RFC_Forest_Field, RFC_Forest_Boss),
// built as their Unity scenes hold them: the game's parts with the stage's, the player's load maker, the enemies' places.
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// Builds the Forest stage levels and, for the host's "units" command, reads back what the live
/// objects hold.
/// </summary>
public static class StageScene
{
	public const string Field = "RFC_Forest_Field", Boss = "RFC_Forest_Boss";
	public static readonly string[] Levels = { Field, Boss };
	public const string SceneType = "Forest";

	/// <summary>
	/// Each build makes a fresh Shared set and the stage prefabs from it before Scenes.Game,
	/// because Game copies the Shared characters, items and templates into its parts.
	/// </summary>
	public static void Build(string level)
	{
		Scenes.Shared s = Scenes.Shared.Make();
		StagePrefabs p = StagePrefabs.Make(s);
		GameObject g = Scenes.Game(s);
		// Scenes.Game gave the life manager only the characters; this adds the two enemy prefabs
		// so it can create them too.
		g.GetComponentInChildren<PS_muLifeManager____PartMethod>().Prefabs = new List<GameObject>(s.Characters) { p.Slime, p.SlimeKing }.ToArray();

		// the declared scene asset: the main menu (it opens itself under the UI root)
		GameObject menu = IntroScene.MainMenu().gameObject;
		// Both scene ids of the Forest sheet load the same main menu prefab, replacing the empty
		// list Scenes.Game set.
		g.GetComponentInChildren<PS_SceneAssetLoader____PartMethod>().setDatas = new[] {
			new PS_SceneAssetLoader____SetData { SheetName = SceneType, SceneID = "Forest_Field", LoadPrefab = menu },
			new PS_SceneAssetLoader____SetData { SheetName = SceneType, SceneID = "Forest_Boss", LoadPrefab = menu } };
		// Set writes the field by reflection, so this works even if TargetStages is not public.
		Scenes.Set(Scenes.Part<PS_StageLevel____PartMethod>(g), "TargetStages", new[] { SceneType });
		PS_StageSound____PartMethod sound = Scenes.Part<PS_StageSound____PartMethod>(g);
		sound.StageIDs = new[] { SceneType };
		AudioSource bgm = Scenes.Add<AudioSource>("BGM_" + SceneType, sound.gameObject);
		bgm.clip = new AudioClip { name = "BGM_" + SceneType };
		sound.BGMs = new[] { bgm };

		PS_VirtualKeyInput____PartMethod keys = Scenes.Part<PS_VirtualKeyInput____PartMethod>(g);
		// Asks for each button name once while the scene is built; Units later reads the Direction
		// button through the same call.
		foreach (string b in new[] { "Direction", "Key_Z", "Key_X", "Key_J", "Key_K", "Key_Q", "Key_E" }) { keys.get_Button(b); }
		// The angle input gets the same key part through its vkiPM field.
		Scenes.Set(Scenes.Part<PS_TestAngleInput____PartMethod>(g), "vkiPM", keys);
		Scenes.Part<PS_TimeScaler____PartMethod>(g);
		Scenes.Part<PS_CameraHolder____PartMethod>(g);

		// the fight: touches, their after-parts, the effects' deleter
		Scenes.Part<PS_riSystem____PartMethod>(g);
		Scenes.Part<PS_sf_Hit____Data_PartMethod>(g).Orders = HitOrders(s, p);
		Scenes.Part<PS_HitReaction____PartMethod>(g);
		Scenes.Part<PS_HitBackMove____PartMethod>(g);
		Scenes.Part<PS_Effect____PartMethod>(g).DefaultSets = new[] { new PS_Effect____DefaultSet { Sets = new[] { StagePrefabs.Effect(p.HitEffect, p.HitSound, 0.5f) } } };
		Scenes.Part<PS_DmageView____PartMethod>(g).prefab_DamagePanel = p.DamagePanel;
		Scenes.Part<PS_Targeter____PartMethod>(g);
		Scenes.Part<PS_ItempDrop____PartMethod>(g);
		Scenes.Part<PS_LevelUpEffect____PartMethod>(g).prefab_Effects = new[] { p.LevelUpEffect };
		Scenes.Part<PS_withDeleter____PartMethod>(g);

		// Three clusters: four slimes on the field and two on the boss level, all with delay 5 and
		// created within the loader's range, plus the slime king with delay 600, created whatever
		// the range.
		g.GetComponentInChildren<PS_cLoader_fSS____PartMethod>().Positions = new[] {
			Cluster(Field, "Forest_Field", p.Slime, 5f, true, new Vector3(0, 0, 6), new Vector3(4, 0, 10), new Vector3(-5, 0, 14), new Vector3(0, 0, 40)),
			Cluster(Boss, "Forest_Boss", p.Slime, 5f, true, new Vector3(-4, 0, 8), new Vector3(4, 0, 8)),
			Cluster(Boss, "Forest_Boss", p.SlimeKing, 600f, false, new Vector3(0, 0, 14)) };

		// The player's load maker, the ground and the camera are added after the parts;
		// StageExtras then gets the level and every object it may need.
		Scenes.Add<PS_PlayerLoader____LoadMaker>("PlayerLoadMaker");
		Scenes.Obj(level + "_Ground");
		Scenes.Camera();
		StageExtras.AddTo(level, g, s, p);
	}

	/// <summary>Where a scene's enemies stand (facing the player's start), created within the loader's range unless always.</summary>
	static PS_cLoader_fSS____pdCluster Cluster(string level, string sceneID, GameObject enemy, float reCreateDelay, bool inRange, params Vector3[] places)
	{
		// Each place becomes one position entry facing 180 degrees about y, with the same enemy,
		// delay and range flag, and two empty string arrays.
		return new PS_cLoader_fSS____pdCluster {
			CollectTargetSceneName = level,
			LoadTarget_SceneDI = new[] { sceneID },
			Datas = System.Array.ConvertAll(places, v => new PS_cLoader_fSS____PositionData(v, new Vector3(0, 180, 0), reCreateDelay,
				new[] { enemy }, StagePrefabs.Monster, inRange, new string[0], new string[0])) };
	}

	/// <summary>Each unit's hit data: its attacks' names, sound and effect.</summary>
	static PS_sf_Hit____Data[] HitOrders(Scenes.Shared s, StagePrefabs p)
	{
		List<PS_sf_Hit____Data> orders = new List<PS_sf_Hit____Data>();
		foreach (GameObject c in new List<GameObject>(s.Characters) { p.Slime, p.SlimeKing })
		{
			// Units whose name starts with "Enemy" get one entry, "Bite"; every other unit gets
			// three, so the list holds 3 per character and 1 per such enemy.
			string[] attacks = c.name.StartsWith("Enemy") ? new[] { "Bite" } : new[] { "Attack_1", "Attack_2", "Kick" };
			foreach (string a in attacks)
			{
				orders.Add(new PS_sf_Hit____Data { ActionName = a, GameObjName = c.name, Sound = p.HitSound, SoundVolume = 1f, Effect = p.HitEffect });
			}
		}
		return orders.ToArray();
	}

	/// <summary>What a player sees of the stage: the declared scene and its level, the BGM, the camera's angle,
	/// the time scale, the Direction button, and every unit's team, place, numbers, plan and target.</summary>
	public static string Units()
	{
		// The header shows the stage only when a stage level part is live and a scene declaration
		// exists; the time scale always shows.
		StringBuilder sb = new StringBuilder();
		PS_StageLevel____PartMethod level = Live<PS_StageLevel____PartMethod>();
		if (level != null && PSSM_SceneLoader.SceneDeclaration != null)
		{
			sb.Append("stage ").Append(PSSM_SceneLoader.SceneDeclaration.SceneID).Append(" level ").Append(level.StageLevel);
			foreach (AudioSource bgm in Live<PS_StageSound____PartMethod>().BGMs)
			{
				// A BGM counts as playing when AudioSource.Played holds an entry whose source is
				// that BGM.
				if (AudioSource.Played.Exists(p => p.source == bgm)) { sb.Append(", playing ").Append(bgm.clip.name); }
			}
			sb.Append(", camera ").Append(F(Camera.main.transform.eulerAngles.y)).Append(", ");
		}
		sb.Append("time scale ").Append(F(Time.timeScale));
		PS_VirtualKeyInput____PartMethod keys = Live<PS_VirtualKeyInput____PartMethod>();
		if (keys != null)
		{
			PS_VirtualKeyInput____ButtonBaseType dir = keys.get_Button("Direction");
			// The direction shows only while the button's State is on; otherwise the header says
			// "off".
			sb.Append(", Direction ").Append(dir.State ? F(dir.Direction) : "off");
		}
		sb.Append('\n');
		foreach (GameObject go in EngineHost.LiveObjects)
		{
			PS_SimpleStatus____MoveUnit u = go.GetComponent<PS_SimpleStatus____MoveUnit>();
			PS_muRelationship____MoveUnit r = go.GetComponent<PS_muRelationship____MoveUnit>();
			// Only objects with both a status and a relationship part are listed, one line each,
			// in LiveObjects order.
			if (u == null || r == null) { continue; }
			Vector3 at = go.transform.position;
			// Invariant culture keeps the text the same on every system; with x 2.04 and z 10 the
			// place reads "(2.0, 10.0)", and facing is whole degrees.
			sb.AppendFormat(CultureInfo.InvariantCulture, "{0} {1} at ({2:0.0}, {3:0.0}) facing {4:0} LV {5} HP {6}/{7} SP {8}/{9} EXP {10}",
				r.Player.Name, go.name, at.x, at.z, go.transform.eulerAngles.y, u.SkilledData.LV, u.PlayData.HP, u.PlayData.maxHP, u.PlayData.SP, u.PlayData.maxSP, u.SkilledData.Exp);
			// Only the hero's EXP gets "/" and the EXP needed for the next level.
			if (r.Player.Name == StagePrefabs.Hero) { sb.Append('/').Append(u.SkilledData.NextLevelEXP); }
			PS_ParallelPlanner____MoveUnit pp = go.GetComponent<PS_ParallelPlanner____MoveUnit>();
			if (pp != null && pp.RunningPlan != null) { sb.Append(" plan ").Append(pp.LatelyPlan.name); }
			PS_Targeter____MoveUnit t = go.GetComponent<PS_Targeter____MoveUnit>();
			// Only the first targeter set is read; nothing is added when it has no enemy.
			if (t != null && t.Sets.Length > 0 && t.Sets[0].targetedEnemy != null) { sb.Append(" target ").Append(t.Sets[0].targetedEnemy.name); }
			sb.Append('\n');
		}
		return sb.ToString();
	}

	static T Live<T>() where T : Component
	{
		// Returns the first match in LiveObjects order, or null when no live object has one.
		foreach (GameObject go in EngineHost.LiveObjects) { T c = go.GetComponent<T>(); if (c != null) { return c; } }
		return null;
	}

	/// <summary>
	/// At most two decimals, with no trailing zeros: 0.333 gives "0.33", 1.5 gives "1.5" and 2
	/// gives "2".
	/// </summary>
	static string F(float f) { return f.ToString("0.##", CultureInfo.InvariantCulture); }
}
