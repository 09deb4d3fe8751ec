using System;
using UnityEngine;

[PS_Maker_of_PartMethod("SimpleFight", new string[] { "PS_ExcelDatas____PartMethod" },
    "PS_sf_Hit____Data_PartMethod____E", "Refresh", false)]
public class PS_sf_Hit____Data_PartMethod : PS_PartMethod, PS_muLifeManager____Interface
{
    PS_ExcelDatas____PartMethod eDataPM;

    /// <summary> 공격 순서 관련 </summary>
    public PS_sf_Hit____Data[] Orders = new PS_sf_Hit____Data[0];

    public PS_sf_Hit____Data_PartMethod() : base() { }

    /// <summary>
    /// 모든 팩토리 생성요소 생성이 끝난 후 반응하는 이벤트
    /// </summary>
    public override void AllCreated()
    {
        // 엑셀 데이터 부품을 참조
        eDataPM = (PS_ExcelDatas____PartMethod)pSystem.Loaded_Methods[typeof(PS_ExcelDatas____PartMethod).Name];
    }

    /// <summary>
    /// 생성한 뒤에
    /// DPM에 이 MU가 저장될 수 있게 한다.
    /// </summary>
    /// <param name="_request"></param>
    public void afterCreate(PSMU_LifeManager__RegRequest _request)
    {
        // Runs for each created object. The returned component is not kept here.
        PS_sf_Hit____Data_MoveUnit.SelfCreate(_request.createdObj, this);
    }
}

/// <summary>
/// Serializable so Unity can store Orders entries edited in the inspector. New entries start from
/// these initializers.
/// </summary>
[Serializable]
public class PS_sf_Hit____Data
{
    /// <summary> 이 놈만의 고유의 Key </summary>
    public string ActionName = string.Empty;

    /// <summary> 적용시킬 오브젝트 이름 </summary>
    public string GameObjName = string.Empty;

    /// <summary> 반동의 강도 : 밀리는 거리에 곱해주는 계수값 </summary>
    public float reActoinStrength = 1;

    /// <summary> Hit 사운드 </summary>
    public AudioClip Sound;
    /// <summary> 피타격 사운드의 볼륨크기 </summary>
    public float SoundVolume;
    /// <summary> 사운드 수명 </summary>
    public float SoundLifeTime = 10;

    /// <summary> 타격 시 나오는  Effect </summary>
    public GameObject Effect;
    /// <summary> 타격 이펙트의 회전정도 </summary>
    public Vector3 EffectEular = Vector3.zero;
    /// <summary> 이펙트 수명 </summary>
    public float EffectLifeTime = 10;

    public SwingDirectionKind SwingDirection;
    public SwingTypeKind SwingType;
    public float BackMove;
    public float RightMove;
    public float MoveTime;

    public float DamageRate = 1;
}
