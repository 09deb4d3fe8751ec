/*
 * Starting item for an inventory template: its basic data and how many to place.
 */
using UnityEngine;

[System.Serializable]
public class PS_InventorySystem____BeginItem {

    public PS_ItemBasicData____Data itemBasicData;
    /// <summary>
    /// Entries with a count below 1 or no item data are skipped when the inventory is created.
    /// </summary>
    public long Conut = 1;
}
