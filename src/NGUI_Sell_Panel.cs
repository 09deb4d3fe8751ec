/*
 * Lets the player sell part or all of one inventory stack for gold. Self_Create binds the panel to
 * the target holder, spawns the NGUI linker under the first UI root, wires the buttons and fills
 * the quantity input with the stack's count. Start loads the item's basic data for the icon and
 * name. Each frame the quantity text is parsed again to show count times unit price, and Done adds
 * the gold, reduces the stack and saves the inventory.
 */
using UnityEngine;
using System; // ATRIBUTE

public class NGUI_Sell_Panel : MonoBehaviour {

	public GameObject prefab_UI_Linker;		//<- In Editor

	/// <summary>
	/// Local Application.
	/// </summary>
	public string LocalPanel_Name = "NGUI_Sell_Panel";
	
	/// <summary>
	/// Params.
	/// NGUI 오브젝트 중, 유니티가 이해할 수 있는, UI_Linker객체의 함수
	/// </summary>
	#region ▶OBJECTS
	private UI_Linker__NGUI_Sell_Panel UI_Linker;
	#endregion
	#region ▶REFERENCE THIS
	/// <summary>
	/// This is the holder object that is passed in, so changes to its Contained_Item act directly
	/// on the inventory.
	/// </summary>
	private PS_InventorySystem____InventoryHall targetHall; // The Object reference for Self Destory.
	#endregion
	#region ▶DATA : TARGET OBJECT
	/// <summary>
	/// Its TypeID is the item that into_Item credits with the sale gold.
	/// </summary>
	public PS_ItemBasicData____Data Gold_iBD; // Linked with General part.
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
		// Needs targetHall.Contained_Item to be non-null when the panel starts.
		iBD = iBD_PM.get_BasicData( targetHall.Contained_Item.BasicTypeID );
				
		
		Show_Icon();
		Show_ItemName();
    }
	
	void LateUpdate () {
		show_GetIt_Gold();
    }
    #endregion
	
	/// <summary>
	/// Local API.
	/// </summary>
	#region ▶LOCAL API
	
	void show_GetIt_Gold() {
		long itemCount = get_SetCount();
		// For example, 3 items at SellCost 50 show "3 X 50 = 150".
		UI_Linker.Label_GetitGold.text = string.Format( "{0} X {1} = {2}", itemCount, iBD.SellCost, get_takeGold() );
	}
	void Show_Icon() {
        UI_Linker.Sprite_Icon.spriteName = iBD.NGUI_IconImage;
    }
    void Show_ItemName() {
        PS_NGUI_Localization____Data nld = local_PM.get_Data( iBD.Name_LocalTopPanel, iBD.Name_LocalID );
        UI_Linker.Label_ItemName.text = nld.DataDic[ local_PM.Language ];
    }

	
	long get_SetCount() {
		long result = -1;
		// Empty or non-numeric text gives 0, which OnClick_Done rejects.
		if( long.TryParse( UI_Linker.Label_Qty.text, out result ) == false ) { return 0; }
		
		return result;
	}
	long get_takeGold() {
		long itemCount = get_SetCount();
		
		// The product is not clamped.
		return itemCount * iBD.SellCost;
	}
	#endregion
	
	
	/// <summary>
	/// Action API.
	/// NGUI - Event에 사용됨.
	/// </summary>
	#region ▶ACTION API
	void OnClick_Done() {
		
		long itemCount = get_SetCount();
		// Rejects zero, negative amounts and more than the stack holds.
		if( itemCount < 1 || itemCount > targetHall.Contained_Item.Count ) { return; }
		
		
		long takeGold = get_takeGold();
		// Gold is credited before the stack is reduced; one Save_toFile below stores both changes.
		ive_PM.into_Item( Gold_iBD.TypeID, takeGold );
		targetHall.Contained_Item.Count -= itemCount;
		
		// A sold-out stack leaves the holder empty by setting its item to null; example: selling 5
		// of 5 at 50 adds 250 gold and clears the slot.
		if( targetHall.Contained_Item.Count == 0 ) { targetHall.Contained_Item = null; }
		
		ive_PM.Save_toFile();
		
		
		SelfDestroy();
	}
    void OnClick_Cancel() {
        SelfDestroy();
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
	public static NGUI_Sell_Panel Self_Create( GameObject _prefab, PS_InventorySystem____InventoryHall _targetHall ) {
		
		GameObject generator = Instantiate( _prefab );
		NGUI_Sell_Panel generatorComp = generator.GetComponent<NGUI_Sell_Panel>();
		/// << Shedding to generatorComp >>
        generatorComp.targetHall = _targetHall; // 객체 참조 진짜가 넘어감.
		
		
		GameObject UI_Linker_obj = Instantiate( generatorComp.prefab_UI_Linker );
		generatorComp.UI_Linker = UI_Linker_obj.GetComponent<UI_Linker__NGUI_Sell_Panel>();
		UI_Linker_obj.transform.parent = UIRoot.list[0].transform;
		UI_Linker_obj.transform.localScale = new Vector3( 1f, 1f, 1f );
		
		generatorComp.UI_Linker.Button_Done.onClick.Add( new EventDelegate( generatorComp, "OnClick_Done" ) );
		generatorComp.UI_Linker.Button_Cancel.onClick.Add( new EventDelegate( generatorComp, "OnClick_Cancel" ) );
		
		// Starts at the full stack count, so Done sells the whole stack unless the player edits
		// the amount.
		generatorComp.UI_Linker.Input_Qty.value = string.Format( "{0}", generatorComp.targetHall.Contained_Item.Count );
		UI_Linker_obj.name = generatorComp.LocalPanel_Name;
		
		/// Regist AllLabel_for_LocalApp. // Unity API에 위치해야함 이 작업은.
		PS_NGUI_Localization____PartMethod local_PM = (PS_NGUI_Localization____PartMethod)PicnicSystem.My.Loaded_Methods[ typeof(PS_NGUI_Localization____PartMethod).Name ];
		local_PM.reg_AllLabel_fromTopPanel( UI_Linker_obj );
		
		return generatorComp;
	}
	#endregion
}
