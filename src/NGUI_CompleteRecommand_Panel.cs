/*
 * Passes a prefab to Self_Create and returns the resulting check-net panel.
 */
using UnityEngine;

public class NGUI_CompleteRecommand_Panel : NGUI_CheckNet_Panel {

	public static NGUI_CheckNet_Panel SelfCreate(GameObject _prefab)
	{
		return Self_Create (_prefab);
	}
}
