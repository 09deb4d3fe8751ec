using UnityEngine;
using System; // ATRIBUTE

/// <summary>
/// To Talk the Player that Can't Enchant.
/// </summary>
public class NGUI_Cant_Enchant : MonoBehaviour {

	public GameObject prefab_UI_Linker;		//<- In Editor
	
	public PS_ItemBasicData____Data iBD_Gold; // In Editor, Put the Gold_iBD to check enough gold.
	public bool noAnimation; // In Editor, Set True for no Animation.
	
	
	/// <summary>
	/// Local Application.
	/// </summary>
	public string LocalPanel_Name = "NGUI_Cant_Enchant";
	
	/// <summary>
	/// Params.
	/// NGUI 오브젝트 중, 유니티가 이해할 수 있는, UI_Linker객체의 함수
	/// </summary>
	#region ▶OBJECTS
	private UI_Linker__NGUI_Cant_Enchant UI_Linker;
	#endregion
	#region ▶REFERENCE THIS
	#endregion
	#region ▶DATA : TARGET OBJECT
	#endregion
	#region ▶PARTMETHOD : OTHER OBJECT
	#endregion
	#region ▶DATA : OTHER OBJECT
	#endregion
	
	public GameObject prefab_CantEnchantObj;
	
	

	
	/// <summary>
	/// Unity API.
	/// </summary>
    #region ▶UNITY API
    void Start () {
    }
	#endregion
	
	
	/// <summary>
	/// Local API.
	/// </summary>
	#region ▶LOCAL API
	#endregion
	
	
	/// <summary>
	/// Action API.
	/// NGUI - Event에 사용됨.
	/// </summary>
	#region ▶ACTION API
	#endregion


	/// <summary>
	/// Common API.	
	/// Self destory, Static Create.
	/// </summary>	
	#region ▶COMMON API
	public void SelfDestroy() { // NGUI 에서 EventDelegate로 직접적으로 사용.
        // The view lives under UIRoot rather than under this object, so it has to be destroyed on
        // its own.
        if( UI_Linker != null ) { Destroy( UI_Linker.gameObject ); }
        this.enabled = false;
        Destroy( this.gameObject );
    }
	/// <summary>
	/// Builds the panel from _prefab, then a separate view from prefab_CantEnchantObj. The view
	/// goes under the first UIRoot at unit scale, so it is not a child of this object.
	/// </summary>
	public static NGUI_Cant_Enchant Self_Create( GameObject _prefab ) {
		GameObject generator = Instantiate( _prefab );
		NGUI_Cant_Enchant generatorComp = generator.GetComponent<NGUI_Cant_Enchant>();
		/// << Shedding to generatorComp >>
		
		
		GameObject UI_Linker_obj = Instantiate( generatorComp.prefab_CantEnchantObj );
		generatorComp.UI_Linker = UI_Linker_obj.GetComponent<UI_Linker__NGUI_Cant_Enchant>();
		UI_Linker_obj.transform.parent = UIRoot.list[0].transform;
		UI_Linker_obj.transform.localScale = new Vector3( 1f, 1f, 1f );
		
		// EventDelegate finds SelfDestroy by its name string, so renaming that method silently
		// unbinds Checkbutton.
		generatorComp.UI_Linker.Checkbutton.onClick.Add( new EventDelegate( generatorComp, "SelfDestroy" ) );
		UI_Linker_obj.name = generatorComp.LocalPanel_Name;
		
		/// Regist AllLabel_for_LocalApp. // Unity API에 위치해야함 이 작업은.
		PS_NGUI_Localization____PartMethod local_PM = (PS_NGUI_Localization____PartMethod)PicnicSystem.My.Loaded_Methods[ typeof(PS_NGUI_Localization____PartMethod).Name ];
		// Labels are registered last, once the view has been parented and named.
		local_PM.reg_AllLabel_fromTopPanel( UI_Linker_obj );
		
		return generatorComp;
	}
	#endregion
}
