using UnityEngine;

/// <summary>
/// The intruder and region tags hold the same string.
/// </summary>
public class PS_riSystem____MoveUnit : MonoBehaviour
{
    /// <summary> 충돌범위 검색용 레이어 이름 </summary>
    public const string ri_Layer = "RI";
    /// <summary> 이 놈이 충돌범위 오브젝트에만 반응하도록 할 때에 사용하는 태그 </summary>
    public const string ri_InruderTag = "PlanMaker";
    /// <summary> 충돌범위 오브젝트를 판별할 때에 사용하는 태그 </summary>
    public const string ri_RegionTag = "PlanMaker";

    public enum BodyPartKind
    { Head, Body, Leg, Foot };
}
