/*
 * Holds each skill slot's button, cooldown icon, and the panel that shows or hides that slot.
 */
using UnityEngine;

public class UI_Linker__NGUI_Skill_Panel : MonoBehaviour {
	public UIButton Button_Skill_1;
	public UIButton Button_Skill_2;

	public UISprite Button_Skill_1_Icon;
	public UISprite Button_Skill_2_Icon;

	public UIPanel Button_1_Panel;
	public UIPanel Button_2_Panel;

}
