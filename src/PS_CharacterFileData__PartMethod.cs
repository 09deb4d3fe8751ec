/*
 * Stores characters as encrypted files under persistentDataPath, one file per character, named by
 * its ID with the "character" suffix. get_Characters reads every such file, or creates and saves a
 * starting fighter when none exist. Every save and load goes through the encrypt part method.
 * AllCreated sets that part method and the list of listeners that createCharacter notifies, so
 * AllCreated must run before any file access. Prefab lookup maps a character type to a prefab by
 * name.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using PS;

[PS_Maker_of_PartMethod("GameData")]
public class PS_CharacterFileData____PartMethod : PS_PartMethod
{
	#region user define
	const string suffix = "character";
	PS_Encrypt____PartMethod encrypt_PM;

	/// <summary>
	/// These are the loaded part methods that implement the interface, gathered in AllCreated;
	/// createCharacter notifies each one.
	/// </summary>
	PS_CharacterFileData____Interface [] interfaces = new PS_CharacterFileData____Interface[0];

	public GameObject[] Prefabs_Character = new GameObject[0];
	#endregion

	#region character files
	public PS_CharacterFileData____Data[] get_Characters()
	{
		PS_CharacterFileData____Data [] files = get_Character_fromFiles();

		if (files.Length > 0)
			return files;

		// This runs only when no files exist; it writes the first character's file, so the next
		// call reads it back.
		return get_InitSet();
	}

	public PS_CharacterFileData____Data createCharacter(PS_CharacterFileData____Data.CharacterTypeKind _type)
	{
		PS_CharacterFileData____Data gen = new PS_CharacterFileData____Data();
		gen.Create(_type);
		
		// The new character is saved before listeners are told about it, so its file already
		// exists when they run.
		save_to_OnceFile(gen);

		foreach ( PS_CharacterFileData____Interface inter in interfaces)
			inter.createdCharacterData(gen);

		return gen;
	}

	public PS_CharacterFileData____Data[] get_InitSet()
	{
		PS_CharacterFileData____Data fighter = createCharacter(PS_CharacterFileData____Data.CharacterTypeKind.RFC_4_Fighter);

		return new PS_CharacterFileData____Data[]{ fighter };
	}

	public PS_CharacterFileData____Data[] get_Character_fromFiles()
	{
		List<PS_CharacterFileData____Data> retList = new List<PS_CharacterFileData____Data>();

		DirectoryInfo d_Info = new DirectoryInfo(get_basePath());
		
		// Files are matched by extension only; the part before ".character" is taken as the ID.
		FileInfo [] fi_s = d_Info.GetFiles("*." + suffix);
		
		foreach ( FileInfo fi in fi_s)
		{
			string id = get_ID_from_FileInfor(fi);

			PS_CharacterFileData____Data gChar = get_Character_fromFile(id);

			retList.Add(gChar);
		}

		return retList.ToArray();
	}
	
	public PS_CharacterFileData____Data get_Character_fromFile(string _id)
	{
		string path = get_Filepath(_id);
		
		string serialized = Simple_IO.Load_to_String(path);

		// The file holds encrypted text, so it is decrypted before the fields are filled.
		serialized = encrypt_PM.aes.deCrypt(serialized);

		PS_CharacterFileData____Data gChar = new PS_CharacterFileData____Data();
		gChar.Update_fromFile(serialized);
		
		return gChar;
	}

	public void save_to_Files(PS_CharacterFileData____Data[] _charFiles)
	{
		foreach ( PS_CharacterFileData____Data charFile in _charFiles)
		{
			save_to_OnceFile(charFile);
		}
	}
	public void save_to_OnceFile(PS_CharacterFileData____Data _charFile)
	{
		string serialized = _charFile.toSerialize();
		serialized = encrypt_PM.aes.enCrypt(serialized);

		// The file path comes from CharacterID, so saving a character with the same ID overwrites
		// its file.
		Simple_IO.Save_to_String(serialized, get_Filepath(_charFile.CharacterID), true);
	}

	string get_Filepath(string _ID)
	{
		return string.Format("{0}/{1}.{2}"
		                            ,get_basePath()
		                            ,_ID
		                            ,suffix);
	}
	string get_ID_from_FileInfor(FileInfo _fi)
	{
		// Strips ".character" from the file name, e.g. "abc 0.character" becomes "abc 0".
		return _fi.Name.Replace(string.Format(".{0}",suffix), string.Empty);
	}

	string get_basePath()
	{
		return Application.persistentDataPath;
	}
	#endregion
	public GameObject get_CharacterPrefab(PS_CharacterFileData____Data.CharacterTypeKind _curType)
	{
		// Prefabs must be named "MCT_A#" plus the enum name, e.g. "MCT_A#RFC_4_Fighter"; with no
		// match the result is null.
		string qName = "MCT_A#" + _curType.ToString();
		foreach (GameObject qGO in Prefabs_Character)
			if (qGO.name == qName)
				return qGO;
		
		return null;
	}
	
	public override void AllCreated()
	{
		List<PS_CharacterFileData____Interface> usePair = new List<PS_CharacterFileData____Interface>();
		// Any loaded part method that implements the interface is added, in the dictionary's
		// enumeration order.
		foreach(KeyValuePair<string, PS_PartMethod> pair in PicnicSystem.My.Loaded_Methods)
		{
			PS_CharacterFileData____Interface inter = pair.Value as PS_CharacterFileData____Interface;
			if (inter == null)
				continue;
			usePair.Add(inter);
		}

		// The encryptor is looked up by type name and must be loaded, or later file calls have no
		// encryptor.
		encrypt_PM = PicnicSystem.My.Loaded_Methods[typeof(PS_Encrypt____PartMethod).Name] as PS_Encrypt____PartMethod;

		interfaces = usePair.ToArray();
	}
}

[System.Serializable]
public class PS_CharacterFileData____Data
{
	#region define
	public enum CharacterNameKind
	{
		Rachel, Melissa, Ann, Michelle, Martina, Monica,
	}
	public enum CharacterTypeKind
	{
		/// <summary>
		/// Types are saved as their integer value through CharacterTypeNo, so inserting or
		/// reordering members changes which type an existing file loads as.
		/// </summary>
		Unknown, 
		RFC_1_ElementalList, RFC_2_Wizard, RFC_3_Faithful, RFC_4_Fighter, RFC_5_RookieSwordFighter, RFC_6_Soldier,
		createableEnd,
		                                    
		RFC_1A1_FireElementalList, RFC_1A2_IceElementalList, 
		RFC_1B1_LavaElementalList, RFC_1B2_FrostElementalList, RFC_1B3_FickleElementalList,
		
		RFC_2A1_GrayWizard, RFC_2A2_ContractedWizard, RFC_2B1_DarkWizard,
		RFC_2B2_OverapContractedWizard, RFC_2B3_BreachOfContractedWizard, 
		
		
		RFC_3A1_missionary, RFC_3A2_Cult, RFC_3B1_Cleric,
		RFC_3B2_Summoner, RFC_3B3_Turncoat, 
		
		RFC_4A1_Boxer, RFC_4A2_MMA, RFC_4B1_BoxingChampion,
		RFC_4B2_MMAChampion, RFC_4B3_KickBoxing,
		
		RFC_5A1_WindSwordMan, RFC_5A2_SwordFighter, RFC_5B1_MagicSowrdMan,
		RFC_5B2_SpecialSwordFighter , RFC_5B3_SwordMaster,

		RFC_6A2_Staff_Sergeant, RFC_6B3_Second_Lieutenant,
	}
	#endregion
	
	public string CharacterID = string.Empty;
	public string CharacterName = "Julia";
	/// <summary>
	/// This int is the field that gets serialized; CharacterType only casts to and from it.
	/// </summary>
	public int CharacterTypeNo;
	public CharacterTypeKind CharacterType
	{
		get{
			return (CharacterTypeKind)CharacterTypeNo;
		}
		set{
			CharacterTypeNo = (int)value;
		}
	}
	public long EXP = 0;

	public int Carrer_1 = -1;
	public int Carrer_2 = -1;

	/// <summary>
	/// Both statics live for the whole run: the seed is fixed on first use, and the counter keeps
	/// rising across every character created.
	/// </summary>
	static int ID_Count = 0;
	static string characterID_Seed = string.Empty;

	public static string characterID
	{
		get{
			if (string.IsNullOrEmpty(characterID_Seed))
			{
				System.DateTime now = System.DateTime.Now;
				characterID_Seed = string.Format("{0}{1:00}{2:00} {3:00}{4:00}{5:00}",
				                                now.Year,
				                                now.Month,
				                                now.Day,
				                                now.Hour,
				                                now.Minute,
				                                now.Second);
			}
			// IDs look like "<seed> 0", "<seed> 1" and so on, so IDs within one run differ only by
			// the counter.
			return  string.Format("{0} {1}", characterID_Seed, ID_Count ++);
		}
	}

	public PS_CharacterFileData____Data()
	{
	}
	public void Create(CharacterTypeKind _type)
	{
		CharacterID = characterID;
		CharacterType = _type;
		
		switch ( _type)
		{
		case CharacterTypeKind.RFC_1_ElementalList: CharacterName = "Rachel"; break;
		case CharacterTypeKind.RFC_2_Wizard: 		CharacterName = "Melissa"; break;
		case CharacterTypeKind.RFC_3_Faithful: 		CharacterName = "Ann"; break;
		case CharacterTypeKind.RFC_4_Fighter: 		CharacterName = "Michelle"; break;
		case CharacterTypeKind.RFC_5_RookieSwordFighter: 	CharacterName = "Martina"; break;
		// RFC_6_Soldier, Unknown and all derived types fall through to "Monica".
		default: 									CharacterName = "Monica"; break;
		}
	}

	
	public void Update_fromFile(string serialized)
	{
		PS.FillData.Fill(this, serialized);
	}
	public string toSerialize()
	{

		// Only these named fields are collected, so a new field that must persist has to be added
		// here.
		string[] backup_names = new string []{
			"CharacterTypeNo", "CharacterID", "EXP"
			, "CharacterName"
			, "Carrer_1", "Carrer_2"
		};

		return PS.CollectData.Collect_Data(this, backup_names);
	}
}
