/*
 * Exposes the Go UIButton of the Recommand panel's widget tree.
 */
using UnityEngine;

public class UI_Linker__NGUI_Recommand_Panel : MonoBehaviour {
	public UIButton GoButton;
}
