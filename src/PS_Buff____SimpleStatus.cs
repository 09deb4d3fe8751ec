/*
 * A fixed stat bonus. Once its unit has an owner, it registers on the owner's status, and from
 * then on adds its SetData values to that owner's core data whenever elements are applied.
 */
using UnityEngine;

public class PS_Buff____SimpleStatus : PS_SimpleStatus____CoreDataElement {
	
	[SerializeField] PS_SimpleStatus____CoreData SetData = new PS_SimpleStatus____CoreData();
	
	/// <summary>
	/// Retries every frame until a PS_muRelationship____MoveUnit is present, then adds itself to
	/// the owner's ElementList once and disables itself so it is never added twice.
	/// </summary>
	void LateUpdate()
	{
		PS_muRelationship____MoveUnit mur = GetComponent<PS_muRelationship____MoveUnit>();
		
		if(mur == null)
		{
			return;
		}
		PS_SimpleStatus____MoveUnit ownerSS = mur.Ownership.myOwner.GetComponent<PS_SimpleStatus____MoveUnit>();
		
		ownerSS.ElementList.Add( this );
		enabled = false;
	}
	
	public override void ApplyElement(ref PS_SimpleStatus____CoreData _coreData, PS_SimpleStatus____SkilledData _skData)
	{
		_coreData.AP += SetData.AP;
		_coreData.DP += SetData.DP;
		_coreData.HP += SetData.HP;
		_coreData.RP += SetData.RP;
		_coreData.AGr += SetData.AGr;
		_coreData.AFi += SetData.AFi;
		_coreData.AIc += SetData.AIc;
		_coreData.AVe += SetData.AVe;
		_coreData.APa += SetData.APa;
		_coreData.RGr += SetData.RGr;
		_coreData.RFi += SetData.RFi;
		_coreData.RIc += SetData.RIc;
		_coreData.RVe += SetData.RVe;
		_coreData.RPa += SetData.RPa;
	}
}
