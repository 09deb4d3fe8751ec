/*
 * After a hit, pushes the struck unit back. This happens only when the report is a damage count
 * that has a region and the intruder carries hit-back settings. A mover is then created on the
 * region's unit from the intruder's position, the axes of the intruder's status unit, and the
 * intruder-to-target distance.
 */
using UnityEngine;

[PS_Maker_of_PartMethod("HitAfter")]
public class PS_HitBackMove____PartMethod : PS_PartMethod, PS_riSystem____iTouchAfter
{
	void BackMove(System.Object _report)
	{
		PS_SimpleStatus____CountDamage cd = _report as PS_SimpleStatus____CountDamage;
		if ( cd == null) return;

		// null 체크
		if (cd.region == null)	return;

		PS_HitBackMove____SetData hbmSet = cd.intruder.enableSet.GetType<PS_HitBackMove____SetData> ();
		if (hbmSet == null) return;

		PS_SimpleStatus____MoveUnit direction = cd.intruder.ssMU;
		PS_SimpleStatus____MoveUnit target = cd.region.ssMU;

		// The forward, right and up axes come from the intruder's status unit, not the target's,
		// so the push follows the attacker's facing.
		PS_HitBackMove____Mover.SelfCreate(target.gameObject, cd.intruder.transform.position, hbmSet, direction.transform.forward, direction.transform.right, direction.transform.up, Vector3.Distance(cd.intruder.transform.position, target.transform.position));
	}
	public void TouchAfter(System.Object _report)
	{
		BackMove(_report);
	}
	
	public override void AllCreated()
	{
	}
}
