/*
 * A hall is one slot of an inventory, with a name, an ID, the item kinds it accepts and at most
 * one contained item stack. Serialize writes seven fields joined by one separator, with the
 * accepted kinds as integers joined by a second separator. Deserialize parses the same layout
 * back.
 */
using UnityEngine;
using System.Collections.Generic;    //Dictionary<TKey, TValue>.
using System.Collections.ObjectModel;    //ReadOnlyCollection<T>.

[System.Serializable]
public class PS_InventorySystem____InventoryHall {

    private const string Array_sepa = "#a#";
    private const string Data_sepa = "#d#";

    public string HallName = string.Empty;
    /// <summary>
    /// Assigned from the persisted counter when the hall is created from a template.
    /// </summary>
    public int ID = -1;
    public PS_ItemBasicData____Data.ItemTypeKind[] ContainTypes = new PS_ItemBasicData____Data.ItemTypeKind[0];
    /// <summary>
    /// Holds one item stack. Its Count grows when more of the same type is added.
    /// </summary>
    public PS_ItemManager___Item Contained_Item = null;     // 아무것도 들어가있지 않으면 null.

    public bool isContainAble ( PS_ItemBasicData____Data.ItemTypeKind _checkType ) {
        // An empty ContainTypes array accepts nothing.
        foreach ( PS_ItemBasicData____Data.ItemTypeKind eType in ContainTypes ) {
            if ( eType == _checkType ) { return true; };
        }

        return false;
    }

    public void Deserialize ( string _data ) {
        // Layout: name, ID, kinds, item type ID, count, enchant, grant.
        string[] temp_sep = _data.Split( new string[] { Data_sepa }, System.StringSplitOptions.None );

        this.HallName = temp_sep[0];
        this.ID = int.Parse( temp_sep[1] );

        // An empty kinds field splits to nothing, giving an empty ContainTypes.
        string[] temp_array = temp_sep[2].Split( new string[] { Array_sepa }, System.StringSplitOptions.RemoveEmptyEntries );
        List< PS_ItemBasicData____Data.ItemTypeKind > temp_list = new List< PS_ItemBasicData____Data.ItemTypeKind >();
        foreach ( string s in temp_array ) {
            temp_list.Add( ( PS_ItemBasicData____Data.ItemTypeKind ) int.Parse( s ) );
        }
        this.ContainTypes = temp_list.ToArray();

        // "-1" in the type ID field marks an empty hall. Contained_Item then keeps whatever it
        // held before this call, and the last three fields are not parsed.
        if ( temp_sep[3] != "-1" ) {
            this.Contained_Item = new PS_ItemManager___Item();

            this.Contained_Item.BasicTypeID = int.Parse( temp_sep[3] );
            this.Contained_Item.Count = long.Parse( temp_sep[4] );
            this.Contained_Item.Enchant = int.Parse( temp_sep[5] );
            this.Contained_Item.Grant = int.Parse( temp_sep[6] );
        }
    }

    public string Serialize () {
        string temp_ContainTypes_int = string.Empty;
        foreach ( PS_ItemBasicData____Data.ItemTypeKind eType in this.ContainTypes ) {
            if ( ! string.IsNullOrEmpty( temp_ContainTypes_int ) ) { temp_ContainTypes_int += Array_sepa; }
            // Each kind is written as its integer value. For example, kinds 2 and 5 become
            // "2#a#5".
            temp_ContainTypes_int += string.Format( "{0}", ( int ) eType );
        }

        // Defaults written for an empty hall: ID -1, count -1, enchant 0, grant 0. An empty hall
        // named "Bag_0000" with ID 3 and kinds 2 and 5 serializes as
        // "Bag_0000#d#3#d#2#a#5#d#-1#d#-1#d#0#d#0".
        int temp_int_ID = (-1);
        long temp_long_Conut = (-1);
        int temp_int_Enchant = 0;
        int temp_int_Grant = 0;
        if ( Contained_Item != null ) {
            temp_int_ID = Contained_Item.BasicTypeID;
            temp_long_Conut = Contained_Item.Count;
            temp_int_Enchant = Contained_Item.Enchant;
            temp_int_Grant = Contained_Item.Grant;
        }

        return string.Format( "{1}{0}{2}{0}{3}{0}{4}{0}{5}{0}{6}{0}{7}"
                , Data_sepa

                /* 1 */ , this.HallName
                /* 2 */ , this.ID
                /* 3 */ , temp_ContainTypes_int
                /* 4 */ , temp_int_ID
                /* 5 */ , temp_long_Conut
                /* 6 */ , temp_int_Enchant
                /* 7 */ , temp_int_Grant
                );
    }
}
