/*
 * Template describing which halls an inventory gets and which items it starts with.
 */
using UnityEngine;

[System.Serializable]
public class PS_InventorySystem____Templete {

    /// <summary>
    /// Marks templates whose inventories are created when no saved inventory files exist.
    /// </summary>
    public bool is_Init = false;
    /// <summary>
    /// Key for template lookups; must be unique among templates.
    /// </summary>
    public string TempleteNmae = string.Empty;
    public PS_InventorySystem____Templete_HallSet[] HallSets = new PS_InventorySystem____Templete_HallSet[ 0 ];
    public PS_InventorySystem____BeginItem[] BeginItems = new PS_InventorySystem____BeginItem[ 0 ];

}
