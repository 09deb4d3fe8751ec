/*
 * Forwards NGUI press and release events to the assigned ButtonPress handler.
 */
using UnityEngine;

public class NGUI_Control_Panel__Button : MonoBehaviour {
	public delegate void ButtonPress_Del(bool status);
	public ButtonPress_Del ButtonPress;
	
	void OnPress(bool status) {
		ButtonPress (status);
	}	




}
