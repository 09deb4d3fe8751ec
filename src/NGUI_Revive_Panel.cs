/*
 * Death dialog offering either a return to the intro scene or a revive paid for with a rewarded
 * video. Self_Create receives the dead unit's status component and looks up its animation and
 * planner components on the same object. It also saves the inventory and characters as soon as the
 * dialog appears. After a finished ad, AdsEnd_Supporter calls PS_ignore10.selfCreate and LevelUp
 * on the unit, picks a revive key for the planner from the unit's pose, and closes the panel.
 */
using UnityEngine;

public class NGUI_Revive_Panel : MonoBehaviour {
  public GameObject prefab_UI_Linker;
  public PS_SimpleStatus____MoveUnit ss_MU;
  public GameObject prefab_CheckNet;

  UI_Linker__NGUI_Revive_Panel UI_Linker;
  public PS_LAnim____MoveUnit lanim_MU__CtrlChar;
  public PS_ParallelPlanner____MoveUnit pp_MU;
  public string IntroSceneName = "RFC_Init";
  public string LocalPanel_Name = "NGUI_Revive_Panel";

  void Start() {
  }

  void OnClick_Return() {
    Application.LoadLevel(IntroSceneName);
  }

  void OnClick_Revive() {
    PS_UnityAds____PartMethod.My.Init_UnityAds();

    // 광고 연결이 실패할 때,
    if (!UnityEngine.Advertisements.Advertisement.isReady()) {
      NGUI_CheckNet_Panel.Self_Create(prefab_CheckNet);
      return;
    }

    UnityEngine.Advertisements.ShowOptions options = new UnityEngine.Advertisements.ShowOptions();
    options.resultCallback = AdsEnd_Supporter;
    options.pause = true;
    UnityEngine.Advertisements.Advertisement.Show("rewardedVideoZone", options);
  }

  void AdsEnd_Supporter(UnityEngine.Advertisements.ShowResult _result) {
    // Any result other than Finished leaves the unit as it is and the dialog open.
    if (_result != UnityEngine.Advertisements.ShowResult.Finished) { return; }
    PS_ignore10.selfCreate(ss_MU.gameObject);
    ss_MU.LevelUp(ss_MU.SkilledData.LV);

    // Pose choice: a unit with absoluteAnimStop set gets Revive#Stop whatever its facing.
    // Otherwise, isBackDown true gives Revive#Back and false gives Revive#Front.
    if (lanim_MU__CtrlChar.absoluteAnimStop) {
      pp_MU.SetKey("Revive#Stop");
    } else {
      if (lanim_MU__CtrlChar.isBackDown()) {
        pp_MU.SetKey("Revive#Back");
      } else {
        pp_MU.SetKey("Revive#Front");
      }
    }

    SelfDestory();
  }


  void SelfDestory() {
    if (UI_Linker != null) { Destroy(UI_Linker.gameObject); }
    Destroy(gameObject);
  }

  // 셀프 생성
  public static NGUI_Revive_Panel Self_Create(GameObject _prefab, PS_SimpleStatus____MoveUnit _ss_MU) {
    GameObject Obj = Instantiate(_prefab);

    NGUI_Revive_Panel nguiScript = Obj.GetComponent<NGUI_Revive_Panel>();
    nguiScript.ss_MU = _ss_MU;
    // UI_Linker 생성, 연결
    GameObject Obj2 = Instantiate(nguiScript.prefab_UI_Linker);
    nguiScript.UI_Linker = Obj2.GetComponent<UI_Linker__NGUI_Revive_Panel>();

    Obj2.transform.parent = UIRoot.list[0].transform;
    Obj2.transform.localScale = new Vector3(1, 1, 1);
    Obj2.name = nguiScript.LocalPanel_Name;

    PS_NGUI_Localization____PartMethod NL_script = (PS_NGUI_Localization____PartMethod)PicnicSystem.My.Loaded_Methods[typeof(PS_NGUI_Localization____PartMethod).Name];
    NL_script.reg_AllLabel_fromTopPanel(Obj2);

    // 버튼 이벤트 연결
    nguiScript.UI_Linker.Button_Return.onClick.Add(new EventDelegate(nguiScript, "OnClick_Return"));
    nguiScript.UI_Linker.Button_Revive.onClick.Add(new EventDelegate(nguiScript, "OnClick_Revive"));

    // These GetComponent calls look only on the unit's own GameObject, so both components must sit
    // there for AdsEnd_Supporter to work.
    nguiScript.lanim_MU__CtrlChar = _ss_MU.GetComponent<PS_LAnim____MoveUnit>();
    nguiScript.pp_MU = _ss_MU.GetComponent<PS_ParallelPlanner____MoveUnit>();

    // 캐릭터 데이터 저장
    PS_InventorySystem____PartMethod IS_script = (PS_InventorySystem____PartMethod)PicnicSystem.My.Loaded_Methods[typeof(PS_InventorySystem____PartMethod).Name];
    IS_script.Save_toFile();
    PS_StatusInitializer____PartMethod SF_script = (PS_StatusInitializer____PartMethod)PicnicSystem.My.Loaded_Methods[typeof(PS_StatusInitializer____PartMethod).Name];
    SF_script.Save_FileLoadedCharacters();

    return nguiScript;
  }
}
