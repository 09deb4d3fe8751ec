/*
 * After a hit that killed its target, makes the target unit's drop component roll its drops and
 * then destroys that component, so a unit drops items at most once even if more death reports
 * arrive.
 */
using UnityEngine;

[PS_Maker_of_PartMethod("HitAfter")]
public class PS_ItempDrop____PartMethod : PS_PartMethod, PS_riSystem____iTouchAfter
{
	void ItemDrop(System.Object _report)
	{
		PS_SimpleStatus____CountDamage cd = _report as PS_SimpleStatus____CountDamage;
		if ( cd == null) return;
		
		// 죽었나?
		if (!cd.isDeath)	return;
		
		// null 체크
		if (cd.region == null)	return;

		PS_HitBackMove____SetData hbmSet = cd.intruder.enableSet.GetType<PS_HitBackMove____SetData> ();

		PS_SimpleStatus____MoveUnit direction = cd.intruder.ssMU;
		PS_SimpleStatus____MoveUnit target = cd.region.ssMU;

		PS_ItempDrop____MoveUnit dropMU = target.GetComponent<PS_ItempDrop____MoveUnit> ();

		// Units without a drop component drop nothing, and the method ends quietly.
		if (dropMU == null )	return;

		// 드랍.
		dropMU.Drop();

		// ItemDrop 삭제.
		Object.Destroy(dropMU);

	}
	public void TouchAfter(System.Object _report)
	{
		ItemDrop(_report);
	}

	public override void AllCreated()
	{
	}
}
