/*
 * An item stack as stored in a hall and written by hall serialization.
 */
using UnityEngine;

[System.Serializable]
public class PS_ItemManager___Item {

    /// <summary>
    /// A negative type ID is treated as an empty hall.
    /// </summary>
    public int BasicTypeID = (-1);
    public long Count = 1;
    public int Enchant = 0;
    public int Grant = 0;
}
