/*
 * Manages one supporter character that follows the player. A static index set through
 * SelectSupporter chooses the prefab. Each late update, when no request exists, it spawns the
 * supporter at the controlled character's position on that character's team. It removes the
 * supporter once it strays CharacterRefreshDistance away, and it points the supporter camera at
 * it. afterCreate loads the camera panel and spawns creation effects at the supporter's feet.
 * AllCreated fetches the part methods and clears the selection when the scene type is not in
 * AgreeSceneSection.
 */
using UnityEngine;

[PS_Maker_of_PartMethod("GameOperator")]
public class PS_SupporterLoader____PartMethod : PS_PartMethod_Run , PS_muLifeManager____Interface
{
	/// <summary>
	/// Static and -1 when nothing is selected, so a selection carries across scenes until
	/// noAgreeClean clears it.
	/// </summary>
	public static int SupporterIndex = -1;
	public PSMU_LifeManager__RegRequest SupportRequest;
	public GameObject prefab_sCamera_Panel;
	public NGUI_SupporterCamera_Panel sCamera_panel;


	public GameObject[] perfab_Supporters = new GameObject[0];
	/// <summary>
	/// Read with the same index as perfab_Supporters by get_BeginType.
	/// </summary>
	public PS_CharacterFileData____Data.CharacterTypeKind[] BegineTypes  = new PS_CharacterFileData____Data.CharacterTypeKind[0];
	PS_muLifeManager____PartMethod lManager;
	PS_cLoader_fSS____PartMethod cLoader;
	public PSSM_SceneLoader sLoader;

	public string[] AgreeSceneSection = new string[0];
	public float CharacterRefreshDistance = 20;
	public GameObject[] CreateEffects = new GameObject[0];

	#region Life_Cycle_PMRun
	public override void once_OnGUI()
	{
		
	}
	public override void once_Update()
	{		
		
	}
	public override void once_LateUpdate()
	{
		// Loading runs first. A request queued here has no created object yet, so the distance
		// check and camera placement skip until the object exists.
		SupporterLoad();
		farRefresh();
		sCameraPositioning();
	}
	#endregion

	#region Life_Cycle_PM

	void Start()
	{


	}
	
	public override void AllCreated()
	{
		lManager = (PS_muLifeManager____PartMethod)PicnicSystem.My.Loaded_Methods[typeof(PS_muLifeManager____PartMethod).Name];
		sLoader = (PSSM_SceneLoader)PicnicSystem.My.Loaded_Methods[typeof(PSSM_SceneLoader).Name];
		cLoader = (PS_cLoader_fSS____PartMethod)PicnicSystem.My.Loaded_Methods[typeof(PS_cLoader_fSS____PartMethod).Name];

		noAgreeClean();
	}

	public void SelectSupporter(string _prefabName)
	{
		// Matches by prefab name and the first match wins; an unknown name leaves the selection
		// unchanged.
		for(int i = 0 ; perfab_Supporters.Length > i ; i++)
		{
			GameObject gObj = perfab_Supporters[i];
			if (gObj.name != _prefabName)	continue;
			SelectSupporter(i);
			return;
		}
	}
	public void SelectSupporter(int _t)
	{
		SupporterIndex = _t;
	}
	void SupporterLoad()
	{
		// Only one supporter at a time: a pending or live request blocks new ones until farRefresh
		// clears it.
		if (SupportRequest != null)	return;

		if (SupporterIndex < 0) return;

		PS_cLoader_fSS____CtrlCharacter ctrlChar = cLoader.FindCtrlCharacter();
		if (ctrlChar == null)	return;

		GameObject selectedPrefab = get_SelectedPrefab();
		SupportRequest = new PSMU_LifeManager__RegRequest(selectedPrefab.tag, selectedPrefab.name, ctrlChar.transform.position, Vector3.zero, new Vector3(1,1,1), new string[0], new string[0]);

		PS_muRelationship____MoveUnit rMU = ctrlChar.GetComponent<PS_muRelationship____MoveUnit> ();
		// The supporter joins the team named by the controlled character's relationship player.
		SupportRequest.subInfors.Add( typeof(PS_muRelationship____SubInfor_atCreate).Name, new PS_muRelationship____SubInfor_atCreate(rMU.Player.Name, null));

		lManager.RequestList.Add(SupportRequest);
	}
	#endregion

