/*
 * Holds the single check button that NGUI_LevelShortage_Panel wires to close itself.
 */
using UnityEngine;

public class UI_Linker__NGUI_LevelShortage_Panel : MonoBehaviour {
  public UIButton checkButton;
}
