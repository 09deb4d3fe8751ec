/*
 * When a damage report flags a level-up, spawns every effect prefab at the controlled character's
 * ground contact position, each keeping its prefab's local rotation.
 */
using UnityEngine;

[PS_Maker_of_PartMethod("HitAfter")]
public class PS_LevelUpEffect____PartMethod : PS_PartMethod, PS_riSystem____iTouchAfter
{
	public GameObject[] prefab_Effects = new GameObject[0];

	void LevelUpEffect_Entry(System.Object _report)
	{
		PS_SimpleStatus____CountDamage cd = _report as PS_SimpleStatus____CountDamage;
		if ( cd == null) return;
		
		// 레벨업 여부.
		if (!cd.isLevelUp)	return;

		PS_SimpleStatus____MoveUnit direction = cd.intruder.ssMU;
		PS_SimpleStatus____MoveUnit target = cd.region.ssMU;

		// The effects are placed on the controlled character found by the loader, not on the
		// report's units. When no controlled character exists, nothing spawns.
		PS_cLoader_fSS____CtrlCharacter ctrlChar = PS_cLoader_fSS____PartMethod.My.FindCtrlCharacter();
		if (ctrlChar == null )	return;

		Vector3 StepTop = ctrlChar.EarthContactPosition;

		foreach( GameObject gObj in prefab_Effects)
		{
			Object.Instantiate(gObj, StepTop, gObj.transform.localRotation);
		}
	
	}
	public void TouchAfter(System.Object _report)
	{
		LevelUpEffect_Entry(_report);
	}

	public override void AllCreated()
	{
	}
}
