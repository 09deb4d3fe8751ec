/*
 * Holds the intro scene's tab buttons and their sprites. Init stores the scene object and wires
 * the stage, career-change and inventory tab buttons to its click handlers by name.
 */
using UnityEngine;

public class UI_Linker__TabButtons__NGUI_IntroScene : MonoBehaviour {
  public UISprite StageButtonSprite;
  public UISprite CareerChangeButtonSprite;
  public UISprite InventoryButtonSprite;
  public UISprite EnchantButtonSprite;
  public UIButton stageButton;
  public UIButton CareerChangeButton;
  public UIButton InventoryButtonButton;
  public UIButton enchantButton;
  private NGUI_IntroScene nguiIntroScene;

  public void Init(NGUI_IntroScene _nguiIntroScene) {
    // Assigned first because TabButton_Envent passes this field as every delegate's target.
    nguiIntroScene = _nguiIntroScene;
    TabButton_Envent();
  }

  private void TabButton_Envent() {
    stageButton.onClick.Add(new EventDelegate(nguiIntroScene, "StageButton_Click"));
    CareerChangeButton.onClick.Add(new EventDelegate(nguiIntroScene, "CareerChangeButton_Click"));
    InventoryButtonButton.onClick.Add(new EventDelegate(nguiIntroScene, "InventoryButton_Click"));
  }

}
