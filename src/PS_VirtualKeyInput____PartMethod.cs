/*
 * Keeps named virtual buttons and updates each one every frame. After that, it sends the name of
 * each pressed button as a key to the controlled character's planner unit.
 */
using UnityEngine;
using System.Collections.Generic;

[PS_Maker_of_PartMethod("Input")]
public class PS_VirtualKeyInput____PartMethod : PS_PartMethod_Run
{
	public List<PS_VirtualKeyInput____ButtonBaseType> Buttons = new List<PS_VirtualKeyInput____ButtonBaseType>();

	// the named button, made on first use
	public PS_VirtualKeyInput____ButtonBaseType get_Button(string _name)
	{
		// Linear search: the first button with the name wins.
		foreach (PS_VirtualKeyInput____ButtonBaseType aButton in Buttons)
		{
			if (aButton.Name == _name)
				return aButton;
		}

		// An unknown name adds a button, so a later call with that name returns this same object.
		PS_VirtualKeyInput____ButtonBaseType aRes = new PS_VirtualKeyInput____ButtonBaseType(_name);
		Buttons.Add(aRes);
		return aRes;
	}

	#region Life_Cycle_PMRun

	public override void AllCreated() {}

	public override void once_Update()
	{
		foreach (PS_VirtualKeyInput____ButtonBaseType aButton in Buttons)
			aButton.once_Update();

		// Buttons update before keys are sent, so the keys reflect this frame's state.
		send_Keys();
	}

	public override void once_LateUpdate() {}
	public override void once_OnGUI() {}

	#endregion

	// before the player is created there is no controlled character
	void send_Keys()
	{
		PS_cLoader_fSS____CtrlCharacter aCtrlCha = PS_cLoader_fSS____PartMethod.My.FindCtrlCharacter();
		if (aCtrlCha == null)
			return;

		PS_ParallelPlanner____MoveUnit aPPMU = aCtrlCha.GetComponent<PS_ParallelPlanner____MoveUnit>();
		foreach (PS_VirtualKeyInput____ButtonBaseType aButton in Buttons)
		{
			if (aButton.State)
				aPPMU.SetKey(aButton.Name);
		}
	}
}
