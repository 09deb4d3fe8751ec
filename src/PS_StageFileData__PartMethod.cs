/*
 * Keeps each stage's level in an encrypted file under persistentDataPath, named after the stage
 * with FileSuffix. LoadedDatas loads lazily on first read, making one record per Sets entry and
 * reading its level from file. IntoAbleStages returns the loaded records in Sets order. Save
 * writes one stage's level. AllCreated sets the encryptor used by both loading and saving, so it
 * must run first.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

[PS_Maker_of_PartMethod("GameData")]
public class PS_StageFileData____PartMethod : PS_PartMethod
{
	[SerializeField]	PS_StageFileData____Data[] _LoadedDatas = new PS_StageFileData____Data[0];

	public string FileSuffix = "Stage";
	public PS_StageFileData____Set [] Sets = new PS_StageFileData____Set[0];


	PS_Encrypt____PartMethod encrypt;
	bool endLoad = false;


	public PS_StageFileData____Data[] IntoAbleStages
	{
		get{
			Dictionary<string,PS_StageFileData____Data> pairs = new Dictionary<string, PS_StageFileData____Data>();
			foreach ( PS_StageFileData____Data data in LoadedDatas)
			{
				// StageName must be unique among loaded records, because Dictionary.Add throws on
				// a duplicate key.
				pairs.Add(data.StageName, data);
			}

			List<PS_StageFileData____Data> useDatas = new List<PS_StageFileData____Data>();
			foreach ( PS_StageFileData____Set set in this.Sets)
			{
				if (pairs.ContainsKey(set.StageName) == true)
				{
					useDatas.Add(pairs[set.StageName]);
				}
			}

			return useDatas.ToArray();
		}
	}

	public PS_StageFileData____Data[] LoadedDatas
	{
		get{
			// Loading runs once. If the serialized array already has entries, the files are never
			// read.
			if (endLoad == false)
			{
				if (_LoadedDatas == null || _LoadedDatas.Length == 0)
					_LoadedDatas = Load_All();

				endLoad = true;
			}
				
			return _LoadedDatas;
		}
	}
	PS_StageFileData____Data[] Load_All()
	{
		List<PS_StageFileData____Data> datas = new List<PS_StageFileData____Data>();
		for ( int i = 0; i < Sets.Length; i ++)
		{
			PS_StageFileData____Set set = Sets[i];
			// Each record starts at the set's StartLevel, and the file value replaces it when the
			// file exists.
			PS_StageFileData____Data data = new PS_StageFileData____Data(set.StageName, set.StartLevel);
			datas.Add(data);
			
			string fullPath = get_FullPath(set.StageName);
			FileInfo fileInfo = new FileInfo(fullPath);
			if (fileInfo.Exists == true)
			{
				string levelString = PS.Simple_IO.Load_to_String(fileInfo.FullName);
				
				levelString = encrypt.aes.deCrypt(levelString);

				// Decrypted text that isn't an integer makes int.Parse throw.
				data.StageLv = int.Parse(levelString);
			}
			else
			{
				// The loop stops at the first missing file. With Sets A, B, C and a file only for
				// A, the result is A with its file level, B with StartLevel, and no C.
				break;
			}
		}
		
		return datas.ToArray();
	}
	string get_FullPath(string _StageSheetName)
	{
		return string.Format ("{0}/{1}.{2}"
		                               , Application.persistentDataPath
		                               , _StageSheetName
		                               , FileSuffix);
	}

	public void Save(string stageSheetName, int LV)
	{
		string levelString = LV.ToString();

		// The level is stored as encrypted decimal text, the form Load_All decrypts and parses.
		levelString = encrypt.aes.enCrypt(levelString);

		string fullPath = get_FullPath(stageSheetName);
		PS.Simple_IO.Save_to_String(levelString, fullPath, true);
	}

	public override void AllCreated ()
	{
		encrypt = PicnicSystem.My.Loaded_Methods[typeof(PS_Encrypt____PartMethod).Name] as PS_Encrypt____PartMethod;
	}
}

[System.Serializable]
public class PS_StageFileData____Data
{
	public string StageName = string.Empty;
	public int StageLv = -1;

	public PS_StageFileData____Data()
	{}
	public PS_StageFileData____Data(string _StageName, int _StageLv)
	{
		StageName = _StageName;
		StageLv = _StageLv;
	}
}
[System.Serializable]
public class PS_StageFileData____Set
{
	public string StageName = string.Empty;
	public string needStage = string.Empty;
	public int StartLevel = 1;
}
