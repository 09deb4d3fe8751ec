/*
 * Holds references to the inventory screen's widgets for the intro scene: the slot arrays, the
 * equipped slot, the detail view with its action buttons, and the gold label. Init stores the
 * intro scene and wires each button to a scene handler named by a string, so the handlers must
 * exist on the scene object under exactly those names.
 */
using UnityEngine;

public class UI_Linker__Inventory__NGUI_IntroScene : MonoBehaviour {
  public UIButton iveIndexer_RightArrow;
  public UIButton iveIndexer_LeftArrow;
  public UILabel iveIndexer_Label;
  public UILabel ItemCountLabel;
  public GameObject Inventory_MainPanelObj;
  public UISprite EquippedHallSprite;
  public UILabel EquippedHall_EnchantLabel;
  public UIButton Button_TakeOff;
  public UISprite[] iveHall_IconsSprites = new UISprite[0];
  public UIButton[] iveHall_IconsButton = new UIButton[0];
  public UISprite[] iveHall_IconsOutlineSprites = new UISprite[0];
  public UILabel[] iveHall_CountLabels = new UILabel[0];
  public UILabel[] iveHall_EnchantLabels = new UILabel[0];
  public UIPanel DetailViewMainPanel;
  public UISprite DetailViewIconSprite;
  public UILabel DetailViewNameLabel;
  public UILabel DetailViewEnchantLabel;
  public UIPanel equipButton_Panel;
  public UIButton equipButton;
  public UIPanel grantButton_Panel;
  public UIButton grantButton;
  public UIPanel enchantButton_Panel;
  public UIButton enchantButton;
  public UIButton sellButton;
  public UILabel Label_GoldNumber;
  private NGUI_IntroScene nguiIntroScene;


  public void Init(NGUI_IntroScene _nguiIntroScene) {
    nguiIntroScene = _nguiIntroScene;
    IventoryButton_Event();
  }

  private void IventoryButton_Event() {
    // Each slot's handler is named from its index; for example, slot 2 gets Ive_OnClick_Hall_2. An
    // empty iveHall_IconsButton array adds no slot handlers, and a longer array needs a matching
    // method for every index.
    for (int a = 0; a < iveHall_IconsButton.Length; a++) {
      UIButton button = iveHall_IconsButton[a];
      string cmd = string.Format("Ive_OnClick_Hall_{0}", a);
      button.onClick.Add(new EventDelegate(nguiIntroScene, cmd));
    }
    Button_TakeOff.onClick.Add(new EventDelegate(nguiIntroScene, "Ive_OnClick_TakeOff"));
    iveIndexer_RightArrow.onClick.Add(new EventDelegate(nguiIntroScene, "Ive_OnClick_RightArrow"));
    iveIndexer_LeftArrow.onClick.Add(new EventDelegate(nguiIntroScene, "Ive_OnClick_LeftArrow"));
	equipButton.onClick.Add(new EventDelegate(nguiIntroScene, "Ive_OnClick_Equip"));
    enchantButton.onClick.Add(new EventDelegate(nguiIntroScene, "Ive_OnClick_Enchant"));
    grantButton.onClick.Add(new EventDelegate(nguiIntroScene, "Ive_OnClick_Grant"));
    sellButton.onClick.Add(new EventDelegate(nguiIntroScene, "IVe_OnClick_Sell"));
  }

}
