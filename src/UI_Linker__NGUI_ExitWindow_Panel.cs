/*
 * Holds the exit dialog's cancel and exit buttons for NGUI_ExitWindow_Panel to wire.
 */
using UnityEngine;

public class UI_Linker__NGUI_ExitWindow_Panel : MonoBehaviour {
  public UIButton cancelButton;
  public UIButton exitButton;
}
