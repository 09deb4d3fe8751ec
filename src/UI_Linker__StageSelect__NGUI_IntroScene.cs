/*
 * Holds references to the stage-select screen and its supporter choice panel. Init stores the
 * intro scene, then wires the play, previous and next buttons, followed by the alone and together
 * buttons, each to a scene handler looked up by name.
 */
using System;
using UnityEngine;

[Serializable]
public class UI_Linker__StageSelect__NGUI_IntroScene : MonoBehaviour {
  public UITexture texture_StageSelectBack;
  public UIButton ss_PlayGameButton;
  public UILabel StageTitle_Label;
  public UIButton Button_IndexPreview;
  public UIButton Button_IndexNext;
  public UILabel IndexLabel;
  public GameObject StageSelect_MainPanel;
  public UIPanel SupporterPanel;
  public UIButton Button_Alone;
  public UIButton Button_Togher;
  NGUI_IntroScene nguiIntroScene;

  public void Init(NGUI_IntroScene _nguiIntroScene) {
    nguiIntroScene = _nguiIntroScene;
    StageSelectButton_Envent();
    SupportButton_Event();
  }

  private void StageSelectButton_Envent() {
    ss_PlayGameButton.onClick.Add(new EventDelegate(nguiIntroScene, "onClick_PlayGame"));
    Button_IndexPreview.onClick.Add(new EventDelegate(nguiIntroScene, "onClick_indexPreview_StageSelect"));
    Button_IndexNext.onClick.Add(new EventDelegate(nguiIntroScene, "onClick_indexNext_StageSelect"));
  }

  private void SupportButton_Event() {
    Button_Alone.onClick.Add(new EventDelegate(nguiIntroScene, "OnClick_Alone"));
    // Button_Togher targets the handler spelled OnClick_Toghetor, and the string must match the
    // scene method exactly.
    Button_Togher.onClick.Add(new EventDelegate(nguiIntroScene, "OnClick_Toghetor"));
  }
}
