/*
 * Equips a character with the weapon in the first hall of its inventory. It fetches the inventory
 * and item-data part methods from PicnicSystem.My.Loaded_Methods by type name, finds the inventory
 * by the CharacterID from PS_StatusInitializer____MoveUnit, and takes the EquipPrefab of the item
 * held there. Each equip-hall origin under the object, inactive ones included, is emptied first
 * and then gets a new copy of the prefab if it accepts it.
 */
using UnityEngine;

public class PS_Equip____MoveUnit : MonoBehaviour
{
	public void Equip()
	{
		PS_InventorySystem____PartMethod iven_PM = (PS_InventorySystem____PartMethod)PicnicSystem.My.Loaded_Methods[typeof(PS_InventorySystem____PartMethod).Name];
		PS_ItemBasicData____PartMethod iBD_PM = (PS_ItemBasicData____PartMethod)PicnicSystem.My.Loaded_Methods[typeof(PS_ItemBasicData____PartMethod).Name];

		// the character's inventory: its first hall is the equip hall
		PS_StatusInitializer____MoveUnit s_MU = GetComponent<PS_StatusInitializer____MoveUnit>();
		PS_InventorySystem____Inventory inv = iven_PM.get_Inventory(s_MU.used_cFData.CharacterID);
		PS_ItemManager___Item item = inv.HallList[0].Contained_Item;

		GameObject weaponPrefab = null;
		// An empty hall leaves the prefab null, but every origin is still emptied below.
		if (item != null)
			weaponPrefab = iBD_PM.get_BasicData(item.BasicTypeID).EquipPrefab;

		foreach (PS_EquipmentSystem____EquipHallOrigin origin in GetComponentsInChildren<PS_EquipmentSystem____EquipHallOrigin>(true))
		{
			// the weapon shown before goes
			foreach (Transform shown in origin.transform)
				Destroy(shown.gameObject);

			if (!origin.isEquipAble_Weapon(weaponPrefab))	continue;

			GameObject weapon = Instantiate(weaponPrefab);
			// Setting parent keeps the world pose, so the local position and rotation are reset to
			// put the weapon exactly on the origin.
			weapon.transform.parent = origin.transform;
			weapon.transform.localPosition = Vector3.zero;
			weapon.transform.localRotation = Quaternion.identity;
		}
	}
}
