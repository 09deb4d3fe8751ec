/*
 * Exposes the option dialog's three buttons, its language popup and its volume slider.
 */
using UnityEngine;

public class UI_Linker__NGUI_Option_Panel : MonoBehaviour {
	public UIButton Button_Cancel;
	public UIButton Button_Apply;
	public UIButton Button_Done;

	public UIPopupList LanguagePopupList;

	public UISlider VolumeSlider;
}
