/*
 * Exposes the damage panel's UILabel so that code can reach it.
 */
using UnityEngine;

public class UI_Linker__NGUI_Damage_Panel : MonoBehaviour {
	public UILabel Damage_Label;
}
