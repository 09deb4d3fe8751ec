/*
 * Runs the end of a boss stage as a step machine driven from LateUpdate. afterCreate records a
 * newly created boss and sets Step to BossLife. When the boss's HP falls below 1, check_bossDesth
 * saves inventory, characters and stage, collects rewards and opens the reward panel. Check_Reward
 * waits until that panel is gone, then may open the new-character panel. check_Suppprter waits for
 * that panel before loading InitSceneName. The three checks run in order each frame, so when a
 * panel is null several steps can pass in one frame.
 */
using UnityEngine;
using static PSSM_SceneLoader;

[PS_Maker_of_PartMethod("GameOperator")]
public class PS_StageClear____PartMethod : PS_PartMethod_Run, PS_muLifeManager____Interface
{
	public enum StepKind
	{
		none,
		BossLife,
		show_RewardWindow,
		add_NewCharacter,
	}
	void check_bossDesth()
	{
		PS_SimpleStatus____MoveUnit ss_MU = Boss_ssMU;
		if (ss_MU == null)
			return;
		
		// Also waits until init_MU has its ss_MU before checking HP.
		if (init_MU.ss_MU == null)
			return;
		
		if (ss_MU.PlayData.HP < 1)
		{
			// inventory
			PS_InventorySystem____PartMethod inven_PM =
				PicnicSystem.My.Loaded_Methods[typeof(PS_InventorySystem____PartMethod).Name] as PS_InventorySystem____PartMethod;
			// The saves run before the rewards are taken, in the order inventory, characters, then
			// stage.
			inven_PM.Save_toFile();

			// SutatusInitializer
			PS_StatusInitializer____PartMethod stui_PM =
				PicnicSystem.My.Loaded_Methods[typeof(PS_StatusInitializer____PartMethod).Name] as PS_StatusInitializer____PartMethod;
			stui_PM.Save_FileLoadedCharacters();

			//stage
			sl_PM.saveStage();

			// reward
			System.Collections.Generic.List<PS_ItemManager___Item> OnceItems = new System.Collections.Generic.List<PS_ItemManager___Item>();
			System.Collections.Generic.List<PS_ItemManager___Item> GatchaItems = new System.Collections.Generic.List<PS_ItemManager___Item>();
			// takeReward fills both lists using the scene type, scene ID and stage level.
			rr_PM.takeReward(SceneDeclaration.SceneType, SceneDeclaration.SceneID, sl_PM.StageLevel,OnceItems, GatchaItems);

			r_Panel = NGUI_Reward_Panel.Self_Create(rewardPanelObj, OnceItems, GatchaItems);

			// Clearing Boss and the cached status makes Boss_ssMU return null, so this block
			// cannot run again on later frames.
			Boss = null;
			_Boss_ssMU = null;
			Step = StepKind.show_RewardWindow;
		}

	}

	void Check_Reward()
	{
		if (Step != StepKind.show_RewardWindow)
			return;

		if (r_Panel != null)
			return;

		Step = StepKind.add_NewCharacter;

		// Without a supporter index the panel stays null, so check_Suppprter loads the init scene
		// in this same frame.
		if (PS_SupporterLoader____PartMethod.SupporterIndex > -1)
		{
			nChar_Panel = NGUI_NewCharacter_Panel.Self_Create(newCharacterPanelObj);
		}
	}

	void check_Suppprter()
	{
		if (Step != StepKind.add_NewCharacter)
			return;

		if (nChar_Panel != null)
			return;

		this.enabled = false;
		Application.LoadLevel(InitSceneName);
	}

	public GameObject rewardPanelObj;
	public GameObject newCharacterPanelObj;

	PS_CharacterFileData____PartMethod cfd_PM;
	PS_RaidReward____PartMethod rr_PM;
	PS_StageLevel____PartMethod sl_PM;

	[SerializeField]	PS_StageClear____Boss Boss;
	[SerializeField]	PS_StatusInitializer____MoveUnit init_MU;
	[SerializeField]	NGUI_Reward_Panel r_Panel;
	[SerializeField]	NGUI_NewCharacter_Panel nChar_Panel;

	[SerializeField]	StepKind Step = StepKind.none;

	public string InitSceneName = "RFC_Init";

	PS_SimpleStatus____MoveUnit Boss_ssMU
	{
		get{
			// The status component is fetched from Boss on first use and cached until
			// check_bossDesth clears it.
			if (_Boss_ssMU == null)
			{
				if (Boss != null)
					_Boss_ssMU = Boss.GetComponent<PS_SimpleStatus____MoveUnit>();
			}
			return _Boss_ssMU;
		}
	}
	PS_SimpleStatus____MoveUnit _Boss_ssMU;

	public override void AllCreated ()
	{
		// Part methods are looked up by type name; these must be set before LateUpdate reaches
		// check_bossDesth.
		cfd_PM = PicnicSystem.My.Loaded_Methods[typeof(PS_CharacterFileData____PartMethod).Name] as PS_CharacterFileData____PartMethod;
		rr_PM = PicnicSystem.My.Loaded_Methods[typeof(PS_RaidReward____PartMethod).Name] as PS_RaidReward____PartMethod;
		sl_PM = PicnicSystem.My.Loaded_Methods[typeof(PS_StageLevel____PartMethod).Name] as PS_StageLevel____PartMethod;
	}

	public override void once_Update ()
	{

	}
	public override void once_LateUpdate ()
	{
		check_bossDesth();
		Check_Reward();
		check_Suppprter();
	}
	public override void once_OnGUI ()
	{

	}

	#region PS_muLifeManager____Interface
	public void afterCreate(PSMU_LifeManager__RegRequest _request)
	{
		// Objects without a PS_StageClear____Boss are ignored; init_MU is read from the same
		// object.
		PS_StageClear____Boss boss = _request.createdObj.GetComponent<PS_StageClear____Boss>();
		if (boss == null)
			return;

		init_MU = boss.GetComponent<PS_StatusInitializer____MoveUnit>();
		Boss = boss;
		Step = StepKind.BossLife;
	}

	#endregion
}
