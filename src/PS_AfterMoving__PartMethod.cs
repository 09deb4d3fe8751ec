/*
 * Moves game objects by a set offset on the X and Z axes, spread over a fixed time and advanced
 * once per LateUpdate. Callers append PS_AfterMoving____OnceData entries to moveDataList. Each
 * frame, moveEntry steps every entry through OnceMove and keeps only the unfinished ones. Entries
 * whose target object has been destroyed are dropped without moving.
 */
using UnityEngine;
using System.Collections.Generic;

[PS_Maker_of_PartMethod("Moving")]
public class PS_AfterMoving____PartMethod : PS_PartMethod_Run
{
	/// <summary>
	/// moveEntry replaces this list every frame, so a reference to an older list goes stale.
	/// </summary>
	public List<PS_AfterMoving____OnceData> moveDataList = new List<PS_AfterMoving____OnceData>();
	
	public override void AllCreated ()
	{
	}
	public override void once_Update ()
	{
	}
	public override void once_LateUpdate ()
	{
		moveEntry();
	}
	public override void once_OnGUI ()
	{
	}

	public void moveEntry()
	{
		// Survivors are collected into a fresh list because moveDataList is being enumerated and
		// can't be changed inside the loop.
		List<PS_AfterMoving____OnceData> newList = new List<PS_AfterMoving____OnceData>();
		foreach ( PS_AfterMoving____OnceData oData in moveDataList)
		{
			if (oData.TargetObj == null)
				continue;

			if (OnceMove(oData))
				continue;
			else
				newList.Add(oData);
		}

		moveDataList = newList;
	}

	bool OnceMove( PS_AfterMoving____OnceData _oData)
	{
		float remainT = _oData.FullTime - _oData.RunTime;
		float deltaT = Time.deltaTime;
		// The last step is clamped to the time left, so the steps add up to exactly Distance; e.g.
		// FullTime 1, RunTime 0.98, deltaTime 0.05 gives deltaT 0.02 and d 0.02.
		if (deltaT > remainT)
			deltaT = remainT;
		float d = deltaT/_oData.FullTime;
		// Only X and Z move; Y keeps whatever value it has.
		_oData.TargetObj.transform.position = new Vector3(_oData.TargetObj.transform.position.x + _oData.Distance.x*d
			                                                   , _oData.TargetObj.transform.position.y
			                                                   , _oData.TargetObj.transform.position.z + _oData.Distance.z*d);
		_oData.RunTime += deltaT;

		// Returning true tells moveEntry that the entry is finished and should be removed.
		if (_oData.RunTime < _oData.FullTime)
			return false;

		return true;
	}
}

public class PS_AfterMoving____OnceData
{
	public GameObject TargetObj;
	public Vector3 Distance = Vector3.zero;
	public float FullTime;
	public float RunTime;

	public PS_AfterMoving____OnceData(GameObject _targetObj, Vector3 _distance, float _fullTime)
	{
		TargetObj = _targetObj;
		Distance = _distance;
		FullTime = _fullTime;
	}
}
