/*
 * Drives up to two skill buttons. Self_Create hides both slots. Then, for each non-empty button
 * name on the given move unit, it fetches that virtual button, shows the slot, sets the icon and
 * applies the unit's cooldown limit. Each LateUpdate copies cooldown progress onto the visible
 * icons. A click calls the virtual button's OnClick.
 */
using UnityEngine;


public class NGUI_Skill_Panel : MonoBehaviour {
	public GameObject prefab_UI_Linker;
	public string LocalPanel_Name = "NGUI_Skill_Panel";
	UI_Linker__NGUI_Skill_Panel UI_Linker;

	public PS_VirtualKeyInput____PartMethod vk_PM;
	
	PS_VirtualKeyInput____ButtonBaseType vKey_1;
	PS_VirtualKeyInput____ButtonBaseType vKey_2;

	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Only visible slots are read, so a virtual key left unset behind a hidden slot is never
	/// touched. The fill is CoolTime divided by CoolTimeLimit: 12 of 30 gives 0.4. The icon is
	/// fully opaque only when isMaxCoolTime is true and is dimmed to 0.4 otherwise. A limit of zero
	/// or less skips both updates.
	/// </summary>
	void LateUpdate() {

		if(UI_Linker.Button_1_Panel.gameObject.activeSelf)
		{
			if(vKey_1.CoolTimeLimit > 0)
			{
				UI_Linker.Button_Skill_1_Icon.fillAmount = vKey_1.CoolTime / vKey_1.CoolTimeLimit;
			
			if(vKey_1.isMaxCoolTime())			
			{
				UI_Linker.Button_Skill_1_Icon.alpha = 1;
			}
			else
			{
				UI_Linker.Button_Skill_1_Icon.alpha = 0.4f;
			}
			}
		}

		// The same update for the second slot.
		if(UI_Linker.Button_2_Panel.gameObject.activeSelf)
		{

			if(vKey_2.CoolTimeLimit > 0)
			{
				UI_Linker.Button_Skill_2_Icon.fillAmount = vKey_2.CoolTime / vKey_2.CoolTimeLimit;
			
			if(vKey_2.isMaxCoolTime())			
			{
				UI_Linker.Button_Skill_2_Icon.alpha = 1;
			}
			else
			{
				UI_Linker.Button_Skill_2_Icon.alpha = 0.4f;
			}
			}
		}
	}

	void SelfDestory()
	{
		if (UI_Linker != null)
			Destroy(UI_Linker.gameObject);
		
		Destroy (gameObject);
	}


	
	/// <summary>
	/// Bound by string name in Self_Create, so renaming this method or OnClick_2 requires changing
	/// the matching string.
	/// </summary>
	void OnClick_1()
	{

		vKey_1.OnClick();

	}	

	void OnClick_2()
	{

		vKey_2.OnClick();
	}	

	public static NGUI_Skill_Panel Self_Create(GameObject _prefab, NGUI_Skill_Panel__MoveUnit _skillPanel_MU)
	{
		GameObject panel = Instantiate (_prefab);
		NGUI_Skill_Panel NGUI_Panel = panel.GetComponent<NGUI_Skill_Panel> ();
		
		GameObject link = UnityEngine.Object.Instantiate (NGUI_Panel.prefab_UI_Linker);
		NGUI_Panel.UI_Linker = link.GetComponent<UI_Linker__NGUI_Skill_Panel> ();
		
		link.transform.parent = UIRoot.list [0].transform;
		link.transform.localScale = new Vector3 (1f, 1f, 1f);


		//리스너 설정

		NGUI_Panel.UI_Linker.Button_Skill_1.onClick.Add (new EventDelegate (NGUI_Panel, "OnClick_1"));
		NGUI_Panel.UI_Linker.Button_Skill_2.onClick.Add (new EventDelegate (NGUI_Panel, "OnClick_2"));
		

		NGUI_Panel.vk_PM = (PS_VirtualKeyInput____PartMethod)PicnicSystem.My.Loaded_Methods [typeof(PS_VirtualKeyInput____PartMethod).Name];



		// Both slots start hidden, so a slot stays hidden when the unit leaves its button name
		// empty.
		NGUI_Panel.UI_Linker.Button_1_Panel.gameObject.SetActive (false);
		NGUI_Panel.UI_Linker.Button_2_Panel.gameObject.SetActive (false);

		if (!string.IsNullOrEmpty (_skillPanel_MU.vButton_1_Name)) {		
			NGUI_Panel.vKey_1 = NGUI_Panel.vk_PM.get_Button(_skillPanel_MU.vButton_1_Name);
			NGUI_Panel.UI_Linker.Button_1_Panel.gameObject.SetActive(true);
			NGUI_Panel.UI_Linker.Button_Skill_1_Icon.spriteName = _skillPanel_MU.vButton_1_IconName;
			NGUI_Panel.vKey_1.CoolTimeLimit = _skillPanel_MU.coolTime_1;
		}

		if (!string.IsNullOrEmpty (_skillPanel_MU.vButton_2_Name)) {
			NGUI_Panel.vKey_2 = NGUI_Panel.vk_PM.get_Button(_skillPanel_MU.vButton_2_Name);
			NGUI_Panel.UI_Linker.Button_2_Panel.gameObject.SetActive(true);
			NGUI_Panel.UI_Linker.Button_Skill_2_Icon.spriteName = _skillPanel_MU.vButton_2_IconName;
			NGUI_Panel.vKey_2.CoolTimeLimit = _skillPanel_MU.coolTime_2;
		}
	
		return NGUI_Panel;
	}

}
