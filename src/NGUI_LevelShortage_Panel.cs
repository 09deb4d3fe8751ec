/*
 * Shows a simple notice panel whose single check button closes it; unlike the exit and to-intro
 * dialogs, it neither pauses time nor saves anything.
 */
using UnityEngine;

public class NGUI_LevelShortage_Panel : MonoBehaviour {
  public GameObject prefab_UI_Linker;
  UI_Linker__NGUI_LevelShortage_Panel UI_Linker;
  public string LocalPanel_Name = "NGUI_LevelShortage_Panel";

  private void Start() {
  }

  private void SelfDestory() {
    if (UI_Linker != null) { Destroy(UI_Linker.gameObject); }
    Destroy(gameObject);
  }

  public static NGUI_LevelShortage_Panel Self_Create(GameObject _prefab) {
    GameObject Obj = Instantiate(_prefab);
    NGUI_LevelShortage_Panel nguiScript = Obj.GetComponent<NGUI_LevelShortage_Panel>();

    GameObject Obj2 = Instantiate(nguiScript.prefab_UI_Linker);
    nguiScript.UI_Linker = Obj2.GetComponent<UI_Linker__NGUI_LevelShortage_Panel>();

    // Setting transform.parent keeps the world scale, so localScale is reset to 1 to make the
    // linker follow the UIRoot's own scaling.
    Obj2.transform.parent = UIRoot.list[0].transform;
    Obj2.transform.localScale = new Vector3(1, 1, 1);
    Obj2.name = nguiScript.LocalPanel_Name;

    PS_NGUI_Localization____PartMethod NL_script = (PS_NGUI_Localization____PartMethod)PicnicSystem.My.Loaded_Methods[typeof(PS_NGUI_Localization____PartMethod).Name];
    NL_script.reg_AllLabel_fromTopPanel(Obj2);

    // The check button calls SelfDestory directly by name, which removes both the linker and the
    // panel.
    nguiScript.UI_Linker.checkButton.onClick.Add(new EventDelegate(nguiScript, "SelfDestory"));

    return nguiScript;
  }
}
