/*
 * Holds the check button that NGUI_GoldShortage_Panel binds to SelfDestory.
 */
using UnityEngine;

public class UI_Linker__NGUI_GoldShortage_Panel : MonoBehaviour {
	public UIButton checkButton;

}
