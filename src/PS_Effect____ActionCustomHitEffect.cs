/*
 * Holds effect sets that, when found in an intruder's enable set, replace the material-based
 * default hit effects.
 */
using UnityEngine;


public class PS_Effect____ActionCustomHitEffect : PS_SimpleStatus____EnableSet_Extensions {

    public PS_Effect____Set[] Sets = new PS_Effect____Set[ 0 ];
}
