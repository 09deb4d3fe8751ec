/*
 * Holds the NGUI button that closes the cannot-enchant notice.
 */
using UnityEngine;
using System; // ATRIBUTE

public class UI_Linker__NGUI_Cant_Enchant : MonoBehaviour {
	public UIButton Checkbutton;
}	
