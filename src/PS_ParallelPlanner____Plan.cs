/*
 * Runs one timed group of actions for a unit. isRun allows a start only when every condition
 * component on the plan object passes and every action can start. Init binds the unit and its clip
 * clock and must come before onceRun. Each call to onceRun starts actions when their time comes,
 * removes them at their end time and runs the live ones. It destroys the plan when a kept
 * condition fails, when a plan-ending action is over, or when nothing is left, and OnDestroy then
 * sets the EndKey keys on the unit.
 */
using UnityEngine;

public class PS_ParallelPlanner____Plan : MonoBehaviour
{
	public int Priority = 0;
	public bool noStartPlan = false;
	public bool NoConsecutivelyAgain = false;
	public string[] PositiveKey = new string[0];
	public string[] NegativeKey = new string[0];
	public string[] EndKey = new string[0];	// set on the unit when the plan ends
	public PS_ParallelPlanner____ActionHolder[] Actions = new PS_ParallelPlanner____ActionHolder[0];

	PS_ParallelPlanner____MoveUnit pMU = null;
	PS_LAnim____MoveUnit lAnim = null;
	float PlanTime = 0f;

	#region Start

	// every condition (components of the plan object) holds and every action can start
	public bool isRun(PS_ParallelPlanner____MoveUnit _ppMU)
	{
		foreach (PS_ParallelPlanner____Condition aCon in GetComponents<PS_ParallelPlanner____Condition>())
		{
			if (aCon.check(_ppMU) == false)
				return false;
		}

		foreach (PS_ParallelPlanner____ActionHolder aHolder in Actions)
		{
			if (aHolder.Action.canStart(_ppMU) == false)
				return false;
		}
		return true;
	}

	public void Init(PS_ParallelPlanner____MoveUnit _ppMU, PS_ParallelPlanner____Plan _origin)
	{
		pMU = _ppMU;
		lAnim = _ppMU.GetComponent<PS_LAnim____MoveUnit>();
		PlanTime = 0f;
	}

	#endregion

	#region Run

	public void onceRun()
	{
		foreach (PS_ParallelPlanner____Condition aCon in GetComponents<PS_ParallelPlanner____Condition>())
		{
			// Only conditions marked KeepCondition are checked again while the plan runs.
			if (aCon.KeepCondition && aCon.check(pMU) == false)
			{
				EndPlan();
				return;
			}
		}

		bool aAllOver = true;

		foreach (PS_ParallelPlanner____ActionHolder aHolder in Actions)
		{
			if (aHolder.Created == false)
			{
				// Created is never cleared here, so a holder whose action is gone is not started
				// again, while a holder still waiting for its start time keeps the plan alive.
				if (get_Time(aHolder) < aHolder.StartTime)
				{
					aAllOver = false;
					continue;
				}
				startAction(aHolder);
			}

			// its end time
			if (aHolder.InstaciatedAction != null && 0f <= aHolder.EndTime && aHolder.EndTime <= get_Time(aHolder))
			{
				Destroy(aHolder.InstaciatedAction.gameObject);
				// Unity applies Destroy only at the end of the frame, so the reference is cleared
				// by hand to let the check below treat the action as over on this same call.
				aHolder.InstaciatedAction = null;
			}

			// over: ended on its time, or destroyed itself
			if (aHolder.InstaciatedAction == null)
			{
				if (aHolder.EndPlan_atAction)
				{
					EndPlan();
					return;
				}
				continue;
			}

			aAllOver = false;
			aHolder.InstaciatedAction.Run();
		}

		if (aAllOver)
		{
			EndPlan();
			return;
		}

		// Time advances after the loop, so the first call sees 0: a GeneralTime action with
		// StartTime 0 starts at once, and one with StartTime 0.5 starts on the first call after
		// the deltas add up to 0.5.
		PlanTime += Time.deltaTime;
	}

	// GeneralTime: the plan's seconds; Lagacy: the time of the clip the unit plays
	float get_Time(PS_ParallelPlanner____ActionHolder _holder)
	{
		if (_holder.TimeType == PS_ParallelPlanner____ActionHolder.TimeTypeKind.Lagacy)
			return lAnim.ClipTime;
		return PlanTime;
	}

	void startAction(PS_ParallelPlanner____ActionHolder _holder)
	{
		GameObject aObj = Instantiate(_holder.Action.gameObject);
		aObj.transform.parent = transform;

		_holder.Created = true;
		_holder.InstaciatedAction = aObj.GetComponent<PS_ParallelPlanner____Action>();

		if (_holder.target_LAnimName != null)
			lAnim.Play(_holder.target_LAnimName);

		_holder.InstaciatedAction.Init(pMU, this);
	}

	#endregion

	#region End

	// the running actions are children: they go with the plan
	void EndPlan()
	{
		Destroy(gameObject);
	}

	void OnDestroy()
	{
		foreach (string aKey in EndKey)
			pMU.SetKey(aKey);
	}

	#endregion
}
