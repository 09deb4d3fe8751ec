using UnityEngine;
using System; // ATRIBUTE

/// <summary>
/// Enchants the item held in targetHall. Self_Create must set targetHall before Start, which reads
/// it.
/// </summary>
public class NGUI_Enchant_Panel : MonoBehaviour {

	public GameObject prefab_UI_Linker;		//<- In Editor
	
	public PS_ItemBasicData____Data iBD_Gold; // In Editor, Put the Gold_iBD to check enough gold.
	public bool noAnimation; // In Editor, Set True for no Animation.
	[SerializeField] private AudioSource as_Success, as_Failure; // Attached in Prefab. //<- Runtime Prefab.
	
	
	/// <summary>
	/// Local Application.
	/// </summary>
	public string LocalPanel_Name = "NGUI_Enchant_Panel";
	
	/// <summary>
	/// Params.
	/// NGUI 오브젝트 중, 유니티가 이해할 수 있는, UI_Linker객체의 함수
	/// </summary>
	#region ▶OBJECTS
	private UI_Linker__NGUI_Enchant_Panel UI_Linker;
	#endregion
	#region ▶REFERENCE THIS
	private PS_InventorySystem____InventoryHall targetHall; // The Object reference for Self Destory.
	#endregion
	#region ▶DATA : TARGET OBJECT
	private PS_ItemBasicData____PartMethod iBD_PM;
	private PS_NGUI_Localization____PartMethod local_PM;
	private PS_InventorySystem____PartMethod ive_PM;
	#endregion
	#region ▶PARTMETHOD : OTHER OBJECT
	#endregion
	#region ▶DATA : OTHER OBJECT
	private PS_ItemBasicData____Data iBD;//<- Shedding in Self_Create. = iBD_PM.Loaded_Dic( targetHall.Contained_Item.BasicTypeID )
	#endregion
	
	public GameObject prefab_EnchantingObj;
	public GameObject prefab_cantEncantObj;
	private NGUI_Enchanting_Panel enchanting; // The running enchanting : one payment at a time, closed with this panel.
	
	
	/// <summary>
	/// Unity API.
	/// </summary>
    #region ▶UNITY API
    void Start () {
		/// Linking partMethod, AND Basic Data.
		iBD_PM = (PS_ItemBasicData____PartMethod)PicnicSystem.My.Loaded_Methods[ typeof(PS_ItemBasicData____PartMethod).Name ];
		local_PM = (PS_NGUI_Localization____PartMethod)PicnicSystem.My.Loaded_Methods[ typeof(PS_NGUI_Localization____PartMethod).Name ];
		ive_PM = (PS_InventorySystem____PartMethod)PicnicSystem.My.Loaded_Methods[ typeof(PS_InventorySystem____PartMethod).Name ]; 
		
		// iBD is resolved here, before Show_Icon and Show_ItemName use it.
		iBD = iBD_PM.get_BasicData( targetHall.Contained_Item.BasicTypeID ); //<- EQ : iBD_PM.Loaded_Dic[ targetHall.Contained_Item.BasicTypeID ];
		
		
		/// << Another works>>
		Show_Icon();
		Show_ItemName();
    }
	
