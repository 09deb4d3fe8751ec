using UnityEngine;

// Shown when the recommended page is opened: the CheckNet panel's OK window under its own LocalPanel_Name.
public class NGUI_CompleteRecommand_Panel : NGUI_CheckNet_Panel {

	public static NGUI_CheckNet_Panel SelfCreate(GameObject _prefab)
	{
		return Self_Create (_prefab);
	}
}
