/*
 * At start, creates the skill and control panels, but only when this object also has a
 * PS_cLoader_fSS____CtrlCharacter component. The public fields configure the two skill slots.
 */
using UnityEngine;

public class NGUI_Skill_Panel__MoveUnit : MonoBehaviour {
	public GameObject prefab____NGUI_Skill_Panel;
	public GameObject prefab____NGUI_Control_Panel;
	NGUI_Skill_Panel nguiSkill;

	public string vButton_1_Name = string.Empty;
	public string vButton_1_IconName = string.Empty;
	/// <summary>
	/// Given to the skill panel as this slot's CoolTimeLimit; an empty button name leaves the slot
	/// hidden and unused.
	/// </summary>
	public float coolTime_1 = 30f;

	public string vButton_2_Name = string.Empty;
	public string vButton_2_IconName = string.Empty;
	public float coolTime_2 = 30f;
	// Use this for initialization
	void Start () {

		PS_cLoader_fSS____CtrlCharacter ctrlCharacter = GetComponent<PS_cLoader_fSS____CtrlCharacter> ();
		if (ctrlCharacter == null)
			return;

		nguiSkill = NGUI_Skill_Panel.Self_Create (prefab____NGUI_Skill_Panel, this);
		NGUI_Control_Panel.Self_Create (prefab____NGUI_Control_Panel);
	}
}
