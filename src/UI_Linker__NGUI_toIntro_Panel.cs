/*
 * Holds the cancel and OK buttons wired by NGUI_toIntro_Panel.
 */
using UnityEngine;

public class UI_Linker__NGUI_toIntro_Panel : MonoBehaviour {
  public UIButton cancelButton;
  public UIButton okButton;
}
