/*
 * Holds the Return and Revive buttons wired by NGUI_Revive_Panel.
 */
using UnityEngine;

public class UI_Linker__NGUI_Revive_Panel : MonoBehaviour {
  public UIButton Button_Return;
  public UIButton Button_Revive;
}
