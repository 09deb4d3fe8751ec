/*
 * Describes items as components placed on prefabs and finds them by number.
 * PS_ItemBasicData____Data holds an item's type, stack size, sell price, grade, icon name,
 * localisation keys and attached part components. The part method keeps the OriginItems array, and
 * get_BasicData returns the first entry with a matching TypeID.
 */
using UnityEngine;
using PS;

public class PS_ItemBasicData____Data : MonoBehaviour
{
	public enum ItemTypeKind
	{
		Character, Coin, Consumable, Equip,
		weapon_Ring, weapon_Staff, weapon_Mace, weapon_Mitt, weapon_Sword, weapon_Rifle,
		ETC
	}
	
	/// <summary>
	/// -1 marks an item whose number has not been set.
	/// </summary>
	public int TypeID = -1;
	
	public GameObject EquipPrefab;
	
	public long FullCount = 1;
	public int SellCost = 1;
	public int Grade = 1;
	
	public ItemTypeKind ItemType = ItemTypeKind.Consumable;
	
	public string NGUI_IconImage = string.Empty;
	
	public string Name_LocalTopPanel = string.Empty;
    public string Name_LocalID = string.Empty;
	
	/// <summary>
	/// The parts are components deriving from the abstract PS_ItemBasicData____DataPart; the base
	/// class adds no members.
	/// </summary>
	public PS_ItemBasicData____DataPart [] partDatas = new PS_ItemBasicData____DataPart[0];
}

public abstract class PS_ItemBasicData____DataPart : MonoBehaviour
{
	
	
}

[PS_Maker_of_PartMethod("Item", null, "PS_ItemBasicData____PartMethod____E", "refresh")]
public class PS_ItemBasicData____PartMethod : PS_PartMethod
{
	public string ItemPath = "+8.Objects/600. Items";
	public PS_ItemBasicData____Data[] OriginItems = new PS_ItemBasicData____Data[0];
	
	public override void AllCreated ()
	{
		
	}
	public PS_ItemBasicData____Data get_BasicData(int _typeID)
	{
		foreach ( PS_ItemBasicData____Data item in OriginItems)
		{
			if (_typeID == item.TypeID)
				return item;
		}
		
		// With no match, or an empty OriginItems, the result is null.
		return null;
	}
}
