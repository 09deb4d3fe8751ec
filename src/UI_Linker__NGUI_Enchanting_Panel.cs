/*
 * Holds the progress slider of the timed enchanting panel.
 */
using UnityEngine;
using System; // ATRIBUTE

public class UI_Linker__NGUI_Enchanting_Panel : MonoBehaviour {
	public UISlider Progress;
}	
