/*
 * Runs a character's parallel planner. Awake gathers tagged marker objects and flattens the plan
 * sets into AllPlans. Each LateUpdate then promotes posted keys, picks a plan and runs the current
 * one. A chosen plan acts as a template: its GameObject is copied under this unit, the old running
 * copy is destroyed, and the copy receives Init with the template. get_data is a keyed buffer
 * through which conditions and actions share values.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Linq;

using UnityEngine;

public class PS_ParallelPlanner____MoveUnit : MoveUnit
{
		public const string Maker = "Anim__Origin";

		/// <summary>
		/// Matches by name against the tagged list first, then against flexible makers whose object
		/// still exists; returns an empty array when nothing matches.
		/// </summary>
		public GameObject[] get_MakerObjs (string _ObjName)
		{
				List <GameObject> aRes = new List<GameObject> ();
				
				foreach (GameObject aObj in MakerObjList) {
						if (_ObjName == aObj.name) {
								aRes.Add (aObj);
						}
				}
		
				foreach (PS_ParallelPlanner____FlexibleMaker aFMaker in fMakers) {
						if (aFMaker.makerObj == null) {
								continue;
						}
			
						if (_ObjName == aFMaker.makerName) {
								aRes.Add (aFMaker.makerObj);
						}
				}
		
				return aRes.ToArray ();
		}


		void research_Maker ()
		{
				// Passing true includes inactive children, and the result also holds this object's
				// own transform, so the root is kept when its tag is listed.
				Transform[] aAllObj = GetComponentsInChildren <Transform> (true);
				List <GameObject> aRes = new List<GameObject> ();
		
				foreach (Transform aObj in aAllObj) {
						if (isMakerTag (aObj.tag) == false) {
								continue;
						}
						aRes.Add (aObj.gameObject);
				}
		
				MakerObjList = aRes;
		}


		bool isMakerTag (string _tag)
		{
				foreach (string aMakerTag in Makers) {
						if (_tag != aMakerTag) {
								continue;
						}
			
								return true;
				}
				return false;
		}
		
		[SerializeField]
		private List <GameObject> MakerObjList = new List<GameObject> ();



		

		void Awake ()
		{
				research_Maker ();
				setAllPlan ();
		}
		
		private List <string> _setKeyList = new List<string> ();
		private List <string> _curKeyList = new List<string> ();
		
		public PS_ParallelPlanner____Plan RunningPlan = null;
		public PS_ParallelPlanner____Plan LatelyPlan = null;
		
		/// <summary>
		/// The swap must come before SetPlan so selection sees the keys posted since the last
		/// LateUpdate; keys posted while the plan runs go into the fresh list and count next frame.
		/// </summary>
		void LateUpdate ()
		{
				_curKeyList = _setKeyList;
				_setKeyList = new List<string> ();
				SetPlan ();
				PlanRunEntry ();
		}
		
		/// <summary>
		/// Drops entries whose object has been destroyed before appending the new one, so stale
		/// makers do not pile up.
		/// </summary>
		public void Add_FlexibleMaker (PS_ParallelPlanner____FlexibleMaker _fMaker)
		{
				List <PS_ParallelPlanner____FlexibleMaker> aRES = new List<PS_ParallelPlanner____FlexibleMaker> ();
				foreach (PS_ParallelPlanner____FlexibleMaker aFMaker in fMakers) {
						if (aFMaker.makerObj == null) {
								continue;
						}
						
						aRES.Add (aFMaker);
				}
		
				aRES.Add (_fMaker);
				fMakers = aRES;
		}
		
		void PlanRunEntry ()
		{
				if (RunningPlan == null) {
						return;
				}
				RunningPlan.onceRun ();
		}
		
		/// <summary>
		/// A candidate must outrank both the running plan and the best candidate so far, so ties
		/// keep the earlier plan in AllPlans. Example: running priority 2 and eligible plans A(3),
		/// B(5), C(5) in that order select A, then B; C is skipped and B starts.
		/// </summary>
		void SetPlan ()
		{
				PS_ParallelPlanner____Plan aSetted = null;
				
				#region Setting
				
				foreach (PS_ParallelPlanner____Plan aPlan in AllPlans) {
			
						if (aPlan.noStartPlan == true) {
								continue;
						}
			
						if (RunningPlan != null) {
								if (RunningPlan.Priority >= aPlan.Priority) {
										continue;
								}
						}
			
						if (aSetted != null) {
								if (aSetted.Priority >= aPlan.Priority) {
										continue;
								}
						}
			
						if (RunningPlan != null) {
								if (RunningPlan.NoConsecutivelyAgain) {
										if (aPlan == LatelyPlan) {
												continue;
										}
								}
						}
			
			
						if (checkPositiveKey (aPlan.PositiveKey) == false) {
								continue;
						}
			
						if (checkNegativeKey (aPlan.NegativeKey) == false) {
								continue;
						}
			
						if (aPlan.isRun (this) == false) {
								continue;
						}
						
						aSetted = aPlan;
				}
		
		
				#endregion
		
		
				if (aSetted != null) {
						if (RunningPlan != null) {
								// Disabling stops the old copy's callbacks at once, since Destroy
								// only takes effect at the end of the frame.
								RunningPlan.EndKey = new string[0];
								RunningPlan.enabled = false;
								Destroy (RunningPlan.gameObject);
						}
			
						LatelyPlan = aSetted;
                
						GameObject aPlanObj = Instantiate (aSetted.gameObject);
						aPlanObj.transform.parent = this.transform;
			
						RunningPlan = aPlanObj.GetComponent <PS_ParallelPlanner____Plan> ();
						RunningPlan.Init (this, aSetted);
				}
		}


		#region m.PlanSet

		public string[] Makers = new string[] {
				Maker
				, "PlanMaker"
				, "MoveUnit__Character"
				, "MoveUnit__Effect"
				, "MoveUnit__Missle",
		};
		
		public PS_ParallelPlanner____PlanSet[] PlanSets = new PS_ParallelPlanner____PlanSet[0];
		public PS_ParallelPlanner____Plan[] AllPlans = new PS_ParallelPlanner____Plan[0];
		
		/// <summary>
		/// Null sets and null plans are skipped; the order kept here decides ties in SetPlan.
		/// </summary>
		void setAllPlan ()
		{
				List <PS_ParallelPlanner____Plan> aRes = new List<PS_ParallelPlanner____Plan> ();
		
				foreach (PS_ParallelPlanner____PlanSet aSet in PlanSets) {
			
						if (aSet == null) {
								continue;
						}
			
						foreach (PS_ParallelPlanner____Plan aP in aSet.Plans) {

								if (aP == null) {
										continue;
								}
				
								aRes.Add (aP);
						}
				}
		
				AllPlans = aRes.ToArray ();
		}



		#endregion




		public void SetKey (string _key)
		{
				_setKeyList.Add (_key);
		}
		
		bool checkKey (string _key)
		{
				foreach (string aStr in _curKeyList) {
						if (aStr == _key) {
								return true;
						}
				}
				return false;
		}
		
		/// <summary>
		/// Every listed key must be present; an empty array passes.
		/// </summary>
		public bool checkPositiveKey (string[] _positiveKey)
		{
				foreach (string aPKey in _positiveKey) {
						if (checkKey (aPKey) == false) {
								return false;
						}
				}
				return true;
		}
		
		/// <summary>
		/// Fails if any listed key is present; an empty array passes.
		/// </summary>
		public bool checkNegativeKey (string[] _nagativeKey)
		{
				foreach (string aNKey in _nagativeKey) {
						if (checkKey (aNKey) == true) {
								return false;
						}
				}
				return true;
		}
		
		#region Buffer

		[SerializeField]
		private List <PS_ParallelPlanner____FlexibleMaker> fMakers = new List<PS_ParallelPlanner____FlexibleMaker> ();
		
		[SerializeField]
		private List <PS_ParallelPlanner____BufferData> BufferList = new List<PS_ParallelPlanner____BufferData> ();
		
		/// <summary>
		/// Returns the first entry with the key or adds a new one, so it never returns null and
		/// later calls with that key get the same object.
		/// </summary>
		public PS_ParallelPlanner____BufferData get_data (string _key)
		{
				foreach (PS_ParallelPlanner____BufferData aData in BufferList) {
						if (aData.Key == _key) {
								return aData;
						}
				}
		
				PS_ParallelPlanner____BufferData aRes = new PS_ParallelPlanner____BufferData (_key);
				BufferList.Add (aRes);
				return aRes;
		}

		#endregion
}
