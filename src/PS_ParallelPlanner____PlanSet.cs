/*
 * Component holding an array of planner plans, empty by default.
 */
using UnityEngine;

public class PS_ParallelPlanner____PlanSet : MonoBehaviour
{
	public PS_ParallelPlanner____Plan[] Plans = new PS_ParallelPlanner____Plan[0];
}
