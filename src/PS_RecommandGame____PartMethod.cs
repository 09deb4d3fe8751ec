using System;
using System.Collections;
using UnityEngine;

[PS_Maker_of_PartMethod("PublisherEvent", null, "", "", false)]
public class PS_RecommandGame____PartMethod : PS_PartMethod
{
    /// <summary> 게임 추천을 위해 참조하는 GameInfo 열람 주소 </summary>
    public const string ConnectAddr = "http://recommend.example/RecommandGame/RecommandGame.php";

    /// <summary> 게임 추천 기능 호출 permit 유지 상태(한 번씩만 나와야 하므로 시간을 체크함) </summary>
    public const string key_Recommand = "PS_RecommandGame____PartMethod";
    /// <summary> 게임 추천 페널 모형 </summary>
    public GameObject prefab_RecommandPanel;
    /// <summary> 게임 추천 완료 시전 대신 보여줄 페널 모형 </summary>
    public GameObject prefab_CompleteRecommandPanel;

    /// <summary> 연결 모드 </summary>
    public ConnectModeKind ConnectMode = ConnectModeKind.Simple;
    /// <summary> 연결된 게임이 접근할 씬 </summary>
    public string targetScene = string.Empty;

    [SerializeField]
    string Result = string.Empty;

    public PS_BaseInformation____PartMethod baseInfor_PM;
    WWW connectWWW = null;

    /// <summary> 추천 뿌려주는 곳으로 가자 </summary>
    public void Go_Page()
    {
        // Result is filled only by a successful ConnectServer, so this does nothing before the
        // recommendation has arrived.
        if (string.IsNullOrEmpty(Result)) return;

        // 팝업 없애고
        NGUI_CompleteRecommand_Panel.SelfCreate(prefab_CompleteRecommandPanel);

        // 가자
        Application.OpenURL(Result);

        // 현재시간을 PlayerPref에 영원히 기록
        PlayerPrefs.SetString(key_Recommand, DateTime.Now.Ticks.ToString());
        // Only this method writes the timestamp. Until the user opens the page, every AllCreated
        // in targetScene asks the server again.
        PlayerPrefs.Save();
    }

    public void get_recommandedGame()
    {
        // A non-null connectWWW means a request is already in flight, so no second one is started.
        if (connectWWW != null) return;
        // The coroutine is started by its name as a string, so renaming ConnectServer breaks this
        // call without a compile error.
        StartCoroutine("ConnectServer");
    }

    /// <summary>
    /// 서버 연결 후 추천 게임 주소를 얻어 추천 페널을 띄움
    /// </summary>
    /// <returns></returns>
    IEnumerator ConnectServer()
    {
        // 폼 구성
        WWWForm wwwF = new WWWForm();
        // baseInfor_PM is assigned in AllCreated, so this coroutine must not run before that.
        wwwF.AddField("Platform", baseInfor_PM.platform.ToString());
        wwwF.AddField("GameName", baseInfor_PM.GameName);
        wwwF.AddField("Mode", ConnectMode.ToString());

        // 서버에 Connect
        connectWWW = new WWW(ConnectAddr, wwwF);

        // 도착할 때까지 대기
        yield return connectWWW;

        // connectWWW is cleared before the error check, so a failed request still allows a later
        // retry.
        WWW resultWWW = connectWWW;
        connectWWW = null;

        // 연결 실패 시 처리
        if (!string.IsNullOrEmpty(resultWWW.error)) yield break;

        // 결과 System 업데이트
        Result = resultWWW.text;

        // 연결 성공 시 다음 처리
        if (string.IsNullOrEmpty(Result)) yield break;

        NGUI_Recommand_Panel.SelfCreate(prefab_RecommandPanel);
    }

    /// <summary>
    /// Returns true only in targetScene and only once a full day has passed since the stored tick
    /// count.
    /// </summary>
    private bool Able_Recommand()
    {
        // targetScene에 도달하지 않으면 PASS
        if (Application.loadedLevelName != targetScene) return false;

        // 설정된 값이 없다면 0으로 설정(처음으로 확인하는 놈인 것)
        if (!PlayerPrefs.HasKey(key_Recommand))
        {
            // Storing tick 0 (DateTime.MinValue) makes the first check always pass.
            PlayerPrefs.SetString(key_Recommand, 0.ToString());
            PlayerPrefs.Save();
        }

        // 게임 추천 PlayerPrefs는 기록된 값을 포함
        long preValue = long.Parse(PlayerPrefs.GetString(key_Recommand));
        // long.Parse throws if the stored string is not a number.
        DateTime preTime = new DateTime(preValue);

        // 얼마 정도 지나야 우선하는지 기록된 lag 만큼 Add하여 체크타임 설정
        DateTime checkTime = preTime.AddDays(1);

        // 지금 시간에서 checkTime이 우선함에 대한 판단 결과를 반환
        DateTime nowTime = DateTime.Now;
        if (nowTime < checkTime) return false;

        return true;
    }

    /// <summary>
    /// 모든 팩토리 생성요소 생성이 끝난 후 반응하는 이벤트 : 해당 이벤트를 구현하려면 고유 이름을 입력해두도록 하자
    /// </summary>
    public override void AllCreated()
    {
        // This lookup by type name throws if the base information part is not loaded.
        baseInfor_PM = (PS_BaseInformation____PartMethod)PicnicSystem.My.Loaded_Methods[typeof(PS_BaseInformation____PartMethod).Name];

        if (Able_Recommand()) get_recommandedGame();
    }

    /// <summary>
    /// Simple is 1 and WorkFlow is 2, but the form sends the enum name, not the number.
    /// </summary>
    public enum ConnectModeKind { Simple = 1, WorkFlow };
}
