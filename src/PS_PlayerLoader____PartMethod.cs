/*
 * Spawns the player character once. Each late update it checks that a load maker has registered
 * and that no request exists yet. It then reads the character data for PlayerCharacterID and
 * builds a creation request at the load maker's position, carrying the team name and the data, and
 * queues it with the life manager. When the life manager hands the created object back through
 * afterCreate, the player gets a controller component plus gate and item pickup regions.
 * AllCreated must run first to fetch both part methods.
 */
using UnityEngine;

[PS_Maker_of_PartMethod("GameOperator")]
public class PS_PlayerLoader____PartMethod : PS_PartMethod_Run , PS_muLifeManager____Interface
{
	const string PlayerTeamName = "Hero";
	/// <summary>
	/// Static, so an ID given to SetPlayCharacter is shared by every instance and outlives scene
	/// changes.
	/// </summary>
	public static string PlayerCharacterID = string.Empty;
	PS_CharacterFileData____PartMethod cfd_PM;
	PS_muLifeManager____PartMethod lManager;

	/// <summary>
	/// Once set, this is never cleared, so loading happens only once for the life of this part
	/// method.
	/// </summary>
	public PSMU_LifeManager__RegRequest PlayCharacterRequest;

	PS_PlayerLoader____LoadMaker _loadMaker;
	public PS_PlayerLoader____LoadMaker loadMaker
	{
		get{ return _loadMaker; }
		set{ _loadMaker = value; }
	}

	void PlayerLoad_Entry()
	{
		if (! check_LoadCondtion())	return;

		createCharacter();

	}

	bool check_LoadCondtion()
	{
		if (_loadMaker == null)	return false;

		if (string.IsNullOrEmpty(PlayerCharacterID))
		{

		}

		if (PlayCharacterRequest != null)	return false;

		return true;
	}
	void createCharacter()
	{
		PS_CharacterFileData____Data cData = cfd_PM.get_Character_fromFile(PlayerCharacterID);
		GameObject playerPrefab = cfd_PM.get_CharacterPrefab(cData.CharacterType);

		// Tag and name come from the prefab chosen by the character's type; rotation is zero and
		// scale is 1,1,1.
		PlayCharacterRequest = new PSMU_LifeManager__RegRequest(playerPrefab.tag, playerPrefab.name, _loadMaker.transform.position, Vector3.zero, new Vector3(1,1,1), new string[0], new string[0]);
		PlayCharacterRequest.subInfors.Add( typeof(PS_muRelationship____SubInfor_atCreate).Name, new PS_muRelationship____SubInfor_atCreate(PlayerTeamName, null));
		PlayCharacterRequest.subInfors.Add( typeof(PS_CharacterFileData____Data).Name, cData);

		lManager.RequestList.Add(PlayCharacterRequest);
	}

	public void SetPlayCharacter(string _PlayCharacterID)
	{
		PlayerCharacterID = _PlayCharacterID;
	}

	#region Life_Cycle_PM
	
	public override void AllCreated()
	{
		cfd_PM = (PS_CharacterFileData____PartMethod)PicnicSystem.My.Loaded_Methods[typeof(PS_CharacterFileData____PartMethod).Name];
		lManager = (PS_muLifeManager____PartMethod)PicnicSystem.My.Loaded_Methods[typeof(PS_muLifeManager____PartMethod).Name];
	}
	
	#endregion
	
	#region Life_Cycle_PMRun
	public override void once_OnGUI()
	{
		
	}
	public override void once_Update()
	{		
		
	}
	public override void once_LateUpdate()
	{
		PlayerLoad_Entry();
	}
	#endregion


	public void afterCreate(PSMU_LifeManager__RegRequest _request)
	{
		// Only the player's own request is handled; other created units pass through untouched.
		if (_request != PlayCharacterRequest)	return;

		PlayCharacterRequest.createdObj.AddComponent<PS_cLoader_fSS____CtrlCharacter>();

		// 게이트 진입 리전을 추가한다.
		PS_StageGate____Region.Add_Gate_Region(PlayCharacterRequest.createdObj );

		// 아이템 획득 리전 capsulecollider 를 추가한다.
		PS_Item_GetSystem____Region.Add_GetIt_Region(PlayCharacterRequest.createdObj );
	}
}