	// 캐릭터 멀어지면 제거하기.
	void farRefresh()
	{
		if (SupportRequest == null)	return;
		if (SupportRequest.createdObj == null)	return;

		PS_cLoader_fSS____CtrlCharacter ctrlChar = PS_cLoader_fSS____PartMethod.My.FindCtrlCharacter();
		if (ctrlChar == null)	return;

		float dis = Vector3.Distance(SupportRequest.createdObj.transform.position, ctrlChar.Position);
		// For example, with the default of 20, a supporter 25 away is destroyed and the request
		// cleared, so SupporterLoad spawns it again beside the player on the next late update.
		if (dis < CharacterRefreshDistance)	return;

		Destroy(SupportRequest.createdObj);
		SupportRequest = null;
	}

	// 스테이지 진입 시, 허용된 스테이지가 아니면 서포팅 멤버를 정리한다.
	void noAgreeClean()
	{
		// With no scene declaration, the loop is skipped and the selection is cleared.
		if (PSSM_SceneLoader.SceneDeclaration != null)
		{
			foreach(string scene in AgreeSceneSection)
			{
				if (scene == PSSM_SceneLoader.SceneDeclaration.SceneType)	return;
			}
		}
		
		// 스테이지 진입 허락 리스트가 없을 경우, 무조건 초기화 시킨다.
		CleanSupporter();
	}

	// 서포터 정리 명령
	void CleanSupporter()
	{
		SupporterIndex = -1;
	}

	GameObject get_SelectedPrefab()
	{
		if (SupporterIndex < 0)	return null;

		return perfab_Supporters[SupporterIndex];
	}

	public PS_CharacterFileData____Data.CharacterTypeKind get_BeginType()
	{
		// With no selection, the begin type is Unknown.
		if (SupporterIndex < 0)	return PS_CharacterFileData____Data.CharacterTypeKind.Unknown;

		return BegineTypes[SupporterIndex];
	}


	void Load_sCamera()
	{
		if (SupporterIndex < 0)	return;

		sCamera_panel = NGUI_SupporterCamera_Panel.Self_Create (prefab_sCamera_Panel);
	}

	// 카메라 위치 조정.
	void sCameraPositioning()
	{
		if (sCamera_panel == null)	return;
		if (SupportRequest == null)	return;
		if (SupportRequest.createdObj == null)	return;

		// 캐릭터를 찍자.
		sCamera_panel.supporterCamera.transform.position = SupportRequest.createdObj.transform.position;
		sCamera_panel.supporterCamera.transform.eulerAngles = SupportRequest.createdObj.transform.eulerAngles;
		// 캐릭터 뒤로 3m , 위로 2m
		sCamera_panel.supporterCamera.transform.position += sCamera_panel.supporterCamera.transform.forward * -3 ;
		sCamera_panel.supporterCamera.transform.position += sCamera_panel.supporterCamera.transform.up *2 ;
		// 아래쪽을 바라봅시다.
		sCamera_panel.supporterCamera.transform.eulerAngles = new Vector3(20, sCamera_panel.supporterCamera.transform.eulerAngles.y,sCamera_panel.supporterCamera.transform.eulerAngles.z);

	}


	public void afterCreate(PSMU_LifeManager__RegRequest _request)
	{
		if (_request != SupportRequest)	return;
		// The camera panel is created on the first supporter spawn and reused after later
		// respawns.
		if (sCamera_panel == null)	Load_sCamera();

		// 지정된 이펙트들 출력.

		// 이펙트 출력 위치 지정. - 캐릭터 발에다가.
		Vector3 StepTop = _request.createdObj.transform.position;
		// Effects appear 0.1 above the feet, and each one uses its prefab's rotation.
		StepTop.y += 0.1f;

		foreach( GameObject gObj in CreateEffects)
		{
			Object.Instantiate(gObj, StepTop, Quaternion.Euler(gObj.transform.eulerAngles));
		}
	}
}
