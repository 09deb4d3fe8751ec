/*
 * Main menu panel that opens child dialogs. The to-intro, exit and option panels are each created
 * from their own prefab when their button is clicked. When the loaded scene is the one named by
 * IntroSceneName, the IntroPanel is made invisible and toIntroButton gets no handler.
 */
using UnityEngine;

public class NGUI_MainMenu_Panel : MonoBehaviour {
  public GameObject prefab_UI_Linker;
  public GameObject prefab_toIntroWindow_PanelObj;
  public GameObject prefab_ExitWindow_PanelObj;
  public GameObject prefab_Option_PanelObj;
  UI_Linker__NGUI_MainMenu_Panel UI_Linker;
  public string LocalPanel_Name = "NGUI_MainMenu_Panel";
  public string IntroSceneName = "RFC_Init";

  private void Start() {
    // A copy placed directly in a scene has no linker yet, so it recreates itself through
    // Self_Create and removes the original. The clone does not repeat this, because Self_Create
    // sets its linker before Unity calls the clone's Start.
    if (UI_Linker == null) { Self_Create(gameObject); Destroy(gameObject); }
  }

  private void OnClick_toIntro() {
    NGUI_toIntro_Panel.Self_Create(prefab_toIntroWindow_PanelObj);
  }

  private void OnClick_Close() {
    NGUI_ExitWindow_Panel.Self_Create(prefab_ExitWindow_PanelObj);
  }

  private void OnClick_Option() {
    NGUI_Option_Panel.Self_Create(prefab_Option_PanelObj);
  }

  private void SelfDestory() {
    if (UI_Linker != null) { Destroy(UI_Linker.gameObject); }
    Destroy(gameObject);
  }

  public static NGUI_MainMenu_Panel Self_Create(GameObject _prefab) {
    GameObject Obj = Instantiate(_prefab);
    NGUI_MainMenu_Panel nguiScript = Obj.GetComponent<NGUI_MainMenu_Panel>();

    GameObject Obj2 = Instantiate(nguiScript.prefab_UI_Linker);
    nguiScript.UI_Linker = Obj2.GetComponent<UI_Linker__NGUI_MainMenu_Panel>();

    Obj2.transform.parent = UIRoot.list[0].transform;
    Obj2.transform.localScale = new Vector3(1, 1, 1);
    Obj2.name = nguiScript.LocalPanel_Name;

    PS_NGUI_Localization____PartMethod NL_script = (PS_NGUI_Localization____PartMethod)PicnicSystem.My.Loaded_Methods[typeof(PS_NGUI_Localization____PartMethod).Name];
    NL_script.reg_AllLabel_fromTopPanel(Obj2);

    if (nguiScript.IntroSceneName == Application.loadedLevelName) {
      nguiScript.UI_Linker.IntroPanel.alpha = 0;
    } else {
      // EventDelegate finds the handler by its name string, so renaming a private OnClick method
      // here means changing the string too.
      nguiScript.UI_Linker.toIntroButton.onClick.Add(new EventDelegate(nguiScript, "OnClick_toIntro"));
    }

    nguiScript.UI_Linker.OptionButton.onClick.Add(new EventDelegate(nguiScript, "OnClick_Option"));
    nguiScript.UI_Linker.ExitButton.onClick.Add(new EventDelegate(nguiScript, "OnClick_Close"));

    return nguiScript;
  }
}
