/*
 * Tracks one object for timed destruction; a polled Delete destroys it when its deadline passes or
 * its parent is gone, returning true once done.
 */
using UnityEngine;

[System.Serializable]
public class PS_withDeleter____OneSet {
	public GameObject ParentObj;
	public GameObject CureentyObj;
	public float DeleteTime;
	
	public PS_withDeleter____OneSet(GameObject _ParentObj, GameObject _CureentyObj, float _LifeTime){
		ParentObj = _ParentObj;
		CureentyObj = _CureentyObj;
		// A negative lifetime means no deadline; the object then goes only when its parent does.
		if(_LifeTime < 0)
			DeleteTime = _LifeTime;
		else
			DeleteTime = Time.timeSinceLevelLoad + _LifeTime;
	}
	
	/// <summary>
	/// 일하세요.
	/// </summary>
	/// <returns>
	/// 다했으면 True.
	/// </returns>
	public bool Delete(){
		if( CureentyObj == null) {
			return true;
		}

		if(ParentObj == null){
			UnityEngine.Object.Destroy(CureentyObj);
			return true;
		}
		
		if(DeleteTime < 0){
			return false;
		}
		
		if((Time.timeSinceLevelLoad) > DeleteTime){
			UnityEngine.Object.Destroy(CureentyObj);
			return true;
		}
		
		return false;
	}
}
