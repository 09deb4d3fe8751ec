/*
 * Holds the NGUI widgets of the enchant panel, set in the prefab.
 */
using UnityEngine;
using System; // ATRIBUTE

public class UI_Linker__NGUI_Enchant_Panel : MonoBehaviour {
	public UIButton Button_Done;
	public UIButton Button_Cancel;
	public UISprite Sprite_Icon;
	public UILabel Label_ItemName;
	public UILabel EnchantLevel;
	public UILabel Explanation;
}	
