/*
 * Exposes the label that NGUI_version_Panel fills with version text.
 */
using UnityEngine;

public class UI_Linker__NGUI_version_Panel : MonoBehaviour {
	public UILabel Version_Label;
}
