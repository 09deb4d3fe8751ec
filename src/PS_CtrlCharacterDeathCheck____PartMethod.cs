/*
 * Watches the controlled character's HP each late update and opens a revive panel from a prefab
 * once HP reaches zero or below. afterCreate picks up the controlled character and its status
 * initializer when a newly created object carries the controller component, and Check_Death reads
 * HP through them. The stored panel reference stops a second panel from being created while the
 * first still exists.
 */
using UnityEngine;

[PS_Maker_of_PartMethod("GameOperator")]
public class PS_CtrlCharacterDeathCheck____PartMethod : PS_PartMethod_Run , PS_muLifeManager____Interface
{
	public GameObject prefab_NGUI_Revive_PanelObj;

	#region Life_Cycle_PM
	
	public override void AllCreated()
	{
		
	}

	public PS_cLoader_fSS____CtrlCharacter ctrlChar;
	public PS_StatusInitializer____MoveUnit init_MU;

	public NGUI_Revive_Panel revivePanel;
	
	public void afterCreate(PSMU_LifeManager__RegRequest _request)
	{
		// CtrlCharacter 찾기.
		PS_cLoader_fSS____CtrlCharacter cCtrl = _request.createdObj.GetComponent<PS_cLoader_fSS____CtrlCharacter>();
		// Created objects without the controller component are ignored, so the references held
		// from earlier stay in place.
		if (cCtrl == null)	return;

		ctrlChar = cCtrl;
		init_MU = ctrlChar.GetComponent<PS_StatusInitializer____MoveUnit>();
	}
	
	#endregion

	#region Life_Cycle_PMRun

	public override void once_Update()
	{		
		
	}
	public override void once_LateUpdate()
	{
		Check_Death();
	}
	public override void once_OnGUI()
	{

	}
	#endregion


	void Check_Death()
	{
		if (ctrlChar == null)	return;
		if (init_MU == null)	return;
		if (init_MU.ss_MU == null)	return;

		// Any positive HP, such as 1, returns here; 0 or a negative value goes on to the panel
		// check.
		if (init_MU.ss_MU.PlayData.HP > 0)	return;
		if (revivePanel != null)	return;		// 이미 띄웠음.

		// Revive patnel NGUI 가동.
		revivePanel = NGUI_Revive_Panel.Self_Create(prefab_NGUI_Revive_PanelObj, init_MU.ss_MU); 
	}
}
