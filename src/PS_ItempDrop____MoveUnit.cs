/*
 * Rolls each of this object's drop sets independently and spawns every winner at the object's
 * position. Each spawned object is registered with the deleter part method, together with its
 * set's LifeTime.
 */
using UnityEngine;

public class PS_ItempDrop____MoveUnit : MonoBehaviour
{
	public PS_ItempDrop____DropSet[] DropSets = new PS_ItempDrop____DropSet[0];

	public void Drop()
	{
		foreach( PS_ItempDrop____DropSet itemDrop in DropSets)
		{
			OnceDrop(itemDrop);
		}
	}
	public void OnceDrop( PS_ItempDrop____DropSet _dropSet) // 하나의 아이템이 드랍되었는지(드랍율 계산). 
	{
		float t = Random.Range(0 , 1.0f);
		// The set drops when the roll is at or below DropRate. For example, with DropRate 0.3 a
		// roll of 0.25 drops and a roll of 0.31 does not; DropRate 1 always drops.
		if ( t > _dropSet.DropRate)	return;

		// 드랍.
		GameObject genObj = Object.Instantiate(_dropSet.prefabObj);
		genObj.transform.position = transform.position;
		
		PS_withDeleter____PartMethod w_PM = (PS_withDeleter____PartMethod)PicnicSystem.My.Loaded_Methods[ typeof(PS_withDeleter____PartMethod).Name];
		w_PM.AllSetList.Add( new PS_withDeleter____OneSet( w_PM.gameObject, genObj, _dropSet.LifeTime));

	}
}
