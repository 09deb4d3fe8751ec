/*
 * Declares the serialized settings for one action slot and the abstract MonoBehaviour base for
 * planner actions. The actions shown here set their fields in Init and use them in Run, so Init
 * must come before Run.
 */
using System;
using System.Xml.Serialization;

using UnityEngine;

[System.Serializable]
public class PS_ParallelPlanner____ActionHolder
{
		
		[HideInInspector]
		public PS_ParallelPlanner____Action InstaciatedAction = null;
		
		public enum StatusKind
		{
				Wait, Running, End
		}

		public enum TimeTypeKind
		{
				GeneralTime, Lagacy
		}
		public PS_ParallelPlanner____Action Action = null;
		public TimeTypeKind TimeType = TimeTypeKind.GeneralTime;
		public int Priority = 0;
		public bool EndPlan_atAction = false;
		public float StartTime = 0f;
		public float EndTime = -1f;
		public AnimationClip target_LAnimName = null;
		
		[HideInInspector]
		public bool Created = false;
}
public abstract class PS_ParallelPlanner____Action : MonoBehaviour
{
		public abstract bool canStart (PS_ParallelPlanner____MoveUnit _pMU);
		public abstract void Init (PS_ParallelPlanner____MoveUnit _pMU, PS_ParallelPlanner____Plan _myPlan);
		public abstract void Run ();
}
