/*
 * Spawns characters at scene-configured positions and removes range-limited ones when the
 * controlled character is far away. On Start the part-method builds one load record per position
 * from each cluster whose LoadTarget_SceneDI contains the declared scene ID. Each late update it
 * finds the controlled character among the life manager's objects and destroys distant spawns. For
 * each empty slot it then waits reCreateDelay seconds before queuing a creation request with the
 * life manager. The planner action and condition measure distance to that same character through
 * the static My, which AllCreated sets.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Linq;

using UnityEngine;

public class PS_cLoader_fSS____CharacterSetter : MonoBehaviour
{
		
}

/// <summary>
/// Marks the controlled character; rMU stays null until Start runs, or if the object has no
/// relationship component.
/// </summary>
public class PS_cLoader_fSS____CtrlCharacter : MoveUnit
{
		public PS_muRelationship____MoveUnit rMU  = null;
		
		void Start ()
		{
				rMU = GetComponent <PS_muRelationship____MoveUnit> ();
		}
}



[System.Serializable]
public class PS_cLoader_fSS____PositionData
{
		public bool ApplyCreateRange  = false;
		public float reCreateDelay  = 2f;
		
		

		//아래는 허락값//

		public List <string> PrefabTags  = new List<string> ();
		public List <string> PrefabNames  = new List<string> ();
		public List <Vector3> PrefabScales  = new List<Vector3> ();
		public string PlayerName  = string.Empty;
		public Vector3 LoadPosition  = Vector3.zero;
		public Vector3 LoadEuler  = Vector3.zero;
		public string[] Properties = new string[0];
		public string[] AddComp = new string[0];
		
		/// <summary>
		/// Tag, name and scale of each prefab go into three lists at the same index, which
		/// createCharacter reads together.
		/// </summary>
		public PS_cLoader_fSS____PositionData (
			Vector3 _LoadPosition, Vector3 _LoadEuler, float _reCreateDelay, GameObject[] _UseAblePrefab, string _PlayerName
			, bool _ApplyCreateRange
			 , string[] _Properties, string[] _AddComp
		)
		{
				LoadPosition = _LoadPosition;
				LoadEuler = _LoadEuler;
				reCreateDelay = _reCreateDelay;
				ApplyCreateRange = _ApplyCreateRange;
		
				foreach (GameObject aPrefab in _UseAblePrefab) {
						PrefabTags.Add (aPrefab.tag);
						PrefabNames.Add (aPrefab.name);
						PrefabScales.Add (aPrefab.transform.localScale);
				}
		
				PlayerName = _PlayerName;
				Properties = _Properties;
				AddComp = _AddComp;
		}
}

[System.Serializable]
public class PS_cLoader_fSS____LoadInfor
{
		public PS_cLoader_fSS____PositionData pData = null;
		/// <summary>
		/// Negative means the recreate timer has not started; the initial 0 lets the first spawn
		/// happen on the first eligible frame without waiting.
		/// </summary>
		public float NextCreateTime = 0f;
		public PSMU_LifeManager__RegRequest createRequest  = null;
		
		public PS_cLoader_fSS____LoadInfor (PS_cLoader_fSS____PositionData _pd)
		{
				pData = _pd;
		}
}

#region Maker

[System.Serializable]
public class PS_cLoader_fSS____pdCluster
{
		public string CollectTargetSceneName = string.Empty;
		public string[] LoadTarget_SceneDI = new string[0];
		public PS_cLoader_fSS____PositionData[] Datas = new PS_cLoader_fSS____PositionData[0];
}



[PS_Maker_of_PartMethod("MoveUnit", new string[]{"PS_ExcelDatas____PartMethod"}, "PS_cLoader_fSS____PartMethod____E", "Refresh", false )]
public class PS_cLoader_fSS____PartMethod : PS_PartMethod_Run , PS_muLifeManager____Interface
{
		private PS_muLifeManager____PartMethod lifeManager  = null;
		
		public PS_cLoader_fSS____LoadInfor[] LoadInfors = null;
		
		public float EnemyCreate_Range  = 20f;
		public float EnemyDelete_Range = 21f;
		
		public PS_cLoader_fSS____pdCluster[] Positions = new PS_cLoader_fSS____pdCluster[0];
		
		// A cluster adds its positions once even if the scene ID is listed twice, because of the
		// break; with no scene declaration the result is empty.
		public PS_cLoader_fSS____LoadInfor[] get_AllInfor ()
		{
				List <PS_cLoader_fSS____LoadInfor> aRes = new List<PS_cLoader_fSS____LoadInfor> ();
		
				if (PSSM_SceneLoader.SceneDeclaration != null) {
						foreach (PS_cLoader_fSS____pdCluster aCluster in Positions) {
								foreach (string aKey in aCluster.LoadTarget_SceneDI) {
				
										if (aKey == PSSM_SceneLoader.SceneDeclaration.SceneID) {
												foreach (PS_cLoader_fSS____PositionData aPData in aCluster.Datas) {
														aRes.Add (new PS_cLoader_fSS____LoadInfor (aPData));
												}
												break;
										}
								}
						}
			
				}
		
				return aRes.ToArray ();
		}
		
		

		public static PS_cLoader_fSS____PartMethod My = null;

		public void createOnceCharacter ()
		{
		}
		
		public PS_cLoader_fSS____pdCluster isTargetScene (string _SceneName)
		{
				foreach (PS_cLoader_fSS____pdCluster aCluster in Positions) {
						if (_SceneName == aCluster.CollectTargetSceneName) {
								return aCluster;
						}
				}
				return null;
		}
		
		

		public void Start ()
		{
				LoadInfors = get_AllInfor ();
		}

		#region Overrided
		
		public override void AllCreated ()
		{
				lifeManager = (PS_muLifeManager____PartMethod)pSystem.Loaded_Methods [typeof(PS_muLifeManager____PartMethod).Name];
				My = this;
		}
		
		public override void once_Update ()
		{
		}

		// Deleting runs before creating: Destroy only takes effect at the end of the frame, so a
		// slot whose object was just destroyed still reads as occupied and is not refilled in the
		// same frame.
		public override void once_LateUpdate ()
		{
				PS_cLoader_fSS____CtrlCharacter aCtrlCha = FindCtrlCharacter ();
				overDelete (aCtrlCha);
				
				createCharacter (aCtrlCha);
		}
		
		public override void once_OnGUI ()
		{
		}
		
		// Only range-limited slots are checked, and distance is taken from the spawn position.
		// Example: with ranges 20 and 21, a player 21 away destroys the spawn, 20.9 keeps it, and
		// between 20 and 21 nothing spawns or is removed.
		void overDelete (PS_cLoader_fSS____CtrlCharacter _ctrlCha)
		{
				if (_ctrlCha == null) {
						return;
				}
				
				foreach (PS_cLoader_fSS____LoadInfor aInfor in LoadInfors) {
						if (aInfor.createRequest == null || aInfor.createRequest.createdObj == null) {
								continue;
						}
				
						if (aInfor.pData.ApplyCreateRange == false) {
								continue;
						}
						
				
						float aDis = Vector3.Distance (aInfor.pData.LoadPosition, _ctrlCha.Position);
						//아래는 deleting - 제한을 두는 코드
						if (EnemyDelete_Range > aDis) {
								continue;
						}
						
						
						GameObject.Destroy (aInfor.createRequest.createdObj);
				}
		}
		
		// A slot is refilled only when it has no request yet, or when its request created an
		// object that is now gone; a pending request keeps it waiting.
		void createCharacter (PS_cLoader_fSS____CtrlCharacter _ctrlCha)
		{
				foreach (PS_cLoader_fSS____LoadInfor aInfor in LoadInfors) {
			
						if (aInfor.createRequest != null) {
								if (aInfor.createRequest.created == false) {
										continue;
								}
								if (aInfor.createRequest.createdObj != null) {
										continue;
								}
						}
						
						// Example: reCreateDelay 2 and the object gone at time 10 gives 12; the
						// slot spawns on the first frame at or after 12 that also passes the range
						// test, since the timer runs even while the player is far.
						if (aInfor.NextCreateTime < 0f) {
								aInfor.NextCreateTime = aInfor.pData.reCreateDelay + Time.timeSinceLevelLoad;
						}
			
						if (aInfor.NextCreateTime > Time.timeSinceLevelLoad) {
								continue;
						}
			
				
						if (aInfor.pData.ApplyCreateRange == true) {
					if (_ctrlCha == null) {
							continue;
					}
					float aDis = Vector3.Distance (aInfor.pData.LoadPosition, _ctrlCha.Position);
					//아래는 생성을 제한두는 코드입니다.
					if (EnemyCreate_Range < aDis) {
							continue;
					}
						}
						

						int aIndex = UnityEngine.Random.Range (0, aInfor.pData.PrefabNames.Count);
						aInfor.createRequest = new PSMU_LifeManager__RegRequest (aInfor.pData.PrefabTags [aIndex], aInfor.pData.PrefabNames [aIndex], aInfor.pData.LoadPosition, aInfor.pData.LoadEuler, aInfor.pData.PrefabScales [aIndex], aInfor.pData.AddComp, aInfor.pData.Properties);
						aInfor.createRequest.subInfors.Add (typeof(PS_muRelationship____SubInfor_atCreate).Name, new PS_muRelationship____SubInfor_atCreate (aInfor.pData.PlayerName, null));
						
						lifeManager.RequestList.Add (aInfor.createRequest);
				
						// Resetting to -1 restarts the timer the next time this slot becomes
						// empty.
						aInfor.NextCreateTime = -1f;
				}
		}

		#endregion






		// Caches the first managed object carrying the component, and scans again only once the
		// cached one compares equal to null, as it does after being destroyed.
		public PS_cLoader_fSS____CtrlCharacter FindCtrlCharacter ()
		{
				if (_FindedCtrlCharacter == null) {
						GameObject[] aObjs = lifeManager.All_ObjectList.ToArray ();
						foreach (GameObject aObj in aObjs) {
								if (aObj == null) {
										continue;
								}
								
								PS_cLoader_fSS____CtrlCharacter aCtrlCharacter = aObj.GetComponent <PS_cLoader_fSS____CtrlCharacter> ();
								if (aCtrlCharacter == null) {
										continue;
								}
								_FindedCtrlCharacter = aCtrlCharacter;

								break;
						}
				}
				return _FindedCtrlCharacter;
		}


		PS_cLoader_fSS____CtrlCharacter _FindedCtrlCharacter  = null;

		// Adds the component when the request lists a property named after its type.
		public void afterCreate (PSMU_LifeManager__RegRequest _request)
		{
				if (_request.isExistProperty (typeof(PS_cLoader_fSS____CtrlCharacter).Name)) {
						_request.createdObj.AddComponent <PS_cLoader_fSS____CtrlCharacter> ();
				}
		}




		#endregion

}

			#region PlanAction


public class PS_cLoader_fSS____ConatactCheckAction : PS_ParallelPlanner____Action
{
		PS_ParallelPlanner____MoveUnit pMU = null;
		PS_ParallelPlanner____Plan myPlan = null;
		
		public float ContactedDistance = 2f;
		
		public override bool canStart (PS_ParallelPlanner____MoveUnit _pMU)
		{
				PS_cLoader_fSS____CtrlCharacter aCtrlCha = PS_cLoader_fSS____PartMethod.My.FindCtrlCharacter ();
				if (aCtrlCha == null) {
						return false;
				}
				
				return true;
		}


		public override void Init (PS_ParallelPlanner____MoveUnit _pMU, PS_ParallelPlanner____Plan _myPlan)
		{
				pMU = _pMU;
				myPlan = _myPlan;
		}
		
		/// <summary>
		/// Does nothing while the character has no rMU yet, then destroys its own GameObject once
		/// strictly closer than ContactedDistance.
		/// </summary>
		public override void Run ()
		{
				PS_cLoader_fSS____CtrlCharacter aCtrlCha = PS_cLoader_fSS____PartMethod.My.FindCtrlCharacter ();
				if (aCtrlCha == null) {
						return;
				}
				
				if (aCtrlCha.rMU == null) {
						return;
				}
				
				
				float aDis = Vector3.Distance (aCtrlCha.Position, pMU.Position);
				if (aDis < ContactedDistance) {
						GameObject.Destroy (this.gameObject);
						return;
				}
		}
}




			#endregion

			#region conditionAll

public class PS_cLoader_fSS____ConditionOver : PS_ParallelPlanner____Condition
{
		public float overDistance = 3f;
		
		
		/// <summary>
		/// True only when strictly farther than overDistance; with the default 3, exactly 3 gives
		/// false, and no controlled character also gives false.
		/// </summary>
		public override bool check_real (PS_ParallelPlanner____MoveUnit _ppMU)
		{
				PS_cLoader_fSS____CtrlCharacter aCtrlCha = PS_cLoader_fSS____PartMethod.My.FindCtrlCharacter ();
				if (aCtrlCha == null) {
						return false;
				}
                
				float aDis = Vector3.Distance (_ppMU.Position, aCtrlCha.Position);
				if (aDis > overDistance) {
						return true;
				}
				
				return false;
		}
}

			#endregion
