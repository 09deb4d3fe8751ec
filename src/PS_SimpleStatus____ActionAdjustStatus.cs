/*
 * Planner action that applies its configured sets to the unit's play data once, at Init, and does
 * nothing on Run. Each set picks a target, of which only the groggy accumulator exists. It either
 * overwrites that target or adds to it. Sets are applied in array order, so a later Absolute set
 * replaces whatever earlier sets produced.
 */
using UnityEngine;

public class PS_SimpleStatus____ActionAdjustStatus : PS_ParallelPlanner____Action
{
    public OneSet[] Sets = new OneSet[0];

    [System.Serializable]
    public class OneSet
    {
        public enum ApplyTypeKind
        {
            Absolute,
            Add
        }
        public enum ApplyTargetKind
        {
            AttrubuteGroggy,
        }

        public ApplyTypeKind ApplyType;
        public ApplyTargetKind ApplyTarget;     
        public int Value;
    }

    public override bool canStart(PS_ParallelPlanner____MoveUnit _pMU)
    {
        return true;
    }

    public override void Init(PS_ParallelPlanner____MoveUnit _pMU, PS_ParallelPlanner____Plan _myPlan)
    {
        // The unit must carry a PS_SimpleStatus____MoveUnit; otherwise ss_MU is null and reading
        // PlayData throws.
        PS_SimpleStatus____MoveUnit ss_MU = _pMU.GetComponent<PS_SimpleStatus____MoveUnit>();
        PS_SimpleStatus____PlayData pdata = ss_MU.PlayData;
        foreach (OneSet Set in Sets)
        {
            ApplyOnce(pdata, Set);
        }
    }

    public override void Run()
    {
    }

    /// <summary>
    /// Example: Absolute with Value 30 sets Accrue_Gr to 30, then Add with Value -10 lowers it to
    /// 20. A target value with no case falls to default and changes nothing.
    /// </summary>
    void ApplyOnce(PS_SimpleStatus____PlayData _pdata, OneSet _Set)
    {
        switch (_Set.ApplyTarget)
        {
            case OneSet.ApplyTargetKind.AttrubuteGroggy:
                {
                    if (_Set.ApplyType == OneSet.ApplyTypeKind.Absolute)
                        _pdata.Accrue_Gr = _Set.Value;
                    if (_Set.ApplyType == OneSet.ApplyTypeKind.Add)
                        _pdata.Accrue_Gr += _Set.Value;
                }
                break;
            default:
                return;
        }
    }

}
