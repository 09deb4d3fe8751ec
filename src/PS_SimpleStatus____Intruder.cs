using UnityEngine;

/// <summary>
/// riSystem에서 intruder를 상속받은 놈 : SS 시스템에 특정된 카캐
/// </summary>
public class PS_SimpleStatus____Intruder : PS_riSystem____Intruder
{
    public PS_SimpleStatus____MoveUnit ssMU;
    public PS_SimpleStatus____MoveUnit.ssMaterial ssMat;
    public PS_muRelationship____MoveUnit rsMU;

    // 특정 대상에게만 반응하도록 하려면 그 대상을 여기에 세팅하면 됨
    public PS_SimpleStatus____MoveUnit onlyTarget;

    /// <summary>
    /// SS 시스템에 특정된 부분만 골라서 세팅하는 기능
    /// </summary>
    public PS_SimpleStatus____EnableSet enableSet = new PS_SimpleStatus____EnableSet();

    /// <summary>
    /// base.UnionStart must run first because it assigns MU, which the GetComponent below needs.
    /// </summary>
    public override void UnionStart()
    {
        base.UnionStart();
        // 이 카캐 객체가 지원하는 ssMU을 대입시키자
        ssMU = MU.GetComponent<PS_SimpleStatus____MoveUnit>();

        // True인 경우에는 ensemble 상황으로서 상위부모에 SSU가 존재
        if (ssMU == null)
        {
            // In an ensemble the stats live on the topmost relationship unit. This assumes MU
            // carries a relationship component.
            PS_muRelationship____MoveUnit myRS = MU.GetComponent<PS_muRelationship____MoveUnit>();
            PS_muRelationship____MoveUnit ensembleRS = myRS.get_TopOS();
            ssMU = ensembleRS.GetComponent<PS_SimpleStatus____MoveUnit>();
        }
    }

    /// <summary>
    /// 접촉 대상이 실제로 유효한지 여부를 확인.
    /// Invalid - Null / Valid - Reference Data
    /// </summary>
    /// <param name="_region"></param>
    /// <returns></returns>
    public override object validContact(PS_riSystem____Region _region)
    {
        // 적용 검증
        PS_SimpleStatus____Region charaRegion = isValid(_region);

        // A null return means the contact is not reported and not counted by the base intruder.
        if (charaRegion == null) return null;

        // damage class 처리 및 reference
        return new PS_SimpleStatus____CountDamage(this, charaRegion);
    }

    /// <summary>
    /// 팩토리에 적용 대상이 유효한지 돌려줌
    /// </summary>
    /// <returns></returns>
    public PS_SimpleStatus____Region isValid(PS_riSystem____Region _region)
    {
        // ssSystem으로 Cast를 숭낙 받았는지 확인
        PS_SimpleStatus____Region charaRegion = _region as PS_SimpleStatus____Region;
        // Regions that are not SimpleStatus regions are never valid targets.
        if (charaRegion == null) return null;

        // 적절한 관계인지 확인
        bool isEnemy = PS_muRelationship____PartMethod.My.checkEnemy(charaRegion.ssMU.rMU, ssMU.rMU);
        // Non-enemies are rejected before onlyTarget is checked, so onlyTarget cannot allow an
        // ally.
        if (!isEnemy) return null;

        // 특정타겟을 기준으로 하는 놈에서 다른 놈이 들어온 경우
        if (onlyTarget != null && charaRegion.ssMU != onlyTarget) return null;

        return charaRegion;
    }
}
