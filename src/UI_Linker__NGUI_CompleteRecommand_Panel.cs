using UnityEngine;

public class UI_Linker__NGUI_CompleteRecommand_Panel : MonoBehaviour {
	public UIButton CheckButton;
}
