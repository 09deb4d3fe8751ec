/*
 * Creates bare item stacks for a given basic type ID. In AllCreated it fetches the basic-data part
 * method from the global registry.
 */
using UnityEngine;
using System.Collections.Generic;    //Dictionary<TKey, TValue>.
using System.Collections.ObjectModel;    //ReadOnlyCollection<T>.

[PS_Maker_of_PartMethod( "Item" )]
public class PS_ItemManager___PartMethod : PS_PartMethod {

    private PS_ItemBasicData____PartMethod ibd_PM;

    /// <summary>
    /// Sets only the type ID. Count stays at the default of 1 until the caller overwrites it, and
    /// enchant and grant stay at 0.
    /// </summary>
    public PS_ItemManager___Item create_Item( int _typeID ) {
        PS_ItemManager___Item item = new PS_ItemManager___Item();
        item.BasicTypeID = _typeID;
        return item;
    }


// Built-in method.
// ----------------------------------------------------------------------------
    public override void AllCreated () {
        ibd_PM = PicnicSystem.My.Loaded_Methods[ typeof( PS_ItemBasicData____PartMethod ).Name ] as PS_ItemBasicData____PartMethod;
    }
}
