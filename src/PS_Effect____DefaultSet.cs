/*
 * Pairs an intruder material with a region material and the effect sets that play when those two
 * meet.
 */
using UnityEngine;

[System.Serializable]
public class PS_Effect____DefaultSet {

    public PS_SimpleStatus____MoveUnit.ssMaterial IntruderType;
    public PS_SimpleStatus____MoveUnit.ssMaterial RegionType;

    public PS_Effect____Set[] Sets = new PS_Effect____Set[0];
}
