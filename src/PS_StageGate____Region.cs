/*
 * Region type for stage gates. Add_Gate_Region gives the target a child object with a capsule
 * collider 2 high, 0.7 in radius and centred 1 up, then adds this region and calls its AutoSet.
 */
using UnityEngine;

public class PS_StageGate____Region : PS_riSystem____Region
{
	public static void Add_Gate_Region(GameObject _targetObj)
	{
		GameObject obj = new GameObject("RegionObj");
		obj.transform.parent = _targetObj.transform;
		obj.transform.localPosition = Vector3.zero;
		
		CapsuleCollider collider = obj.AddComponent<CapsuleCollider>();
		collider.center = new Vector3(0,1,0);
		collider.radius = 0.7f;
		collider.height = 2;
		
		// 리전 컴포넌트 추가
		PS_StageGate____Region region = obj.AddComponent<PS_StageGate____Region>();
		region.AutoSet();						
	}
}
