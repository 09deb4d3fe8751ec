using UnityEngine;
using System; // ATRIBUTE

/// <summary>
/// Fills Progress over TotalTime seconds, then calls EndCall_Method once and destroys itself.
/// </summary>
public class NGUI_Enchanting_Panel : MonoBehaviour {

	public GameObject prefab_UI_Linker;		//<- In Editor
	
	
	/// <summary>
	/// Local Application.
	/// </summary>
	public string LocalPanel_Name = "NGUI_Granting_Panel";
	
	/// <summary>
	/// Params.
	/// NGUI 오브젝트 중, 유니티가 이해할 수 있는, UI_Linker객체의 함수
	/// </summary>
	#region ▶OBJECTS
	private UI_Linker__NGUI_Enchanting_Panel UI_Linker;
	#endregion
	#region ▶REFERENCE THIS
	/// <summary>
	/// This is called without a null check, so Self_Create must be given a callback.
	/// </summary>
	private EndCall_Method_Del EndCall_Method; // The Object reference for Self Destory.
	#endregion
	#region ▶DATA : TARGET OBJECT
	#endregion
	#region ▶PARTMETHOD : OTHER OBJECT
	#endregion
	#region ▶DATA : OTHER OBJECT
	#endregion
	
	public float TotalTime = 3f;
	private float StartTime, EndTime;
	
	public delegate void EndCall_Method_Del();
	
	
	/// <summary>
	/// Unity API.
	/// </summary>
    #region ▶UNITY API
    void Start () {
		// Uses time since level load, so a scene load during the wait shifts the timing.
		StartTime = Time.timeSinceLevelLoad;
		EndTime = StartTime + TotalTime;
    }
	
	void LateUpdate () {
		/// Select 0 ~ 1
		if( Time.timeSinceLevelLoad > EndTime ) {
			// The callback runs before teardown. Disabling the component stops LateUpdate, so it
			// fires only once.
			EndCall_Method();
			this.enabled = false;
			SelfDestroy();
			return;
		}
		float timeIn = Time.timeSinceLevelLoad - StartTime;
		// Progress runs from 0 to 1, e.g. 1.5 s into 3 s gives 0.5.
		UI_Linker.Progress.value = timeIn / TotalTime;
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
	public void SelfDestroy() {
        if( UI_Linker != null ) { Destroy( UI_Linker.gameObject ); }
        this.enabled = false;
        Destroy( this.gameObject );
    }
	public static NGUI_Enchanting_Panel Self_Create( GameObject _prefab, EndCall_Method_Del _EndCall_Method ) {
		
		GameObject generator = Instantiate( _prefab );
		NGUI_Enchanting_Panel generatorComp = generator.GetComponent<NGUI_Enchanting_Panel>();
		/// << Shedding to generatorComp >>
        generatorComp.EndCall_Method = _EndCall_Method; // 객체 참조 진짜가 넘어감.
		
		
		GameObject UI_Linker_obj = Instantiate( generatorComp.prefab_UI_Linker );
		generatorComp.UI_Linker = UI_Linker_obj.GetComponent<UI_Linker__NGUI_Enchanting_Panel>();
		UI_Linker_obj.transform.parent = UIRoot.list[0].transform;
		UI_Linker_obj.transform.localScale = new Vector3( 1f, 1f, 1f );
		
		UI_Linker_obj.name = generatorComp.LocalPanel_Name;
		
		/// Regist AllLabel_for_LocalApp. // Unity API에 위치해야함 이 작업은.
		PS_NGUI_Localization____PartMethod local_PM = (PS_NGUI_Localization____PartMethod)PicnicSystem.My.Loaded_Methods[ typeof(PS_NGUI_Localization____PartMethod).Name ];
		local_PM.reg_AllLabel_fromTopPanel( UI_Linker_obj );
		
		return generatorComp;
	}
	#endregion
}
