/*
 * Holds the character-select labels and arrow buttons. Init stores the intro scene and hooks the
 * previous and next arrows to its handlers by name.
 */
using UnityEngine;

public class UI_Linker__CharacterSelect__NGUI_IntroScene : MonoBehaviour {
  public UILabel Name_Label;
  public UILabel LV_Value_Label;
  public UILabel HP_Value_Label;
  public UILabel AP_Value_Label;
  public UILabel DP_Value_Label;
  public UILabel indexLabel;
  public UIButton previewButton;
  public UIButton nextButton;

  private NGUI_IntroScene nguiIntroScene;

  public void Init(NGUI_IntroScene _nguiIntroScene) {
    // Must be assigned before the wiring runs, since each EventDelegate takes nguiIntroScene as
    // its target.
    nguiIntroScene = _nguiIntroScene;
    CharacterSelectButton_Event();
  }

  private void CharacterSelectButton_Event() {
    previewButton.onClick.Add(new EventDelegate(nguiIntroScene, "OnClick_CharacterSelect_Preview"));
    nextButton.onClick.Add(new EventDelegate(nguiIntroScene, "Onclick_CharacterSelect_Next"));
  }
}
