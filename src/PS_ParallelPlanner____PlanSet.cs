using UnityEngine;

// A group of plans a unit can choose from (PS_ParallelPlanner____MoveUnit.PlanSets).
public class PS_ParallelPlanner____PlanSet : MonoBehaviour
{
	public PS_ParallelPlanner____Plan[] Plans = new PS_ParallelPlanner____Plan[0];
}
