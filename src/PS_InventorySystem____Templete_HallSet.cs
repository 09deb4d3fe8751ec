/*
 * Describes a run of identically configured halls to create in a new inventory.
 */
using UnityEngine;

[System.Serializable]
public class PS_InventorySystem____Templete_HallSet {

    public string Description = string.Empty;
    public string HallNamePrefix = string.Empty;
    /// <summary>
    /// Number of halls made from this set; names get a four-digit index.
    /// </summary>
    public int CreateCount = 1;
    /// <summary>
    /// Every hall created from this set shares this array.
    /// </summary>
    public PS_ItemBasicData____Data.ItemTypeKind[] ContainTypes = new PS_ItemBasicData____Data.ItemTypeKind[0];

}
