/*
 * Holds the main menu buttons and IntroPanel, which is hidden in the intro scene.
 */
using UnityEngine;

public class UI_Linker__NGUI_MainMenu_Panel : MonoBehaviour {
  public UIButton toIntroButton;
  public UIButton ExitButton;
  public UIButton OptionButton;
  public UIPanel IntroPanel;
}
