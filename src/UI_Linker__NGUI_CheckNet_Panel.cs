/*
 * Holds the check button that NGUI_CheckNet_Panel hooks to OnClick_OK_Button.
 */
using UnityEngine;

public class UI_Linker__NGUI_CheckNet_Panel : MonoBehaviour {
	public UIButton CheckButton;

}
