/*
 * An inventory is a named list of halls with an owner ID, turned to and from a flat string.
 * Serialize writes name, owner ID and hall list joined by one separator. The halls are joined by a
 * second separator, and each hall serializes itself. Deserialize reads the same three fields back
 * in the same order and rebuilds every hall.
 */
using UnityEngine;
using System.Collections.Generic;    //Dictionary<TKey, TValue>.
using System.Collections.ObjectModel;    //ReadOnlyCollection<T>.

[System.Serializable]
public class PS_InventorySystem____Inventory {

    public string inv_Name = string.Empty;
    /// <summary>
    /// Inventories created from templates keep -1 here; only Deserialize assigns another value.
    /// </summary>
    public int OwnerCharacterID = (-1);    // -1, notCharacterData
    public List< PS_InventorySystem____InventoryHall > HallList = new List< PS_InventorySystem____InventoryHall >();

    private const string DataSepa = "#-D-#";
    private const string ArraySepa = "#-A-#";

    public PS_InventorySystem____InventoryHall find_iHall ( string _hallName ) {
        foreach ( PS_InventorySystem____InventoryHall hall in HallList ) {
            if ( hall.HallName == _hallName ) {
                return hall;
            }
        }
        return null;
    }

    public void Deserialize ( string _data ) {
        // Field order is name, owner ID, halls. For example "Main#-D-#-1#-D-#" plus the hall
        // strings gives name "Main", owner -1.
        string[] temp_sep = _data.Split( new string[] { DataSepa }, System.StringSplitOptions.None );

        this.inv_Name = temp_sep[0];
        // Throws a FormatException if the field is not an integer.
        this.OwnerCharacterID = int.Parse( temp_sep[1] );

        // Empty entries are dropped, so an empty hall field yields an empty list.
        string[] temp_array = temp_sep[2].Split( new string[] { ArraySepa }, System.StringSplitOptions.RemoveEmptyEntries );
        // Replaces the whole list; halls already held are discarded.
        HallList = new List< PS_InventorySystem____InventoryHall >();
        foreach ( string s in temp_array ) {
            PS_InventorySystem____InventoryHall temp_invHall = new PS_InventorySystem____InventoryHall();
            temp_invHall.Deserialize( s );

            HallList.Add( temp_invHall );
        }
    }

    public string Serialize () {
        string temp_inv_invH = string.Empty;
        foreach ( PS_InventorySystem____InventoryHall invH in HallList ) {
            // A separator is added only between halls, never before the first one.
            if ( ! string.IsNullOrEmpty( temp_inv_invH ) ) { temp_inv_invH += ArraySepa; }
            temp_inv_invH += invH.Serialize();
        }

        return string.Format( "{1}{0}{2}{0}{3}"
                , DataSepa

                /* 1 */ , this.inv_Name
                /* 2 */ , this.OwnerCharacterID
                /* 3 */ , temp_inv_invH
                );
    }
}
