using UnityEngine;

/// <summary>
/// All four arrays are indexed per reward slot, so keep their lengths equal.
/// </summary>
public class UI_Linker__NGUI_Reward_Panel : MonoBehaviour {

	public UIButton ButtonGet;
	public UIPanel[] ItemPanels = new UIPanel[0];
	public UISprite[] ItemIcons = new UISprite[0];
	public UILabel[] ItemCountLebels = new UILabel[0];//아이템 아이템수 표시
	public UIPanel[] WarningLabelPanels = new UIPanel[0];//숨겨진 공간엣 획득 실패한 아이템 알려주기
}
