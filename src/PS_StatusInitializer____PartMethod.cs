/*
 * Passes character file data to the initializers of newly created units and later writes their
 * experience back. afterCreate removes a DataFile initializer that arrived without file data, so
 * it never runs. Units that did get data are tracked in Loaded_MUs_fromFile, whatever their
 * InitType. cfd_PM is set only in AllCreated, which must run before Save_FileLoadedCharacters.
 */
using UnityEngine;
using System.Collections.Generic;
[PS_Maker_of_PartMethod("SimpleStatus")]
public class PS_StatusInitializer____PartMethod : PS_PartMethod, PS_muLifeManager____Interface
{
	
	public PS_CharacterFileData____PartMethod cfd_PM;
	public List<PS_StatusInitializer____MoveUnit> Loaded_MUs_fromFile = new List<PS_StatusInitializer____MoveUnit>();
	public void Save_FileLoadedCharacters()
	{
		foreach(PS_StatusInitializer____MoveUnit mu in Loaded_MUs_fromFile)
		{
			// Destroyed units compare equal to null in Unity and are skipped.
			if( mu == null )
			{
				continue;
			}
			mu.used_cFData.EXP = mu.ss_MU.SkilledData.Exp;
			
			cfd_PM.save_to_OnceFile(mu.used_cFData);
		}
	}
	
	public void afterCreate(PSMU_LifeManager__RegRequest _request)
	{
		PS_StatusInitializer____MoveUnit s_mu = _request.createdObj.GetComponent<PS_StatusInitializer____MoveUnit>();
		
		if(s_mu == null)
		{
			return;
		}
		
		if( _request.subInfors.ContainsKey( typeof(PS_CharacterFileData____Data).Name ) == false )
		{
			if( s_mu.InitType == PS_StatusInitializer____MoveUnit.InitTypeKind.DataFile )
			{
				Destroy(s_mu);
			}
			return;
		}
		
		s_mu.used_cFData
		= (PS_CharacterFileData____Data)_request.subInfors[ typeof(PS_CharacterFileData____Data).Name ];
		
		Loaded_MUs_fromFile.Add(s_mu);
		
	}
	
	public override void AllCreated ()
	{
		cfd_PM 
		= (PS_CharacterFileData____PartMethod)PicnicSystem.My.Loaded_Methods[typeof(PS_CharacterFileData____PartMethod).Name];
	}

}
