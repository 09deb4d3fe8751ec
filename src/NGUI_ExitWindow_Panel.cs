/*
 * Builds a modal exit dialog. Self_Create clones the panel prefab, spawns its separate linker
 * object under the first UIRoot, localizes the linker's labels and hooks the cancel and exit
 * buttons to this panel. Opening the dialog sets Time.timeScale to 0 and saves the inventory and
 * the loaded characters. Cancel tears down both objects and restores time, while exit quits the
 * application.
 */
using UnityEngine;

public class NGUI_ExitWindow_Panel : MonoBehaviour {
  public GameObject prefab_UI_Linker;
  UI_Linker__NGUI_ExitWindow_Panel UI_Linker;
  public string LocalPanel_Name = "NGUI_ExitWindow_Panel";

  private void Start() {
  }

  private void OnClick_cancel() {
    SelfDestory();
  }

  private void OnClick_exit() {
    Application.Quit();
  }

  /// <summary>
  /// The linker lives under UIRoot rather than under this panel, so destroying only gameObject
  /// would leave it on screen. Time.timeScale goes back to 1 to undo the pause set in Self_Create.
  /// </summary>
  private void SelfDestory() {
    if (UI_Linker != null) { Destroy(UI_Linker.gameObject); }
    Time.timeScale = 1;
    Destroy(gameObject);
  }

  public static NGUI_ExitWindow_Panel Self_Create(GameObject _prefab) {
    GameObject Obj = Instantiate(_prefab);
    NGUI_ExitWindow_Panel nguiScript = Obj.GetComponent<NGUI_ExitWindow_Panel>();

    GameObject Obj2 = Instantiate(nguiScript.prefab_UI_Linker);
    nguiScript.UI_Linker = Obj2.GetComponent<UI_Linker__NGUI_ExitWindow_Panel>();

    Obj2.transform.parent = UIRoot.list[0].transform;
    Obj2.transform.localScale = new Vector3(1,1,1);
    Obj2.name = nguiScript.LocalPanel_Name;

    PS_NGUI_Localization____PartMethod NL_script = (PS_NGUI_Localization____PartMethod)PicnicSystem.My.Loaded_Methods[typeof(PS_NGUI_Localization____PartMethod).Name];
    NL_script.reg_AllLabel_fromTopPanel(Obj2);

    nguiScript.UI_Linker.cancelButton.onClick.Add(new EventDelegate(nguiScript, "OnClick_cancel"));
    nguiScript.UI_Linker.exitButton.onClick.Add(new EventDelegate(nguiScript, "OnClick_exit"));

    Time.timeScale = 0;
    PS_InventorySystem____PartMethod IS_script = (PS_InventorySystem____PartMethod)PicnicSystem.My.Loaded_Methods[typeof(PS_InventorySystem____PartMethod).Name];
    IS_script.Save_toFile();
    PS_StatusInitializer____PartMethod SF_script = (PS_StatusInitializer____PartMethod)PicnicSystem.My.Loaded_Methods[typeof(PS_StatusInitializer____PartMethod).Name];
    SF_script.Save_FileLoadedCharacters();
    
    return nguiScript;
  }
}
