/*
 * Picks an enemy target for a unit and exposes it to the parallel planner. When Targeting is
 * called, the targeter component runs the search of every named set. Each set asks the
 * relationship part-method for enemies, drops units without a status or with HP below 1, and
 * chooses one by its filter. If none is chosen, it falls back to the unit's recent attacker, which
 * the part-method records from damage reports. The condition stores a set that has a target in the
 * planner buffer under its key, and the contact-check action reads it back in Init, so that
 * condition must have succeeded for the key first.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Linq;

using UnityEngine;

public class PS_Targeter____MoveUnit : MonoBehaviour
{
		
		public PS_muRelationship____PartMethod rPM  = null;  //이건 MU의 캐싱이 아니라 PM의 캐싱.
		public PS_muRelationship____MoveUnit rMU  = null;
		public PS_muRelationship____MoveUnit lastAttacker  = null;
		public float lastHitedTime  = 0f;
		
		public PS_Targeter____Set[] Sets = new PS_Targeter____Set[0];
		
		/// <summary>
		/// If the relationship component is missing it returns before looking up rPM, leaving both
		/// null.
		/// </summary>
		void Init ()
		{
				rMU = GetComponent <PS_muRelationship____MoveUnit> ();
				if (rMU == null) {
						return;
				}
				rPM = PicnicSystem.My.Loaded_Methods [typeof(PS_muRelationship____PartMethod).Name] as PS_muRelationship____PartMethod;
		}
		
		
		

		/// <summary>
		/// Retries Init on each call until the component appears; without it nothing is targeted.
		/// </summary>
		public void Targeting ()
		{
				if (rMU == null) {
						Init ();
						if (rMU == null) {
								return;
						}
				}
				
				foreach (PS_Targeter____Set aSet in Sets) {
						aSet.Targeting (this);
				}
		}

		/// <summary>
		/// Clears each set's target but keeps lastAttacker, so the next Targeting can fall back to
		/// it again while its time window lasts.
		/// </summary>
		public void AllClear ()
		{
				foreach (PS_Targeter____Set aSet in Sets) {
						aSet.targetedEnemy = null;
				}
		}
		

		
		
		
		public PS_Targeter____Set get_TargetSet (string _Key)
		{
				foreach (PS_Targeter____Set aSet in Sets) {
						if (aSet.ID == _Key) {
								return aSet;
						}
				}
				return null;
		}
}

			#region Maker

[PS_Maker_of_PartMethod("MoveUnit", null, "", "", false)]
public class PS_Targeter____PartMethod : PS_PartMethod , PS_riSystem____iTouchAfter
{
		
		/// <summary>
		/// The report's region unit records the intruder unit and the current level time; reports
		/// of another type, or units lacking either component, change nothing.
		/// </summary>
		void record_LastAttacker (object _report)
		{
		
				PS_SimpleStatus____CountDamage aData = _report as PS_SimpleStatus____CountDamage;
				if (aData == null) {
						return;
				}
		
		
				PS_Targeter____MoveUnit aTarget = aData.region.ssMU.GetComponent <PS_Targeter____MoveUnit> ();
				if (aTarget == null) {
						return;
				}
		
		
				PS_muRelationship____MoveUnit aAttacker = aData.intruder.ssMU.GetComponent <PS_muRelationship____MoveUnit> ();
				if (aAttacker == null) {
						return;
				}
				
				aTarget.lastAttacker = aAttacker;
				aTarget.lastHitedTime = Time.timeSinceLevelLoad;
		}
		
		public void TouchAfter (System.Object _report)
		{
				record_LastAttacker (_report);
		}
		
		
		public override void AllCreated ()
		{
		}
}



			#endregion

	[System.Serializable]
public class PS_Targeter____Set
{
		public string ID = string.Empty;
		
		public float SearchRadius = 10f;
		public float NearRadius = 0f;
		public enum FilterKind
		{
				None,
				Random,
				Near,
		}
		
		public FilterKind Filter =  FilterKind.None;
		/// <summary>
		/// Seconds a recorded attacker stays usable. Example: hit at 100 with 20 here: at 120 it is
		/// used, at 121 (121 - 20 &gt; 100) it is not.
		/// </summary>
		public float LastAttackerUseTime = 20f;
		
		//도달값//////////////
		
		public PS_muRelationship____MoveUnit targetedEnemy  = null;
		
		/// <summary>
		/// Overwrites targetedEnemy on each call, so a target that leaves the range or dies is
		/// replaced or cleared; the last-attacker fallback runs only when filtering finds nobody.
		/// </summary>
		public void Targeting (PS_Targeter____MoveUnit _myMU)
		{
				
				PS_muRelationship____MoveUnit[] aEnemies = _myMU.rPM.get_AllEnemies (_myMU.rMU, Vector3.zero, NearRadius, SearchRadius, true);
				aEnemies = fiterdeath (aEnemies);
				targetedEnemy = Filtering (aEnemies, _myMU.rMU);
				
				if (targetedEnemy != null) {
						return;
				}
				
				applyLastAttacker (_myMU);
		}
		
		/// <summary>
		/// Keeps, in order, only units with a status component whose PlayData.HP is 1 or more.
		/// </summary>
		PS_muRelationship____MoveUnit[] fiterdeath (PS_muRelationship____MoveUnit[] _enemies)
		{
				List <PS_muRelationship____MoveUnit> aRES = new List<PS_muRelationship____MoveUnit> ();
				foreach (PS_muRelationship____MoveUnit aEnemy in _enemies) {
						PS_SimpleStatus____MoveUnit aEnemy_Status = aEnemy.GetComponent <PS_SimpleStatus____MoveUnit> ();
						if (aEnemy_Status == null) {
								continue;
						}
						if (aEnemy_Status.PlayData.HP < 1) {
								continue;
						}
						aRES.Add (aEnemy);
				}
				return aRES.ToArray ();
		}

		/// <summary>
		/// Only sets a target, never clears one. At level start lastHitedTime is 0, so the time
		/// test passes for the first LastAttackerUseTime seconds, but the null check stops it until
		/// something hits this unit.
		/// </summary>
		public void applyLastAttacker (PS_Targeter____MoveUnit _myMU)
		{
			
				if (Time.timeSinceLevelLoad - LastAttackerUseTime > _myMU.lastHitedTime) {
						return;
				}
				
				if (_myMU.lastAttacker == null || fiterdeath (new PS_muRelationship____MoveUnit[] { _myMU.lastAttacker }).Length == 0) {
						return;
				}
				
				targetedEnemy = _myMU.lastAttacker;
		}


		/// <summary>
		/// None takes the first unit in the order get_AllEnemies returned; Random draws uniformly
		/// because the integer Range excludes its upper bound.
		/// </summary>
		PS_muRelationship____MoveUnit Filtering (PS_muRelationship____MoveUnit[] _Enemies, PS_muRelationship____MoveUnit rMU)
		{
				if (_Enemies == null || _Enemies.Length == 0) {
						return null;
				}
				
				switch (Filter) {
				case FilterKind.None:
						return _Enemies [0];
						
				case FilterKind.Near:
						return Filtering_near (_Enemies, rMU);
						
				case FilterKind.Random:
						return _Enemies [UnityEngine.Random.Range (0, _Enemies.Length)];
				}
				
				return null;
		}
		
		
		/// <summary>
		/// Straight-line distance from this unit; the strict comparison keeps the earlier enemy on
		/// ties. Example: distances 4, 3, 3 pick the second.
		/// </summary>
		PS_muRelationship____MoveUnit Filtering_near (PS_muRelationship____MoveUnit[] _Enemies, PS_muRelationship____MoveUnit rMU)
		{
				Vector3 aPos = rMU.Position;
				
				
				PS_muRelationship____MoveUnit aRES = null;
				float aBestDis = float.MaxValue;
				for (int i = 0; i < _Enemies.Length; i++) {
						PS_muRelationship____MoveUnit aE = _Enemies [i];
						float aNowDis = Vector3.Distance (aPos, aE.Position);
						
						if (aRES == null || aBestDis > aNowDis) {
								aRES = aE;
								aBestDis = aNowDis;
								continue;
						}
				}
				
				return aRES;
		}
		

}



			#region PlanAction

public class PS_Targeter____Action : PS_ParallelPlanner____Action
{
		PS_ParallelPlanner____Plan myPlan = null;
		PS_ParallelPlanner____MoveUnit pMU = null;
		PS_Targeter____MoveUnit targetMU = null;
		
		public override bool canStart (PS_ParallelPlanner____MoveUnit _pMU)
		{
				return true;
		}

		public override void Init (PS_ParallelPlanner____MoveUnit _pMU, PS_ParallelPlanner____Plan _myPlan)
		{
				pMU = _pMU;
				myPlan = _myPlan;
				targetMU = _pMU.GetComponent <PS_Targeter____MoveUnit> ();
		}
		
		public override void Run ()
		{
				targetMU.Targeting ();
		}
}

public class PS_Targeter____ActionAllClear : PS_ParallelPlanner____Action
{
		PS_ParallelPlanner____Plan myPlan = null;
		PS_ParallelPlanner____MoveUnit pMU = null;
		PS_Targeter____MoveUnit targetMU = null;
		
		public override bool canStart (PS_ParallelPlanner____MoveUnit _pMU)
		{
				return true;
		}

		public override void Init (PS_ParallelPlanner____MoveUnit _pMU, PS_ParallelPlanner____Plan _myPlan)
		{
				pMU = _pMU;
				myPlan = _myPlan;
				targetMU = _pMU.GetComponent <PS_Targeter____MoveUnit> ();
		}
		
		public override void Run ()
		{
				targetMU.AllClear ();
		}
}






/// <summary>
/// Init reads the set that PS_Targeter____Condition stored under Key; it is the same object the
/// targeter holds, so later retargeting shows through.
/// </summary>
public class PS_Targeter____ConatactCheckAction : PS_ParallelPlanner____Action
{
		
		public string Key = string.Empty;
		public float ContactedDistance = 2f;
		public bool Contated_removeTarget = true;
		
		
		PS_ParallelPlanner____MoveUnit pMU = null;
		PS_ParallelPlanner____Plan myPlan = null;
		
		PS_Targeter____MoveUnit targetMU = null;
		PS_Targeter____Set SET = null;
		
		
		public override bool canStart (PS_ParallelPlanner____MoveUnit _pMU)
		{
				return true;
		}


		public override void Init (PS_ParallelPlanner____MoveUnit _pMU, PS_ParallelPlanner____Plan _myPlan)
		{
				pMU = _pMU;
				myPlan = _myPlan;
				targetMU = _pMU.GetComponent <PS_Targeter____MoveUnit> ();
				PS_ParallelPlanner____BufferData aBUF = _pMU.get_data (Key);
				SET = (PS_Targeter____Set)aBUF.Data;
		}
		
		/// <summary>
		/// Destroys its own GameObject when the set has no target or the unit comes strictly closer
		/// than ContactedDistance. Example: with 2, a distance of 1.9 ends it and 2.0 does not.
		/// Contated_removeTarget clears every set of the targeter, not just this one.
		/// </summary>
		public override void Run ()
		{
				if (SET.targetedEnemy == null) {
						this.enabled = false;
						GameObject.Destroy (this.gameObject);
						return;
				}
				
				
				float aDis = Vector3.Distance (pMU.Position, SET.targetedEnemy.Position);
				if (aDis < ContactedDistance) {
						
						if (Contated_removeTarget == true) {
								targetMU.AllClear ();
						}
						
						GameObject.Destroy (this.gameObject);
						return;
				}
		}
}


			#endregion


			#region Condition

public class PS_Targeter____Condition : PS_ParallelPlanner____Condition
{
		
		public string Key = string.Empty;
		
		public override bool check_real (PS_ParallelPlanner____MoveUnit _ppMU)
		{
				return checkTargeting (_ppMU);
		}
		
		/// <summary>
		/// On success it also writes the set into the planner buffer under Key, even if Reverse
		/// later inverts the result; on failure the buffer is left unchanged.
		/// </summary>
		bool checkTargeting (PS_ParallelPlanner____MoveUnit _ppMU)
		{
		
				PS_Targeter____MoveUnit aTargeting = _ppMU.GetComponent <PS_Targeter____MoveUnit> ();
				PS_Targeter____Set aSet = aTargeting.get_TargetSet (Key);
				
				
				if (aSet.targetedEnemy == null) {
						return false;
				}
				
				PS_ParallelPlanner____BufferData aData = _ppMU.get_data (Key);
				aData.Data = aSet;
				
				return true;
		}
}

			#endregion
