using UnityEngine;
using UnityEngine.Advertisements;
using System; // ATRIBUTE

/// <summary>
/// To use Ads.
/// Then, system grants the Item.
/// </summary>
public class NGUI_Grant_Panel : MonoBehaviour {

	/// <summary>
	/// Shows a rewarded ad and, once it finishes, rolls a new Grant for targetHall's item.
	/// </summary>
	public GameObject prefab_UI_Linker;		//<- In Editor
	public GameObject prefab_CheckNet;		//<- use for check network connect state
	
	/// <summary>
	/// Local Application.
	/// </summary>
	public string LocalPanel_Name = "NGUI_Grant_Panel";
	
	/// <summary>
	/// Params.
	/// NGUI 오브젝트 중, 유니티가 이해할 수 있는, UI_Linker객체의 함수
	/// </summary>
	#region ▶OBJECTS
	private UI_Linker__NGUI_Grant_Panel UI_Linker;
	#endregion
	#region ▶REFERENCE THIS
	private PS_InventorySystem____InventoryHall targetHall; // The Object reference for Self Destory.
	#endregion
	#region ▶DATA : TARGET OBJECT
	#endregion
	#region ▶PARTMETHOD : OTHER OBJECT
	private PS_InventorySystem____PartMethod ive_PM;
	private PS_NGUI_Localization____PartMethod local_PM;
	private PS_ItemBasicData____PartMethod iBD_PM;
	#endregion
	#region ▶DATA : OTHER OBJECT
	private PS_ItemBasicData____Data iBD; //<- Shedding in Self_Create. = iBD_PM.Loaded_Dic( targetHall.Contained_Item.BasicTypeID )
	#endregion
	
	
	/// <summary>
	/// Unity API.
	/// </summary>
    #region ▶UNITY API
    void Start () {
		/// Linking partMethod, AND Basic Data.
		iBD_PM = (PS_ItemBasicData____PartMethod)PicnicSystem.My.Loaded_Methods[ typeof(PS_ItemBasicData____PartMethod).Name ];
		local_PM = (PS_NGUI_Localization____PartMethod)PicnicSystem.My.Loaded_Methods[ typeof(PS_NGUI_Localization____PartMethod).Name ];
		ive_PM = (PS_InventorySystem____PartMethod)PicnicSystem.My.Loaded_Methods[ typeof(PS_InventorySystem____PartMethod).Name ]; 
		
		iBD = iBD_PM.get_BasicData( targetHall.Contained_Item.BasicTypeID ); //<- EQ : iBD_PM.Loaded_Dic[ targetHall.Contained_Item.BasicTypeID ];
				
		/// << Another works>>
		Show_Icon();
		Show_ItemName();		
    }
	
	void LateUpdate () {
		Show_Granted();
    }
    #endregion
	
	/// <summary>
	/// Local API.
	/// </summary>
	#region ▶LOCAL API
	void Show_Granted() {
		PS_NGUI_Localization____Data dummy_gr_data = local_PM.get_Data( LocalPanel_Name, "Granted" );
		string dummy_gr = dummy_gr_data.DataDic[ local_PM.Language ];
		UI_Linker.GrantedValue.text = string.Format( "{0} : {1}%", dummy_gr, targetHall.Contained_Item.Grant );
	}
	void Show_Icon() {
        UI_Linker.Sprite_Icon.spriteName = iBD.NGUI_IconImage;
    }
	void Show_ItemName() {
        PS_NGUI_Localization____Data dummy1_data = local_PM.get_Data( iBD.Name_LocalTopPanel, iBD.Name_LocalID );
        UI_Linker.Label_ItemName.text = dummy1_data.DataDic[ local_PM.Language ];
    }
	#endregion
	
	
	/// <summary>
	/// Action API.
	/// NGUI - Event에 사용됨.
	/// </summary>
	#region ▶ACTION API
	void OnClick_Done() {
		
		//++++ Network Check ++++//
		if( Advertisement.isReady() == false ) {
			// With no ad ready, a network check panel opens and nothing is shown.
			NGUI_CheckNet_Panel.Self_Create( prefab_CheckNet );
			return;
		}
		//++++ ++++//
		
		
		ShowOptions options = new ShowOptions();
        // The grant happens in this callback, not after Show returns.
        options.resultCallback = Grant_Element;
		// Pausing keeps the game stopped while the ad plays.
		options.pause = true;
		// This placement id has to match one configured for the ad service.
		Advertisement.Show( "rewardedVideoZone", options );
		
        //이 작업은 callback 함수로서 처리가 됨, 
        //물론, pause 항목을 이용하여 작동 중지는 무조건 필수적이며.
        //callback 처리 시엔, 무조건 이후 작업은 script에서 진행.
	}
    void OnClick_Cancel() {
        SelfDestroy();
    }
	#endregion

	/// <summary>
	/// Local API.
	/// </summary>	
	#region ▶LOCAL API
	void Grant_Element( ShowResult _result ) {
		// Only a fully watched ad grants; skipped or failed results leave Grant unchanged.
		if( _result != ShowResult.Finished ) { return; }
		// The int overload of Range excludes its maximum, so Grant is 1 to 40.
		targetHall.Contained_Item.Grant = UnityEngine.Random.Range( 1, 40+1 ); // + 1 Due to Random Limit..
		// The panel stays open; LateUpdate shows the new value on the next frame.
		ive_PM.Save_toFile();
	}
	#endregion
	

	/// <summary>
	/// Common API.	
	/// Self destory, Static Create.
	/// </summary>	
	#region ▶COMMON API
	public void SelfDestroy() {
        if( UI_Linker != null ) { Destroy( UI_Linker.gameObject ); }
        this.enabled = false;
        Destroy( this.gameObject );
    }
	public static NGUI_Grant_Panel Self_Create( GameObject _prefab, PS_InventorySystem____InventoryHall _targetHall ) {
		
		GameObject generator = Instantiate( _prefab );
		NGUI_Grant_Panel generatorComp = generator.GetComponent<NGUI_Grant_Panel>();
		/// << Shedding to generatorComp >>
        generatorComp.targetHall = _targetHall; // 객체 참조 진짜가 넘어감.
		
		
		GameObject UI_Linker_obj = Instantiate( generatorComp.prefab_UI_Linker );
		generatorComp.UI_Linker = UI_Linker_obj.GetComponent<UI_Linker__NGUI_Grant_Panel>();
		UI_Linker_obj.transform.parent = UIRoot.list[0].transform;
		UI_Linker_obj.transform.localScale = new Vector3( 1f, 1f, 1f );
		
		generatorComp.UI_Linker.Button_Done.onClick.Add( new EventDelegate( generatorComp, "OnClick_Done" ) );
		generatorComp.UI_Linker.Button_Cancel.onClick.Add( new EventDelegate( generatorComp, "OnClick_Cancel" ) );
		
		UI_Linker_obj.name = generatorComp.LocalPanel_Name;
		
		/// Regist AllLabel_for_LocalApp. // Unity API에 위치해야함 이 작업은.
		PS_NGUI_Localization____PartMethod local_PM = (PS_NGUI_Localization____PartMethod)PicnicSystem.My.Loaded_Methods[ typeof(PS_NGUI_Localization____PartMethod).Name ];
		local_PM.reg_AllLabel_fromTopPanel( UI_Linker_obj );
		
		return generatorComp;
	}
	#endregion
}
