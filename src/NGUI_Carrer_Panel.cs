/*
 * Shows a career-change dialog for one character, offering up to two next careers from a career
 * move unit, and applies the one chosen. Self_Create stores the character file, move unit and
 * intro scene, spawns the NGUI linker under the first UI root and binds its buttons. Start then
 * fetches the part methods from PicnicSystem, and LateUpdate rebuilds the localized text every
 * frame. A click checks the level, then takes the gold, then moves the current type into the first
 * empty career slot, saves the character file and refreshes the intro scene.
 */
using UnityEngine;
using System; // ATRIBUTE

public class NGUI_Carrer_Panel : MonoBehaviour {

	public GameObject prefab_UI_Linker;		//<- In Editor
	
	/// <summary>
	/// Its TypeID selects the inventory holder that Pay takes the cost from.
	/// </summary>
	public PS_ItemBasicData____Data Gold_iBD; // In Editor, Put the Gold_iBD to check enough gold.
	
	/// <summary>
	/// Local Application.
	/// </summary>
	public string LocalPanel_Name = "NGUI_Carrer_Panel";
	
	/// <summary>
	/// Params.
	/// NGUI 오브젝트 중, 유니티가 이해할 수 있는, UI_Linker객체의 함수
	/// </summary>
	#region ▶OBJECTS
	private UI_Linker__NGUI_Carrer_Panel UI_Linker;
	#endregion
	#region ▶REFERENCE THIS
	//<- Not this. 
	#endregion
	#region ▶DATA : TARGET OBJECT
	#endregion
	#region ▶PARTMETHOD : OTHER OBJECT
	private PS_ItemBasicData____PartMethod iBD_PM;
	private PS_NGUI_Localization____PartMethod local_PM;
	private PS_InventorySystem____PartMethod ive_PM;
	private PS_CharacterFileData____PartMethod cfd_PM;
	#endregion
	#region ▶DATA : OTHER OBJECT
	/// <summary>
	/// These three are set only by Self_Create, before Start and the first LateUpdate run, and must
	/// be non-null by then.
	/// </summary>
	private NGUI_IntroScene iScene;
	private PS_CharacterFileData____Data cFile;
	private PS_CarrerSystem____MoveUnit cMU;
    #endregion
	
	/// <summary>
	/// Spawned when the level or the gold is too low for the change.
	/// </summary>
	public GameObject prefab_GoldShortageObj, prefab_LevelShortageObj;
	/// <summary>
	/// Unity API.
	/// </summary>
    #region ▶UNITY API
    void Start () {
		/// Linking partMethod, AND Basic Data.
		iBD_PM = (PS_ItemBasicData____PartMethod)PicnicSystem.My.Loaded_Methods[ typeof(PS_ItemBasicData____PartMethod).Name ];
		// Each part method is looked up by its type name, so it must already be loaded in
		// PicnicSystem when this panel starts.
		local_PM = (PS_NGUI_Localization____PartMethod)PicnicSystem.My.Loaded_Methods[ typeof(PS_NGUI_Localization____PartMethod).Name ];
		ive_PM = (PS_InventorySystem____PartMethod)PicnicSystem.My.Loaded_Methods[ typeof(PS_InventorySystem____PartMethod).Name ]; 
		cfd_PM = (PS_CharacterFileData____PartMethod)PicnicSystem.My.Loaded_Methods[ typeof(PS_CharacterFileData____PartMethod).Name ]; 
		
    }
	
	/// <summary>
	/// Both texts are rebuilt every frame, so they follow the current language and the current
	/// cFile values.
	/// </summary>
	void LateUpdate () {
		show_TitleContext();
		show_NextCareerLabels();
    }
    #endregion
	
	
	/// <summary>
	/// Local API.
	/// </summary>
	#region ▶LOCAL API
	void show_TitleContext() {
		PS_NGUI_Localization____Data dummy_cl = local_PM.get_Data( LocalPanel_Name, "CarrerContexts_Label" );
		string dummy_cls = dummy_cl.DataDic[ local_PM.Language ];
		// The localized text gets the gold cost as {0} and the required level as {1}, for example
		// 10000 and 10 before any career change.
		UI_Linker.ContextsLabel.text = string.Format( dummy_cls, get_costGold(), get_NextCareerChangeLV() );
	}
	
	void show_NextCareerLabels() {
		// NextCarrer needs at least one entry; the entry's enum name is the key into the "Carrer"
		// localization table.
		PS_NGUI_Localization____Data c1 = local_PM.get_Data( "Carrer", cMU.NextCarrer[0].ToString() );
		UI_Linker.career_1_Label.text = c1.DataDic[ local_PM.Language ];
		// With only one entry the second label is not set; Self_Create hides its panel.
		if( cMU.NextCarrer.Length < 2 ) { return; }
		
		PS_NGUI_Localization____Data c2 = local_PM.get_Data( "Carrer", cMU.NextCarrer[1].ToString() );
		UI_Linker.career_2_Label.text = c2.DataDic[ local_PM.Language ];
	}
	#endregion
	
	/// <summary>
	/// Public teardown that also disables this component, so LateUpdate stops before the deferred
	/// destroy happens.
	/// </summary>
	public void SelfDestroy() {
        if( UI_Linker != null ) { Destroy( UI_Linker.gameObject ); }
        this.enabled = false;
        Destroy( this.gameObject );
    }
	
	/// <summary>
	/// Action API.
	/// NGUI - Event에 사용됨.
	/// </summary>
	#region ▶ACTION API
	void OnClick_Carrer_1_Button() {
		// The panel closes after the attempt whether or not the change went through.
		CarrerChange( cFile, cMU.NextCarrer[0] );
		SelfDestory();
	}
	void OnClick_Carrer_2_Button() {
		CarrerChange( cFile, cMU.NextCarrer[1] );
		SelfDestory();
	}
    void OnClick_Cancel_Button() {
        SelfDestory();
    }
	#endregion
	

