/*
 * Holds the NGUI widgets of the sell panel, set in the prefab.
 */
using UnityEngine;
using System; // ATRIBUTE

public class UI_Linker__NGUI_Sell_Panel : MonoBehaviour {
	public UIButton Button_Done;
	public UIButton Button_Cancel;
	public UISprite Sprite_Icon;
	public UILabel Label_ItemName;
	/// <summary>
	/// The sell panel parses this text as the quantity to sell.
	/// </summary>
	public UILabel Label_Qty;
	
	/// <summary>
	/// Filled with the stack count when the panel is created.
	/// </summary>
	public UIInput Input_Qty;
	
	
	public UILabel Label_GetitGold;
}	
