/*
 * One-shot action that on its first Run restores a fraction of the unit's maximum HP and then
 * destroys its own GameObject.
 */
using UnityEngine;
using XML;

public class PS_SimplesStatus____Action_Heal : PS_ParallelPlanner____Action
{
    PS_ParallelPlanner____MoveUnit pMU;
    PS_ParallelPlanner____Plan myPlan;

    PS_SimpleStatus____MoveUnit ss_MU;

    /// <summary>
    /// Fraction of maxHP added per use, truncated to int. Example: maxHP 200 gains 6 HP, and any
    /// maxHP of 32 or less gains 0.
    /// </summary>
    public float rate = 0.031f;

    public override bool canStart(PS_ParallelPlanner____MoveUnit _pMU)
    {
        return true;
    }

    public override void Init(PS_ParallelPlanner____MoveUnit _pMU, PS_ParallelPlanner____Plan _myPlan)
    {
        pMU = _pMU;
        myPlan = _myPlan;

        ss_MU = _pMU.GetComponent<PS_SimpleStatus____MoveUnit>();
    }

    public override void Run()
    {
        // 회복한다.
        ss_MU.PlayData.rateFillHP(rate);

        // 간단하다 이걸로 끝이다.
        Destroy(gameObject);
    }
}