	/// <summary>
	/// Refreshed every frame so level, rate and cost follow Enchant after each roll.
	/// </summary>
	void LateUpdate () {
		Show_EnchantLevel();
		Show_ConditionExplanation();
    }
    #endregion
	
	
	/// <summary>
	/// Local API.
	/// </summary>
	#region ▶LOCAL API
	void Show_EnchantLevel() {
		PS_NGUI_Localization____Data dummy_el_data = local_PM.get_Data( LocalPanel_Name, "Enchant_Level" );
		string dummy_el = dummy_el_data.DataDic[ local_PM.Language ];
		UI_Linker.EnchantLevel.text = string.Format( "{0} : {1}", dummy_el, targetHall.Contained_Item.Enchant );
	}
	void Show_ConditionExplanation() { 
		//+++++ Explanation Type ++++//
		PS_NGUI_Localization____Data dummy2_data = local_PM.get_Data( LocalPanel_Name, "Enchant_Expense" );
		string dummy2 = dummy2_data.DataDic[ local_PM.Language ];
		
		PS_NGUI_Localization____Data dummy3_data = local_PM.get_Data( LocalPanel_Name, "Success_Rate" );
		string dummy3 = dummy3_data.DataDic[ local_PM.Language ];
		
		// The rate is shown as a percent with up to two decimals, e.g. 0.125 gives "12.5%".
		UI_Linker.Explanation.text = string.Format( "{0} : {1:0.##}%, {2} : {3} Gold", dummy3, SuccessRate()*100, dummy2, Enchant_Expense() );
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
		// Clicks are ignored while the animation runs. A destroyed Unity object compares equal to
		// null, so clicks work again once it closes.
		if( enchanting != null ) { return; }
		/// Check Cost Item.
		if( check_Gold() == false ) { 
			NGUI_Cant_Enchant.Self_Create( prefab_cantEncantObj );
			return; 
		}
		
		/// Enchant Panel.
		if( noAnimation == true ) { 
			Enchant_Start();
		} else {
			// Enchant_Start is passed as the end callback and runs when the animation finishes.
			enchanting = NGUI_Enchanting_Panel.Self_Create( prefab_EnchantingObj, Enchant_Start );
		}
	}
    void OnClick_Cancel() {
        SelfDestroy();
    }
	#endregion
	
	
	/// <summary>
	/// Local API.
	/// </summary>	
	#region ▶LOCAL API
	void Enchant_Start() {
		/// Cost Payment.
		long expense = Enchant_Expense() * -1; // Negating
		// The cost is taken before the roll, so a failed roll still spends it.
		ive_PM.into_Item( iBD_Gold.TypeID, expense );
		
		Enchant_End();
	}
	void Enchant_End() {
		// The roll succeeds when it falls below SuccessRate. The rate is read before Enchant is
		// raised.
		float random_val = UnityEngine.Random.Range( 0, 1f );
		float sRate = SuccessRate();
		
		if( random_val < sRate ) {
			targetHall.Contained_Item.Enchant ++;
			as_Success.Play();
		} else {
			as_Failure.Play();
		}
		
		// One save covers both the gold change and any new Enchant value.
		ive_PM.Save_toFile();
	}
	
	
	bool check_Gold() {
		PS_InventorySystem____InventoryHall dummy_holder = ive_PM.get_havedHolder( iBD_Gold.TypeID, 0 );
		if( dummy_holder.Contained_Item.Count < Enchant_Expense() ) { return false; }
		return true;
	}
	
	/// <summary>
	/// The rate is 1/2^Enchant, capped at 1/16: Enchant 0 gives 1, 1 gives 0.5, 3 gives 0.125, and
	/// 4 or more gives 0.0625.
	/// </summary>
	float SuccessRate() {
		if( targetHall.Contained_Item.Enchant == 0 ) { return 1; }
		
		float max = 16f; // 확률은 1/16까지 허용됨.
		float dummy = Mathf.Pow( 2, targetHall.Contained_Item.Enchant ); //<- 2ⁿ
		
		if( max < dummy ) { dummy = max; }
		return 1f / dummy;
	}
	/// <summary>
	/// The cost is 2^(Enchant+1), capped at 11 doublings: Enchant 0 costs 2, 3 costs 16, and 10 or
	/// more costs 2048. A negative Enchant costs 1.
	/// </summary>
	long Enchant_Expense() {
		long dummy_long = 1;
		
		for( int i = 0; i < 10+1/*Exception for Mistakes*/; i++ ) {
			if( i > targetHall.Contained_Item.Enchant ) { break; }
			dummy_long *= 2;
		}
		return dummy_long;
	}
	#endregion
	

	/// <summary>
	/// Common API.	
	/// Self destory, Static Create.
	/// </summary>	
	#region ▶COMMON API
	public void SelfDestroy() {
        // The running animation is closed first so its callback cannot fire into a destroyed
        // panel.
        if( enchanting != null ) { enchanting.SelfDestroy(); }
        if( UI_Linker != null ) { Destroy( UI_Linker.gameObject ); }
        this.enabled = false;
        Destroy( this.gameObject );
    }
	public static NGUI_Enchant_Panel Self_Create( GameObject _prefab, PS_InventorySystem____InventoryHall _targetHall ) {
		
		GameObject generator = Instantiate( _prefab );
		NGUI_Enchant_Panel generatorComp = generator.GetComponent<NGUI_Enchant_Panel>();
		/// << Shedding to generatorComp >>
        generatorComp.targetHall = _targetHall; // 객체 참조 진짜가 넘어감.
		
		
		GameObject UI_Linker_obj = Instantiate( generatorComp.prefab_UI_Linker );
		generatorComp.UI_Linker = UI_Linker_obj.GetComponent<UI_Linker__NGUI_Enchant_Panel>();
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
