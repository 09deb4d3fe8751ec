/*
 * Pickup behaviour: when a valid contact reaches an item-get region, it asks the inventory part
 * method to add a set count of one item type. If the item fits, it disables itself and destroys
 * the move unit's object.
 */
using UnityEngine;



public class PS_Item_GetSystem____Intruder : PS_riSystem____Intruder {

    private const float viewFar = 20f;

    public PS_ItemBasicData____Data CreateTarget_ibd;

    /// <summary>
    /// The whole count must fit into one hall, or the pickup fails.
    /// </summary>
    public int ItemCount = 1;

    private void Get_Item ( PS_riSystem____Region _region ) {
        PS_Item_GetSystem____Region getR = _region as PS_Item_GetSystem____Region;

        // Contacts with other region types are ignored.
        if ( getR == null ) { return; }

        PS_InventorySystem____PartMethod inven = PicnicSystem.My.Loaded_Methods[ typeof( PS_InventorySystem____PartMethod ).Name ] as PS_InventorySystem____PartMethod;

        bool successed = inven.into_Item( CreateTarget_ibd.TypeID, ItemCount );

        // When the item does not fit, the pickup stays active, so a later contact can try again.
        if ( ! successed ) { return; }

        this.enabled = false;
        Destroy( MU.gameObject );

    }





// INTRUDER Method
// ----------------------------------------------------------------------------
    public override System.Object validContact ( PS_riSystem____Region _region ) {
        Get_Item( _region );
        // Always returns null; the pickup works only through its side effects.
        return null;
    }
}
