using UnityEngine;

/// <summary>
/// 타격 영역에 넣는 놈들의 클레스
/// </summary>
public class PS_riSystem____Region : MonoBehaviour
{
    /// <summary> 해당 객체가 부모에서 참조하는 MoveUnit을 저장 </summary>
    public PS_riSystem____MoveUnit MU;

    public void Start()
    {
        // 이 카캐 객체가 지원하는 MoveUnit을 대입시키자
        GameObject findTarget = transform.root.gameObject;
        if (findTarget == null) findTarget = this.gameObject;
        PS_riSystem____MoveUnit[] MUs = findTarget.GetComponentsInChildren<PS_riSystem____MoveUnit>(true);
        // A MoveUnit must exist under the root, or indexing the empty array throws.
        MU = MUs[0];
    }

    /// <summary>
    /// Region객체의 설정을 자동해주는 메서드
    /// </summary>
    public void AutoSet()
    {
        gameObject.layer = LayerMask.NameToLayer(PS_riSystem____MoveUnit.ri_Layer);
        gameObject.tag = PS_riSystem____MoveUnit.ri_RegionTag;
        Collider cor = GetComponent<Collider>();
        // The collider is made a trigger so intruders receive OnTriggerEnter.
        if (cor != null) cor.isTrigger = true;
    }
}
