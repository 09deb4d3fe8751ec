using UnityEngine;

/// <summary>
/// Plan 액션 정보
/// </summary>
public class PS_SpiritAbsorb_AfterDamage____Action : PS_ParallelPlanner____Action
{
    // 초기 정보 파악용
    PS_ParallelPlanner____MoveUnit pMU = null;
    PS_ParallelPlanner____Plan myPlan = null;
    PS_SimpleStatus____MoveUnit ssMoveUnit = null;

    public override bool canStart(PS_ParallelPlanner____MoveUnit _pMU)
    {
        // This action may always start. Its work happens in a single Run.
        return true;
    }

    /// <summary> 초기화 작업 </summary>
    public override void Init(PS_ParallelPlanner____MoveUnit _pMU, PS_ParallelPlanner____Plan _myPlan)
    {
        pMU = _pMU;
        myPlan = _myPlan;
        // ssMoveUnit is null if the planner unit has no SimpleStatus component, and that null is
        // passed to absorb.
        ssMoveUnit = _pMU.GetComponent<PS_SimpleStatus____MoveUnit>();
    }

    /// <summary> Plan 전용 액션 실행 메서드 </summary>
    public override void Run()
    {
        // 여기는 평소에는 비활성화 되어 있는 부분을 활성화 시키는 구조
        PS_SpiritAbsorb_AfterDamage____PartMethod.My.absorb(ssMoveUnit);

        // 이 액션은 Plan으로 등록이 되어 실행되는 부분으로서는 여기가 끝.
        // Plan Maker 돌아가는 구조상 while(true)문에 이 부분이 있다고 생각하면 됨
        // 사용이 끝났다는 표시를 하도록 하자
        enabled = false;
        // Destroy takes effect at the end of the frame, so disabling first stops any further calls
        // this frame.
        Destroy(gameObject);
    }
}
