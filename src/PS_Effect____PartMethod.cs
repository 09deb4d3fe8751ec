/*
 * Plays hit effects after a touch when the report is a damage count. It uses the intruder's custom
 * hit-effect sets if it has any non-empty ones. Otherwise it gathers every default set whose
 * intruder and region materials both match the report. Each chosen set spawns at the reported hit
 * position, is offset along the attacker's axes, has no base rotation and follows nothing.
 */
using UnityEngine;
using System.Collections.Generic;


using System.Linq;

[PS_Maker_of_PartMethod( "Effect" )]
public class PS_Effect____PartMethod : PS_PartMethod, PS_riSystem____iTouchAfter {

    /// <summary>
    /// Order matters only for the order in which effects spawn. Every matching entry contributes,
    /// not just the first.
    /// </summary>
    public PS_Effect____DefaultSet[] DefaultSets = new PS_Effect____DefaultSet[0];

// INTERFACE Method.
// ----------------------------------------------------------------------------
    public void TouchAfter ( object _report ) {
        PS_SimpleStatus____CountDamage CD_Report = _report as PS_SimpleStatus____CountDamage;

        // Reports of any other type produce no effect.
        if ( CD_Report == null ) { return; }

        PS_Effect____Set[] targets = get_EffectTargets( CD_Report );

        // Null means neither a custom set nor a matching default set was found.
        if ( targets == null ) { return; }

        GameObject parentObj = this.gameObject;
        Vector3 hitPosition = CD_Report.get_HitPosition();
        Transform atkTransform = CD_Report.intruder.ssMU.transform;
        foreach ( PS_Effect____Set it in targets ) {
            // A zero base rotation means each prefab's angle comes only from its set's
            // adjustRotation, or from the prefab itself when usePrefabAngle is set.
            it.ShowEffect( parentObj, hitPosition, Vector3.zero, atkTransform, null );
        }
    }

// Function
// ----------------------------------------------------------------------------
    private PS_Effect____Set[] get_EffectTargets ( PS_SimpleStatus____CountDamage _cd ) {

        PS_Effect____ActionCustomHitEffect customHitE = _cd.intruder.enableSet.GetType< PS_Effect____ActionCustomHitEffect >();

        if ( customHitE != null && customHitE.Sets.Length > 0 ) {   //커스텀 히트 이펙트 액션이 있으면, 그것 사용.
            return customHitE.Sets;
        }

        return get_Effect_fromDefault( _cd );
    }

    private PS_Effect____Set[] get_Effect_fromDefault ( PS_SimpleStatus____CountDamage _cd ) {
        // A missing intruder or region leaves no materials to match, so no default effect plays.
        if ( _cd.intruder == null || _cd.region == null ) { return null; }

        List< PS_Effect____Set > resultList = new List< PS_Effect____Set >();

        foreach ( PS_Effect____DefaultSet set in DefaultSets ) {
            // Both materials must match. For example, an entry for intruder A and region B is
            // skipped when intruder A hits region C.
            if ( set.IntruderType != _cd.intruder.ssMat ) { continue; }
            if ( set.RegionType != _cd.region.ssMat ) { continue; }

            resultList.AddRange( set.Sets );
        }

        // An empty result is returned as null, so callers need only a null check.
        if ( resultList.Count > 0 ) {
            return resultList.ToArray();
        } 
        return null;
    }

// Built-in method.
// ----------------------------------------------------------------------------
    public override void AllCreated () {
    }
}
