using UnityEngine;

/// <summary>
/// Slots are matched by index across Buttons, ButtonShines, Labels and Outlines. Every array needs
/// at least as many entries as Labels, and Buttons needs at least four.
/// </summary>
public class UI_Linker__CarrerChange__NGUI_IntroScene : MonoBehaviour {
  public GameObject MainPanelObj;
  public UISprite[] ButtonShines = new UISprite[0];
  public UIButton[] Buttons = new UIButton[0];
  public UILabel[] Labels = new UILabel[0];
  public UISprite[] Outlines = new UISprite[0];

  private NGUI_IntroScene nguiIntroScene;

  /// <summary>
  /// Awake hides every slot, so all buttons start disabled until Enable_Button turns them on.
  /// </summary>
  void Awake() {
    HideAllButton();
  }

  public void Init(NGUI_IntroScene _nguiIntroScene) {
    nguiIntroScene = _nguiIntroScene;
    CarrerButton_Event();
  }

  private void CarrerButton_Event() {
    // 클릭 이벤트 등록
    Buttons[0].onClick.Add(new EventDelegate(nguiIntroScene, "carrerButton_1_OnClick"));
    Buttons[1].onClick.Add(new EventDelegate(nguiIntroScene, "carrerButton_2_OnClick"));
    Buttons[2].onClick.Add(new EventDelegate(nguiIntroScene, "carrerButton_3_OnClick"));
    Buttons[3].onClick.Add(new EventDelegate(nguiIntroScene, "carrerButton_4_OnClick"));
  }

  /// <summary>
  /// Buttons (UIButton[])
  /// ButtonShines (UISprite[])
  /// Labels  (UILabel[])
  /// Outlines (UISprite[])
  /// 위 4가지는 인덱스별로 쌍을 이룸.
  /// index에 값을 넣어주면 바로 적용됨.
  /// </summary>
  /// <param name="_index"> 0 ~ 3 </param>
  /// <param name="_status"> true false </param>
  /// <param name="_label"> 변경될 텍스트 호출전,로컬라이즈용 텍스트로 변환한 텍스트를 넣어야 함</param>
  public void Enable_Button(int _index, bool _status, string _label, bool isOutLine) {
    ButtonShines[_index].gameObject.SetActive(_status);
    Buttons[_index].isEnabled = _status;
    Labels[_index].text = _label;
    // The outline is shown or hidden through alpha 1 or 0. Its GameObject stays active.
    if (isOutLine) {
      Outlines[_index].alpha = 1;
    } else {
      Outlines[_index].alpha = 0;
    }
  }

  public void HideAllButton() {
    for (int a = 0; a < Labels.Length; a++) {
      Enable_Button(a, false, string.Empty, false);

    }
  }
}
