/*
 * Region type that item pickups respond to, with a helper that attaches one to a given object.
 */
using UnityEngine;



public class PS_Item_GetSystem____Region : PS_riSystem____Region {

// STATIC
// ----------------------------------------------------------------------------
    public static void Add_GetIt_Region ( GameObject _targetObj ) {
        // Placed on a new child at the target's origin, so the region moves with the target.
        GameObject rgIt = new GameObject( "Item_GetSystem____Region" );
        rgIt.transform.parent = _targetObj.transform;
        rgIt.transform.localPosition = Vector3.zero;

        CapsuleCollider capsule = rgIt.AddComponent< CapsuleCollider >();

        // A height of 2 centred at y = 1 spans local y from 0 to 2, with a radius of 0.7.
        capsule.center = new Vector3( 0f, 1f, 0f );
        capsule.radius = 0.7f;
        capsule.height = 2.0f;

        PS_Item_GetSystem____Region region = rgIt.AddComponent< PS_Item_GetSystem____Region >();
        // AutoSet is called only after the collider exists on the object.
        region.AutoSet();
    }
}
