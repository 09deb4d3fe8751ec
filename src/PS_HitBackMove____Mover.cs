/*
 * Pushes a target object over a fixed Runtime. Each LateUpdate moves it by a time-weighted share
 * of MoveDistance along three axes, and the helper object destroys itself when time runs out or
 * the target is gone. SelfCreate sets everything up; for explosions it turns the helper at the
 * explosion position toward the target and uses that facing as the axes.
 */
using UnityEngine;

public class PS_HitBackMove____Mover : MonoBehaviour {
	
	public GameObject targetObj;
	
	public PS_HitBackMove____SetData setData;
	
	public Vector3 ForwardVector = Vector3.zero;
	public Vector3 RightVector = Vector3.zero;
	public Vector3 UpVector = Vector3.zero;
	
	public float initDistance;
	
	public float PlayTime;
	
	void LateUpdate()
	{
		if(targetObj == null)
		{
			Destroy( gameObject );
			enabled = false;
			return;
		}
		float dTime = Time.deltaTime;
		float remainTime = setData.Runtime - PlayTime;
		
		// Clamps the last frame so the shares add up to exactly one Runtime, e.g. Runtime 0.5,
		// PlayTime 0.49 and delta 0.02 give dTime 0.01.
		if( remainTime < dTime)
		{
			dTime = remainTime;
		}
		
		float forceRate = dTime / setData.Runtime;
		
		// A zero initDistance means no push at all; a distance below pickDistance scales each step
		// down, e.g. 2 against 4 halves it.
		if(initDistance == 0)
		{
			forceRate = 0f;
		}
		else if( initDistance < setData.pickDistance)
		{
			forceRate *= initDistance / setData.pickDistance;
		}
		
		Vector3 f_Force = setData.MoveDistance * forceRate;
		
		Vector3 m_pos = targetObj.transform.position;
		
		m_pos += ForwardVector * f_Force.z;
		m_pos += RightVector * f_Force.x;
		m_pos += UpVector * f_Force.y;
		
		targetObj.transform.position = m_pos;
		
		PlayTime += dTime;
		
		if( PlayTime >= setData.Runtime )
		{
			Destroy( gameObject );
			enabled = false;
			return;
		}
	}
	
	
	public static PS_HitBackMove____Mover SelfCreate(GameObject _targetObject, Vector3 ExplodePosition, PS_HitBackMove____SetData _setData, Vector3 _ForwardVector, Vector3 _RightVector, Vector3 _UpVector, float _bothDistance)
	{
		GameObject inBase = new GameObject("HitMover");
		inBase.transform.position = ExplodePosition;
		
		PS_HitBackMove____Mover mover = inBase.AddComponent<PS_HitBackMove____Mover>();
		
		mover.ForwardVector = _ForwardVector;
		mover.RightVector = _RightVector;
		mover.UpVector = _UpVector;
		
		mover.targetObj = _targetObject;
		
		mover.setData = _setData;
		
		mover.initDistance = _bothDistance;
		
		if(_setData.MoveType == PS_HitBackMove____SetData.MoveTypeKind.Explosion)
		{
			mover.transform.LookAt( _targetObject.transform.position );
			
			mover.ForwardVector = mover.transform.forward;
			mover.RightVector = mover.transform.right;
			mover.UpVector= mover.transform.up;
		}
		
		return mover;
	}
	
}
