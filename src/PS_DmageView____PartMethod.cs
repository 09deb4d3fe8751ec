/*
 * After a hit, spawns a damage panel at the hit position showing the real damage, skipping reports
 * that are not damage counts or whose damage is below 1.
 */
using UnityEngine;

[PS_Maker_of_PartMethod("HitAfter")]
public class PS_DmageView____PartMethod : PS_PartMethod, PS_riSystem____iTouchAfter
{
	public GameObject prefab_DamagePanel;

	public void TouchAfter(System.Object _report)
	{
		PS_SimpleStatus____CountDamage cd = _report as PS_SimpleStatus____CountDamage;
		if ( cd == null) return;

		// 0 이하면 패스.
		if (cd.realDamage < 1)	return;

		NGUI_Damage_Panel.SelfCreate(prefab_DamagePanel, cd.get_HitPosition(), cd.realDamage);

	}

	public override void AllCreated()
	{
	}
}
