/*
 * Tracks the stage level for the current scene. After AllCreated fetches the stage file data part
 * method, the level is looked up by the scene declaration's scene type, but only for stage names
 * listed in TargetStages. saveStage raises the level by one and writes it back.
 */
using UnityEngine;

[PS_Maker_of_PartMethod("GameOperator", new string[] { "PS_StageFileData____PartMethod"})]
public class PS_StageLevel____PartMethod : PS_PartMethod
{

	PS_StageFileData____PartMethod sfd_PM;

	[SerializeField]	private string[] TargetStages = new string[0];
	public int StageLevel = 1;

	// 로딩.
	void Init()
	{
		if (PSSM_SceneLoader.SceneDeclaration == null) return;

		Load_Level( PSSM_SceneLoader.SceneDeclaration.SceneType );
	}
	void Load_Level(string _StageName)
	{
		// check stage.
		if (!check_SetedStage(_StageName))	return;

		foreach( PS_StageFileData____Data fd in sfd_PM.LoadedDatas)
		{
			if (fd.StageName == _StageName) 
			{
				// The first matching saved entry wins. If none matches, StageLevel keeps its
				// current value, which is 1 by default.
				StageLevel = fd.StageLv;
				return;
			}
		}
		return;
	}

	// 스테이지 저장.
	public void saveStage()
	{
		// Pre-increment: a level of 3 becomes 4 in both the field and the saved data.
		sfd_PM.Save(PSSM_SceneLoader.SceneDeclaration.SceneType, ++StageLevel);
	}


	// 정의된 stage 가 맞는지.
	bool check_SetedStage(string _stageName)
	{
		foreach( string item in TargetStages)
		{
			if (item == _stageName) return true;
		}

		return false;
	}

	#region Life_Cycle_PM

	public override void AllCreated ()
	{
		sfd_PM = (PS_StageFileData____PartMethod)PicnicSystem.My.Loaded_Methods[typeof(PS_StageFileData____PartMethod).Name];

		Init();
	}

	#endregion
}
