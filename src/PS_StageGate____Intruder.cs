/*
 * Acts as the intruder side of a stage gate. On contact with a stage gate region, it picks a
 * next-scene loader, at random when entries exist, saves the inventory and the file-loaded
 * characters, and then starts the scene move. It also keeps a localized gate title label under the
 * NGUI root. The label is created in Start and moved each late update to the anchor's screen
 * position, and it is hidden when the anchor falls outside the valid view area.
 */
using UnityEngine;

public class PS_StageGate____Intruder : PS_riSystem____Intruder
{
	public PSSM_SceneLoader____AutoNext nextLoader;
	public PSSM_SceneLoader____AutoNext[] nextLoaderEntries = new PSSM_SceneLoader____AutoNext[0];

	#region Gate Title
	/// <summary>
	/// Range passed to the NGUI area check; beyond it, the title panel is hidden.
	/// </summary>
	private const float viewFar = 20;

	public GameObject gateTilteAnchor;
	public string GateTitle_Local_TopPanel = string.Empty;
	public string GateTitle_Local_LabelName = string.Empty;

	public GameObject prefab_gateTitle;
	public PS_NGUI_Localization____PartMethod local_PM;
	public UIPanel GateTitlePanel;
	public UILabel GateTitleLabel;

	#endregion

	void Move_Entry(PS_riSystem____Region _region)
	{
		// 게이트 리전인지.
		PS_StageGate____Region gRegion = _region as PS_StageGate____Region;
		if (gRegion == null)	return;

		// The choice is made before saving. With no entries, the nextLoader set in the inspector
		// is kept.
		select_NextScene();

		// 인벤토리 시스템 저장.
		PS_InventorySystem____PartMethod ivn_PM = (PS_InventorySystem____PartMethod)PicnicSystem.My.Loaded_Methods[ typeof(PS_InventorySystem____PartMethod).Name];
		ivn_PM.Save_toFile();

		// 로드된 캐릭터 저장.
		PS_StatusInitializer____PartMethod si_PM =  (PS_StatusInitializer____PartMethod)PicnicSystem.My.Loaded_Methods[ typeof(PS_StatusInitializer____PartMethod).Name];
		si_PM.Save_FileLoadedCharacters();

		// Both saves have finished before the scene move starts.
		nextLoader.SceneMove();
	}

	void select_NextScene()
	{
		if (nextLoaderEntries == null || nextLoaderEntries.Length == 0)	return;

		// Integer Random.Range excludes the upper bound, so with 3 entries i is 0, 1 or 2.
		int i = Random.Range(0 , nextLoaderEntries.Length);

		nextLoader = nextLoaderEntries[i];
	}

	public override object validContact(PS_riSystem____Region _region)
	{
		Move_Entry(_region);

		// Returns null; the contact is handled entirely through Move_Entry.
		return null;
	}

	void Start()
	{
		local_PM = (PS_NGUI_Localization____PartMethod)PicnicSystem.My.Loaded_Methods[ typeof(PS_NGUI_Localization____PartMethod).Name];

		create_GTitle_Label();
	}

	void LateUpdate()
	{
		Position_GTitle();
	}

	void create_GTitle_Label()
	{
		GameObject gTLabelObj = Instantiate(prefab_gateTitle);
		// The label is parented under the first NGUI root, and its scale is reset to 1 after
		// reparenting.
		gTLabelObj.transform.parent = UIRoot.list[0].transform;
		gTLabelObj.transform.localScale = new Vector3(1,1,1);

		GateTitlePanel = gTLabelObj.GetComponent<UIPanel>();
		GateTitleLabel = gTLabelObj.GetComponentInChildren<UILabel>();
	}

	void Position_GTitle()
	{
		// NGUI 의 위치로 연산 후, 위치
		Vector3 uiPosition = NGUI_Base.toNGUIPosition(gateTilteAnchor.transform.position );

		if(!NGUI_Base.check_ValidArea(uiPosition, viewFar))
		{
			GateTitlePanel.gameObject.SetActive(false);
			return;
		}

		// Reactivates the panel when the anchor comes back into range.
		if (!GateTitlePanel.gameObject.activeSelf)
			GateTitlePanel.gameObject.SetActive(true);
		GateTitlePanel.gameObject.transform.localPosition = uiPosition;


		// The text is fetched again every frame, so a change of language appears without
		// recreating the label.
		PS_NGUI_Localization____Data localData = local_PM.get_Data(GateTitle_Local_TopPanel, GateTitle_Local_LabelName);
		GateTitleLabel.text = localData.DataDic[local_PM.Language];

	}
}
