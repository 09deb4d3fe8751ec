/*
 * Sets a unit's level and experience once, then calls LevelUp and disables itself. The values come
 * either from the stage level plus a random bonus or from experience stored in character file
 * data. It waits in LateUpdate until a PS_SimpleStatus____MoveUnit is on the object.
 */
using UnityEngine;

public class PS_StatusInitializer____MoveUnit : MonoBehaviour {
	public enum InitTypeKind {ref_StageLevel, DataFile}
	public InitTypeKind InitType;
	public PS_SimpleStatus____MoveUnit ss_MU;
	public int UpperLevelSet = 03;
	public PS_CharacterFileData____Data used_cFData = new PS_CharacterFileData____Data();
	bool Init_ref_Stage()
	{
		PS_StageLevel____PartMethod StageLevel_PM
		= (PS_StageLevel____PartMethod)PicnicSystem.My.Loaded_Methods[typeof(PS_StageLevel____PartMethod).Name];
		
		PS_SimpleStatus____PartMethod ss_PM
		= (PS_SimpleStatus____PartMethod)PicnicSystem.My.Loaded_Methods[typeof(PS_SimpleStatus____PartMethod).Name];
		// The int Range excludes its upper end, so with UpperLevelSet 3 and stage level 5 the
		// level is 5, 6 or 7, and Exp starts at that level's minimum.
		int level = Random.Range(0, UpperLevelSet);
		
		level += StageLevel_PM.StageLevel;
		
		ss_MU.SkilledData.LV = level;
		ss_MU.SkilledData.Exp = ss_PM.Exp.get_exp(ss_MU.SkilledData.LV);
		ss_MU.SkilledData.NextLevelEXP = ss_PM.Exp.get_exp(ss_MU.SkilledData.LV+1);
		ss_MU.SkilledData.nowLevelStartExp = ss_PM.Exp.get_exp(ss_MU.SkilledData.LV);
		ss_MU.LevelUp(ss_MU.SkilledData.LV);
		return true;
	}
	bool Init_ref_FileData()
	{
		PS_SimpleStatus____PartMethod ss_PM
		= (PS_SimpleStatus____PartMethod)PicnicSystem.My.Loaded_Methods[typeof(PS_SimpleStatus____PartMethod).Name];
		
		// The level is derived from the stored EXP, which is kept as it is rather than reset to
		// the start of the level.
		ss_MU.SkilledData.LV = ss_PM.Exp.get_Level( used_cFData.EXP );
		ss_MU.SkilledData.Exp = used_cFData.EXP;
		ss_MU.SkilledData.NextLevelEXP = ss_PM.Exp.get_exp(ss_MU.SkilledData.LV+1);
		ss_MU.SkilledData.nowLevelStartExp = ss_PM.Exp.get_exp(ss_MU.SkilledData.LV);
		ss_MU.LevelUp(ss_MU.SkilledData.LV);
		return true;
	}
	void LateUpdate()
	{
		ss_MU = GetComponent<PS_SimpleStatus____MoveUnit>();
		
		if( ss_MU == null )
		{
			return;
		}
		
		switch(InitType)
		{
		case InitTypeKind.ref_StageLevel:
			if( Init_ref_Stage() == false )
			{
				return;
			}
			break;
		case InitTypeKind.DataFile:
			Init_ref_FileData();
			break;
		}
		enabled = false;
	}
}
