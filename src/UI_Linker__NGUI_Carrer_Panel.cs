/*
 * Holds the NGUI widgets that the career-change panel fills in and wires.
 */
using UnityEngine;
using System; // ATRIBUTE

public class UI_Linker__NGUI_Carrer_Panel : MonoBehaviour {
	public UILabel ContextsLabel;
	/// <summary>
	/// Hidden when the move unit offers fewer than two next careers.
	/// </summary>
	public UIPanel Change_2_Button_MainPanel;
	public UILabel career_1_Label;
	public UILabel career_2_Label;
	public UIButton Change_1_Button;
	public UIButton Change_2_Button;
	public UIButton Cancel_Button;
}	
