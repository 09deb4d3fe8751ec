// The levels the engine loads, built as their Unity scenes hold them, and the objects scenes share.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using sample_visual_c_sharp_aes256_alrino_net;
using Kind = PS_CharacterFileData____Data.CharacterTypeKind;
using ItemKind = PS_ItemBasicData____Data.ItemTypeKind;

public static class Scenes
{
	public const string Intro = "RFC_Init";

	/// <summary>EngineHost.BuildScene: makes the named level's objects.</summary>
	public static void Build(string level)
	{
		if (level == Intro) { IntroScene.Build(); }
		else if (Array.IndexOf(StageScene.Levels, level) >= 0) { StageScene.Build(level); }
	}

	#region objects
	public static GameObject Obj(string name, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null) { go.transform.parent = parent.transform; }
		return go;
	}

	public static T Add<T>(string name, GameObject parent = null) where T : Component
	{
		return Obj(name, parent).AddComponent<T>();
	}

	/// <summary>Sets a serialized field the scene file would set, private ones included.</summary>
	public static void Set(object target, string field, object value)
	{
		target.GetType().GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);
	}

	public static GameObject Camera()
	{
		GameObject cam = Obj("Main Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.transform.position = new Vector3(-10, 2, -6);
		return cam;
	}
	#endregion

	#region widgets
	/// <summary>
	/// Gives a UI_Linker one widget child per field, named after the field ("field_i" for the n elements of an array),
	/// under root. captions: "field=text" (a button's text goes on a label beside it; a name that is no field makes
	/// a label of its own, as a panel's message). Returns the widgets by name.
	/// </summary>
	public static Dictionary<string, GameObject> Widgets(GameObject root, Component linker, int n, params string[] captions)
	{
		Dictionary<string, string> texts = new Dictionary<string, string>();
		foreach (string c in captions) { string[] kv = c.Split('=', 2); texts[kv[0]] = kv[1]; }

		Dictionary<string, GameObject> made = new Dictionary<string, GameObject>();
		foreach (FieldInfo f in linker.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (f.FieldType.IsArray)
			{
				Array arr = Array.CreateInstance(f.FieldType.GetElementType(), n);
				for (int i = 0; i < n; i++) { arr.SetValue(Widget(root, f.Name + "_" + i, f.FieldType.GetElementType(), null, made), i); }
				f.SetValue(linker, arr);
			}
			else if (f.FieldType == typeof(GameObject) || typeof(Component).IsAssignableFrom(f.FieldType))
			{
				string text; texts.TryGetValue(f.Name, out text);
				f.SetValue(linker, Widget(root, f.Name, f.FieldType, text, made));
				texts.Remove(f.Name);
			}
		}
		foreach (KeyValuePair<string, string> t in texts) { Widget(root, t.Key, typeof(UILabel), t.Value, made); }
		return made;
	}

	static object Widget(GameObject root, string name, Type type, string text, Dictionary<string, GameObject> made)
	{
		GameObject go = Obj(name, root);
		made[name] = go;
		if (type == typeof(GameObject)) { return go; }
		Component c = go.AddComponent(type);
		if (c is UILabel) { ((UILabel)c).text = text ?? string.Empty; }
		if (c is UIButton && text != null) { go.AddComponent<UILabel>().text = text; }
		return c;
	}

	/// <summary>Moves the named widgets under another one.</summary>
	public static void Nest(Dictionary<string, GameObject> made, string parent, params string[] children)
	{
		foreach (string c in children) { made[c].transform.parent = made[parent].transform; }
	}

	/// <summary>An NGUI panel prefab: its generator (G) pointing at its UI_Linker prefab (L), whose root is named after the panel.</summary>
	public static G Panel<G, L>(string name, params string[] captions) where G : MonoBehaviour where L : MonoBehaviour
	{
		L linker = Add<L>(name);
		Widgets(linker.gameObject, linker, 0, captions);
		EngineHost.Prefab(linker.gameObject);

		G gen = Add<G>(typeof(G).Name);
		Set(gen, "prefab_UI_Linker", linker.gameObject);
		EngineHost.Prefab(gen.gameObject);
		return gen;
	}

	public static UIRoot UIRootPrefab()
	{
		UIRoot root = Add<UIRoot>("UI Root");
		Add<Camera>("Camera", root.gameObject);
		EngineHost.Prefab(root.gameObject);
		return root;
	}
	#endregion

	#region the game's parts
	/// <summary>The PicnicSystem object with the parts every scene holds, configured as the scenes have them.</summary>
	public static GameObject Game(Shared s)
	{
		PicnicSystem ps = Add<PicnicSystem>("PicnicSystem");
		GameObject g = ps.gameObject;

		Part<PS_ExcelDatas____PartMethod>(g);
		Part<PS_Encrypt____PartMethod>(g).aes = new AES_PS0000();
		Part<PSSM_SceneLoader>(g);
		PS_SceneAssetLoader____PartMethod assets = Part<PS_SceneAssetLoader____PartMethod>(g);
		assets.prefab_uiRoot = s.UIRoot;
		assets.setDatas = new PS_SceneAssetLoader____SetData[0];
		Part<PS_NGUI_Localization____PartMethod>(g).LanguageList = Languages;
		Part<PS_ItemBasicData____PartMethod>(g).OriginItems = s.Items.ToArray();
		Part<PS_ItemManager___PartMethod>(g);
		Set(Part<PS_InventorySystem____PartMethod>(g), "Templetes", s.Templetes.ToArray());
		Part<PS_CharacterFileData____PartMethod>(g).Prefabs_Character = s.Characters.ToArray();
		Part<PS_StageFileData____PartMethod>(g).Sets = s.StageFiles;
		Part<PS_StatusInitializer____PartMethod>(g);
		Part<PS_SimpleStatus____PartMethod>(g);
		Part<PS_muLifeManager____PartMethod>(g).Prefabs = s.Characters.ToArray();
		Part<PS_muRelationship____PartMethod>(g);
		Part<PS_cLoader_fSS____PartMethod>(g);
		Part<PS_PlayerLoader____PartMethod>(g);
		PS_SupporterLoader____PartMethod sup = Part<PS_SupporterLoader____PartMethod>(g);
		sup.perfab_Supporters = s.Supporters;
		sup.BegineTypes = s.SupporterTypes;
		sup.AgreeSceneSection = s.StageTypes;
		Part<PS_UnityAds____PartMethod>(g).ID_Android = AdsGameId;
		Part<PS_SoundVolume____PartMethod>(g);
		Part<PS_Layer____PartMethod>(g);
		return g;
	}

	/// <summary>The languages of the localization table, in the order the option window offers them.</summary>
	public static SystemLanguage[] Languages = { SystemLanguage.English, SystemLanguage.Korean };

	public static T Part<T>(GameObject ps) where T : PS_PartMethod { return Add<T>(typeof(T).Name, ps); }

	/// <summary>The Unity Ads game id (setting ADS_GAME_ID; empty: no ads, the CheckNet panel shows instead).</summary>
	public static string AdsGameId = Environment.GetEnvironmentVariable("ADS_GAME_ID") ?? "1000000";
	#endregion

	/// <summary>The assets (prefabs) the scenes point at.</summary>
	public class Shared
	{
		public UIRoot UIRoot;
		public List<PS_ItemBasicData____Data> Items = new List<PS_ItemBasicData____Data>();
		public PS_ItemBasicData____Data Gold;
		public List<PS_InventorySystem____Templete> Templetes = new List<PS_InventorySystem____Templete>();
		public List<GameObject> Characters = new List<GameObject>();
		public GameObject[] Supporters;
		public Kind[] SupporterTypes = { Kind.RFC_2_Wizard, Kind.RFC_5_RookieSwordFighter };
		public PS_StageFileData____Set[] StageFiles;
		public string[] StageTypes;

		/// <summary>The stages the intro offers: stage name (its level file, its title in StageTitle/name), scene type, scene id.</summary>
		public static readonly string[,] Stages = { { "Forest", "Forest", "Forest_Field" }, { "Forest_Boss", "Forest", "Forest_Boss" } };

		public const string BaseInventory = "BaseInventory_";

		public static Shared Make()
		{
			Shared s = new Shared();
			s.UIRoot = UIRootPrefab();

			ItemKind[] weapons = { ItemKind.weapon_Ring, ItemKind.weapon_Staff, ItemKind.weapon_Mace, ItemKind.weapon_Mitt, ItemKind.weapon_Sword, ItemKind.weapon_Rifle };
			string[] names = { "Ruby_Ring", "Oak_Staff", "Iron_Mace", "Iron_Knuckle", "Short_Sword", "Old_Rifle" };
			s.Gold = s.Item(0, "Gold", ItemKind.Coin, 999999999, 1);
			for (int i = 0; i < weapons.Length; i++) { s.Item(1 + i, names[i], weapons[i], 1, 100); }
			s.Item(7, "Red_Potion", ItemKind.Consumable, 99, 10);
			PS_ItemBasicData____Data leather = s.Item(8, "Leather_Mitt", ItemKind.weapon_Mitt, 1, 50);

			ItemKind[] all = { ItemKind.Coin, ItemKind.Consumable, ItemKind.Equip, ItemKind.ETC,
				ItemKind.weapon_Ring, ItemKind.weapon_Staff, ItemKind.weapon_Mace, ItemKind.weapon_Mitt, ItemKind.weapon_Sword, ItemKind.weapon_Rifle };
			s.Templete(BaseInventory + "1", true, 15, all, s.Gold, 1000, s.Items[1], 1, s.Items[2], 1, s.Items[3], 1,
				s.Items[4], 1, s.Items[5], 1, s.Items[6], 1, s.Items[7], 5);
			s.Templete(BaseInventory + "2", true, 15, all);

			foreach (Kind k in Enum.GetValues(typeof(Kind)))
			{
				if (k == Kind.Unknown || k == Kind.createableEnd) { continue; }
				int line = k.ToString()[4] - '1';
				s.Characters.Add(Character(k, s.Items, weapons[line]));
				if (k < Kind.createableEnd)
				{
					PS_ItemBasicData____Data first = k == Kind.RFC_4_Fighter ? leather : s.Items[1 + line];
					s.Templete(k.ToString(), false, 1, new[] { weapons[line] }, first, 1);
				}
			}
			s.Supporters = Array.ConvertAll(s.SupporterTypes, t => Supporter(t, s.Items, weapons[t.ToString()[4] - '1']));
			s.Characters.AddRange(s.Supporters);

			int n = Stages.GetLength(0);
			s.StageFiles = new PS_StageFileData____Set[n];
			for (int i = 0; i < n; i++) { s.StageFiles[i] = new PS_StageFileData____Set { StageName = Stages[i, 0], needStage = i > 0 ? Stages[i - 1, 0] : string.Empty }; }
			s.StageTypes = new[] { "Forest" };
			return s;
		}

		/// <summary>An item of PS_ItemBasicData: its name in the localization table is Item/name, its icon "Icon_name".</summary>
		PS_ItemBasicData____Data Item(int id, string name, ItemKind kind, long fullCount, int sellCost)
		{
			PS_ItemBasicData____Data d = Add<PS_ItemBasicData____Data>("Item_" + name);
			d.TypeID = id;
			d.ItemType = kind;
			d.FullCount = fullCount;
			d.SellCost = sellCost;
			d.NGUI_IconImage = "Icon_" + name;
			d.Name_LocalTopPanel = "Item";
			d.Name_LocalID = name;
			if (kind >= ItemKind.weapon_Ring && kind <= ItemKind.weapon_Rifle) { d.EquipPrefab = EngineHost.Prefab(Obj("Weapon_" + name)); }
			EngineHost.Prefab(d.gameObject);
			Items.Add(d);
			return d;
		}

		/// <summary>An inventory template: halls that take the kinds given, and its first items (item, count, ...).</summary>
		void Templete(string name, bool init, int halls, ItemKind[] kinds, params object[] items)
		{
			PS_InventorySystem____Templete t = new PS_InventorySystem____Templete { TempleteNmae = name, is_Init = init };
			t.HallSets = new[] { new PS_InventorySystem____Templete_HallSet { HallNamePrefix = "Hall", CreateCount = halls, ContainTypes = kinds } };
			t.BeginItems = new PS_InventorySystem____BeginItem[items.Length / 2];
			for (int i = 0; i < t.BeginItems.Length; i++)
			{
				t.BeginItems[i] = new PS_InventorySystem____BeginItem { itemBasicData = (PS_ItemBasicData____Data)items[2 * i], Conut = Convert.ToInt64(items[2 * i + 1]) };
			}
			Templetes.Add(t);
		}
	}

	/// <summary>
	/// A character prefab "MCT_A#type" (the life manager creates it by tag and name; the status table has its row):
	/// status from its file, its next careers, its equip hall origin that holds the weapons of its line.
	/// </summary>
	public static GameObject Character(Kind type, List<PS_ItemBasicData____Data> items, ItemKind weapon)
	{
		GameObject c = Obj("MCT_A#" + type);
		c.tag = "MoveUnit__Character";
		c.layer = LayerMask.NameToLayer("MoveUnit");
		c.AddComponent<PS_StatusInitializer____MoveUnit>().InitType = PS_StatusInitializer____MoveUnit.InitTypeKind.DataFile;
		c.AddComponent<PS_CarrerSystem____MoveUnit>().NextCarrer = NextCareers(type);
		c.AddComponent<PS_Equip____MoveUnit>();

		PS_EquipmentSystem____EquipHallOrigin hand = Add<PS_EquipmentSystem____EquipHallOrigin>("Hand", c);
		hand.HallName = "Hall_0000";
		hand.EquipAbleWeapons = items.FindAll(i => i.ItemType == weapon).ConvertAll(i => i.EquipPrefab).ToArray();
		return EngineHost.Prefab(c);
	}

	/// <summary>A supporter prefab "Supporter#type": a character of its type whose level and status come from the stage level.</summary>
	public static GameObject Supporter(Kind type, List<PS_ItemBasicData____Data> items, ItemKind weapon)
	{
		GameObject c = Character(type, items, weapon);
		c.name = "Supporter#" + type;
		c.GetComponent<PS_StatusInitializer____MoveUnit>().InitType = PS_StatusInitializer____MoveUnit.InitTypeKind.ref_StageLevel;
		return c;
	}

	/// <summary>The career tree: a base type goes to its A1 or A2; A1 to B1 or B3; A2 to B2 or B3.</summary>
	public static Kind[] NextCareers(Kind type)
	{
		string s = type.ToString();
		string line = s.Substring(4, 1);
		string[] next;
		if (type < Kind.createableEnd) { next = new[] { line + "A1", line + "A2" }; }
		else if (s.Substring(5, 2) == "A1") { next = new[] { line + "B1", line + "B3" }; }
		else if (s.Substring(5, 2) == "A2") { next = new[] { line + "B2", line + "B3" }; }
		else { next = new string[0]; }

		List<Kind> found = new List<Kind>();
		foreach (string n in next)
		{
			foreach (Kind k in Enum.GetValues(typeof(Kind)))
			{
				if (k.ToString().StartsWith("RFC_" + n + "_")) { found.Add(k); }
			}
		}
		return found.ToArray();
	}
}
