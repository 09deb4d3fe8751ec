/*
 * Action that on its first Run collects every status hit region under the move unit and
 * deactivates them all, so none of them can be hit. Destroying the action reactivates the regions
 * that still exist.
 */
using UnityEngine;

public class PS_SimplesStatus____Action_IgnoreAttack : PS_ParallelPlanner____Action
{
    PS_ParallelPlanner____MoveUnit pMU;
    PS_ParallelPlanner____Plan myPlan;
    PS_SimpleStatus____Region[] regions = new PS_SimpleStatus____Region[0];

    public override bool canStart(PS_ParallelPlanner____MoveUnit _pMU)
    {
        return true;
    }

    public override void Init(PS_ParallelPlanner____MoveUnit _pMU, PS_ParallelPlanner____Plan _myPlan)
    {
        pMU = _pMU;
        myPlan = _myPlan;
    }

    public override void Run()
    {
        // 캐릭터의 모든 Region 을 찾는다.
        if (regions == null || regions.Length == 0)
        {
            // Inactive children are included, so the array stays stable for OnDestroy. If no
            // regions exist, the array stays empty and the search repeats on every Run.
            regions = pMU.GetComponentsInChildren<PS_SimpleStatus____Region>(true);

            // 그 전부에게 무적관련 꺼버리는거 실행시키기.
            foreach (PS_SimpleStatus____Region region in regions)
            {
                region.gameObject.SetActive(false);
            }
        }
    }

    void OnDestroy()
    {
        foreach (PS_SimpleStatus____Region region in regions)
        {
            if (region == null) continue;
            region.gameObject.SetActive(true);
        }
    }
}
