/*
 * Offers a new character in exchange for watching a rewarded video. Together starts Unity Ads; if
 * no ad is ready, it opens the check-net panel and keeps this panel open. Otherwise it shows the
 * video, and AdsEnd_Supporter, called with the result, creates a character of the supporter
 * loader's begin type and closes the panel. No simply closes the panel.
 */
using UnityEngine;

public class NGUI_NewCharacter_Panel : MonoBehaviour {
  public GameObject prefab_UI_Linker;
  public GameObject prefab_CheckNet;
  UI_Linker__NGUI_NewCharacter_Panel UI_Linker;
  public string LocalPanel_Name = "NGUI_NewCharacter_Panel";

  void Start() {
  }

  void OnClick_No() {
    SelfDestory();
  }

  void OnClick_Together() {
    PS_UnityAds____PartMethod.My.Init_UnityAds();

    // 광고 연결이 실패할 때,
    if (!UnityEngine.Advertisements.Advertisement.isReady()) {
      NGUI_CheckNet_Panel.Self_Create(prefab_CheckNet);
      return;
    }

    UnityEngine.Advertisements.ShowOptions options = new UnityEngine.Advertisements.ShowOptions();
    options.resultCallback = AdsEnd_Supporter;
    // The ad is shown from the rewardedVideoZone placement with pause set. Its outcome arrives
    // later in AdsEnd_Supporter, not when Show returns.
    options.pause = true;
    UnityEngine.Advertisements.Advertisement.Show("rewardedVideoZone", options);
  }

  void AdsEnd_Supporter(UnityEngine.Advertisements.ShowResult _result) {
    // Only a Finished result grants the character. Skipped or failed views return here and leave
    // the panel open, with both buttons still working.
    if (_result != UnityEngine.Advertisements.ShowResult.Finished) { return; }
    PS_SupporterLoader____PartMethod SL_script = (PS_SupporterLoader____PartMethod)PicnicSystem.My.Loaded_Methods[typeof(PS_SupporterLoader____PartMethod).Name];
    PS_CharacterFileData____Data.CharacterTypeKind supporterType = SL_script.get_BeginType();
    PS_CharacterFileData____PartMethod CFD_script = (PS_CharacterFileData____PartMethod)PicnicSystem.My.Loaded_Methods[typeof(PS_CharacterFileData____PartMethod).Name];
    CFD_script.createCharacter(supporterType);

    SelfDestory();
  }
  
  void SelfDestory() {
    if (UI_Linker != null) { Destroy(UI_Linker.gameObject); }
    Destroy(gameObject);
  }

  // 셀프 생성
  public static NGUI_NewCharacter_Panel Self_Create(GameObject _prefab) {
    GameObject Obj = Instantiate(_prefab);
    NGUI_NewCharacter_Panel nguiScript = Obj.GetComponent<NGUI_NewCharacter_Panel>();

    // UI_Linker 생성, 연결
    GameObject Obj2 = Instantiate(nguiScript.prefab_UI_Linker);
    nguiScript.UI_Linker = Obj2.GetComponent<UI_Linker__NGUI_NewCharacter_Panel>();

    Obj2.transform.parent = UIRoot.list[0].transform;
    Obj2.transform.localScale = new Vector3(1, 1, 1);
    Obj2.name = nguiScript.LocalPanel_Name;

    PS_NGUI_Localization____PartMethod NL_script = (PS_NGUI_Localization____PartMethod)PicnicSystem.My.Loaded_Methods[typeof(PS_NGUI_Localization____PartMethod).Name];
    NL_script.reg_AllLabel_fromTopPanel(Obj2);

    // 버튼 이벤트 연결
    nguiScript.UI_Linker.Button_NO.onClick.Add(new EventDelegate(nguiScript, "OnClick_No"));
    nguiScript.UI_Linker.Button_Together.onClick.Add(new EventDelegate(nguiScript, "OnClick_Together"));

    return nguiScript;
  }
}