	/// <summary>
	/// Local API.
	/// </summary>	
	#region ▶LOCAL API
	void CarrerChange( PS_CharacterFileData____Data _cFileData, PS_CharacterFileData____Data.CharacterTypeKind _type ) {
		PS_SimpleStatus____MoveUnit sMU = cMU.GetComponent<PS_SimpleStatus____MoveUnit>();
		/// Check Career Change LV
		int changeCheck = get_NextCareerChangeLV();
		// The level is checked before payment, so a level shortage costs no gold.
		if( sMU.SkilledData.LV < changeCheck ) { 
			NGUI_LevelShortage_Panel.Self_Create( prefab_LevelShortageObj );
			return; 
		}
		
		/// Gold Payment
		if( Pay() == false ) { 
			NGUI_GoldShortage_Panel.Self_Create( prefab_GoldShortageObj );
			return; 
		}
		
		/// Shedding.
		if( _cFileData.Carrer_1 == -1 ) {
			_cFileData.Carrer_1 = _cFileData.CharacterTypeNo;
			_cFileData.CharacterTypeNo = (int)_type;
		} else if( _cFileData.Carrer_2 == -1 ) {
			_cFileData.Carrer_2 = _cFileData.CharacterTypeNo;
			_cFileData.CharacterTypeNo = (int)_type;
		} else { return; }
		
		// The changed record is saved before the intro scene reloads its character data.
		cfd_PM.save_to_OnceFile( _cFileData );
		/// System Refresh.
		iScene.reload_CharacterData();
		iScene.delete_SelectedCharacter( false );
	}
	
	bool Pay() {
		PS_InventorySystem____InventoryHall dummy_holder = ive_PM.get_havedHolder( Gold_iBD.TypeID, 0 );
		long cost = get_costGold();
		
		// Holding exactly the cost is enough: 10000 held against a cost of 10000 passes and leaves
		// 0.
		if( cost > dummy_holder.Contained_Item.Count ) { return false; }
		
		// The shared holder is changed in place, then the whole inventory is saved.
		dummy_holder.Contained_Item.Count -= cost;
		ive_PM.Save_toFile();
		return true;
	}
	
	long get_costGold() {
		// Gives 10000 for the first change and 20000 once Carrer_1 is filled.
		long returnVal = 10000;
		if( cFile.Carrer_1 > -1 ) { returnVal += 10000; }
		return returnVal;
	}
	int get_NextCareerChangeLV() {
		// Gives level 10 for the first change and level 20 once Carrer_1 is filled.
		int returnVal = 10;
		if( cFile.Carrer_1 > -1 ) { returnVal += 10; }
		return returnVal;
	}
	#endregion

	/// <summary>
	/// Common API.	
	/// Static Create.
	/// </summary>	
	#region ▶COMMON API
	void SelfDestory() {
		if( UI_Linker != null ) { Destroy( UI_Linker.gameObject ); }
		Destroy( this.gameObject );
	}
	
	/// <summary>
	/// The data fields are assigned right after instantiation; Start and LateUpdate run only later,
	/// so they already see these values.
	/// </summary>
	public static NGUI_Carrer_Panel Self_Create( GameObject _prefab, PS_CharacterFileData____Data _cFile, PS_CarrerSystem____MoveUnit _cMU, NGUI_IntroScene _iScene ) {
		
		GameObject generator = Instantiate( _prefab );
		NGUI_Carrer_Panel generatorComp = generator.GetComponent<NGUI_Carrer_Panel>();
		/// << Shedding to generatorComp >>
		generatorComp.iScene = _iScene;
		generatorComp.cFile = _cFile;
		generatorComp.cMU = _cMU;
		
		
		GameObject UI_Linker_obj = Instantiate( generatorComp.prefab_UI_Linker );
		generatorComp.UI_Linker = UI_Linker_obj.GetComponent<UI_Linker__NGUI_Carrer_Panel>();
		// Scale is reset to 1 after the object is parented under the UI root.
		UI_Linker_obj.transform.parent = UIRoot.list[0].transform;
		UI_Linker_obj.transform.localScale = new Vector3( 1f, 1f, 1f );
		
		
		// EventDelegate finds the handler by its name string, so these strings must match the
		// method names.
		generatorComp.UI_Linker.Change_1_Button.onClick.Add( new EventDelegate( generatorComp, "OnClick_Carrer_1_Button" ) );
		generatorComp.UI_Linker.Change_2_Button.onClick.Add( new EventDelegate( generatorComp, "OnClick_Carrer_2_Button" ) );
		generatorComp.UI_Linker.Cancel_Button.onClick.Add( new EventDelegate( generatorComp, "OnClick_Cancel_Button" ) );
		
		// Hides the second choice when fewer than two next careers exist.
		if( _cMU.NextCarrer.Length < 2 ) { generatorComp.UI_Linker.Change_2_Button_MainPanel.gameObject.SetActive( false ); }
		
		UI_Linker_obj.name = generatorComp.LocalPanel_Name;
		
		/// Regist AllLabel_for_LocalApp. // Unity API에 위치해야함 이 작업은.
		PS_NGUI_Localization____PartMethod local_PM = (PS_NGUI_Localization____PartMethod)PicnicSystem.My.Loaded_Methods[ typeof(PS_NGUI_Localization____PartMethod).Name ];
		// Registers every label under the linker for localization.
		local_PM.reg_AllLabel_fromTopPanel( UI_Linker_obj );
		
		return generatorComp;
	}
	#endregion
}
