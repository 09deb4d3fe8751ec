/*
 * Holds the No and Together buttons wired by NGUI_NewCharacter_Panel.
 */
using UnityEngine;

public class UI_Linker__NGUI_NewCharacter_Panel : MonoBehaviour {
  public UIButton Button_NO;
  public UIButton Button_Together;
}
