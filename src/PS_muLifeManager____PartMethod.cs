/*
 * Spawns objects queued as requests. Each frame it instantiates the prefab matching each request's
 * tag and name at the requested pose and scale, then adds the named components. It records the
 * object in the request and in All_ObjectList and notifies every loaded PartMethod that implements
 * PS_muLifeManager____Interface.
 */
using UnityEngine;
using System.Collections.Generic;

[PS_Maker_of_PartMethod("MoveUnit")]
public class PS_muLifeManager____PartMethod : PS_PartMethod_Run
{
	/// <summary> The prefabs a request can name (matched by tag and name). </summary>
	public GameObject[] Prefabs = new GameObject[0];

	public List<PSMU_LifeManager__RegRequest> RequestList = new List<PSMU_LifeManager__RegRequest>();
	public List<GameObject> All_ObjectList = new List<GameObject>();

	#region Life_Cycle_PM
	public override void AllCreated()
	{
	}
	#endregion

	#region Life_Cycle_PMRun
	public override void once_Update()
	{
		// The list is copied and cleared first, so requests added during creation, for example by
		// an afterCreate listener, wait for the next frame and leave the walked list unchanged.
		PSMU_LifeManager__RegRequest[] aRequests = RequestList.ToArray();
		RequestList.Clear();

		foreach (PSMU_LifeManager__RegRequest aRequest in aRequests)
		{
			create(aRequest);
		}
	}
	public override void once_LateUpdate()
	{
	}
	public override void once_OnGUI()
	{
	}
	#endregion

	GameObject get_Prefab(string _tag, string _name)
	{
		foreach (GameObject aPrefab in Prefabs)
		{
			if (aPrefab.tag == _tag && aPrefab.name == _name)
				return aPrefab;
		}
		return null;
	}

	void create(PSMU_LifeManager__RegRequest _request)
	{
		GameObject aPrefab = get_Prefab(_request.Tag, _request.Name);

		GameObject aObj = (GameObject)Object.Instantiate(aPrefab, _request.Position, Quaternion.Euler(_request.Euler));
		aObj.transform.localScale = _request.Scale;
		// PS_SimpleStatus and the EXP tables look units up by the prefab's name.
		aObj.name = aPrefab.name;

		// AddComp must be an array, empty for none; each entry is resolved by Type.GetType.
		foreach (string aComp in _request.AddComp)
		{
			aObj.AddComponent(System.Type.GetType(aComp));
		}

		_request.createdObj = aObj;
		_request.created = true;
		All_ObjectList.Add(aObj);

		foreach (PS_PartMethod aPM in pSystem.Loaded_Methods.Values)
		{
			PS_muLifeManager____Interface aListener = aPM as PS_muLifeManager____Interface;
			if (aListener != null)
				aListener.afterCreate(_request);
		}
	}
}
