/*
 * Abstract action holding a target name and an object array; canStart always returns true.
 */
using UnityEngine;

public abstract class PS_ParallelPlanner____ActionEnable : PS_ParallelPlanner____Action
{
	public string targetObject = string.Empty;
	protected GameObject[] targetObjs = new GameObject[0];

	public override bool canStart(PS_ParallelPlanner____MoveUnit _pMU)
	{
		return true;
	}
}
