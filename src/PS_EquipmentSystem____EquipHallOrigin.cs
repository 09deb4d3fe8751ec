/*
 * Names an equipment hall and lists the weapon prefabs that may be equipped in it.
 */
using UnityEngine;

public class PS_EquipmentSystem____EquipHallOrigin : MonoBehaviour {

    public string HallName = string.Empty;

    public GameObject[] EquipAbleWeapons = new GameObject[ 0 ];

// Function
// ----------------------------------------------------------------------------
    public bool isEquipAble_Weapon ( GameObject _weaponPrefab ) {
        // A plain linear scan using Unity object equality. An empty list allows nothing.
        foreach ( GameObject wp in EquipAbleWeapons ) {
            if ( wp == _weaponPrefab ) { return true; }
        }
        return false;
    }

}
