/*
 * Shows a dismiss-only notice with its widgets in a linker object under the first NGUI root. The
 * check button calls SelfDestory, which removes the linker and the panel together.
 */
using UnityEngine;


public class NGUI_GoldShortage_Panel : MonoBehaviour {
	public GameObject prefab_UI_Linker;
	public string LocalPanel_Name = "NGUI_GoldShortage_Panel";
	UI_Linker__NGUI_GoldShortage_Panel UI_Linker;

	// Use this for initialization
	void Start () {
	
	}

	void SelfDestory()
	{
		if (UI_Linker != null)
			Destroy(UI_Linker.gameObject);
		
		Destroy (gameObject);
	}
	
	/// <summary>
	/// Built the same way as the other notice panels. The EventDelegate binds SelfDestory by its
	/// string name, so renaming that method breaks the button.
	/// </summary>
	public static NGUI_GoldShortage_Panel Self_Create(GameObject _prefab)
	{
		GameObject panel = Instantiate (_prefab);
		NGUI_GoldShortage_Panel NGUI_Panel = panel.GetComponent<NGUI_GoldShortage_Panel> ();
		
		GameObject link = UnityEngine.Object.Instantiate (NGUI_Panel.prefab_UI_Linker);
		NGUI_Panel.UI_Linker = link.GetComponent<UI_Linker__NGUI_GoldShortage_Panel> ();
		
		link.transform.parent = UIRoot.list [0].transform;
		link.transform.localScale = new Vector3 (1f, 1f, 1f);
		link.name = NGUI_Panel.LocalPanel_Name;
		
		PS_NGUI_Localization____PartMethod NGUI_Localization_PM =(PS_NGUI_Localization____PartMethod) PicnicSystem.My.Loaded_Methods [typeof(PS_NGUI_Localization____PartMethod).Name];
		NGUI_Localization_PM.reg_AllLabel_fromTopPanel (link);

		//리스너 설정

		NGUI_Panel.UI_Linker.checkButton.onClick.Add (new EventDelegate (NGUI_Panel, "SelfDestory"));


		
		return NGUI_Panel;
	}
}
