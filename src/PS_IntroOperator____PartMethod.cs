/*
 * Spawns the intro UI object once, on the first late update in which the loaded scene name equals
 * targetScene; isLoaded then blocks any further spawns.
 */
using UnityEngine;

[PS_Maker_of_PartMethod("GameOperator")]
public class PS_IntroOperator____PartMethod : PS_PartMethod_Run
{
	public bool isLoaded;
	public GameObject IntroNGUI;
	public string targetScene = "RFC_Init";

	#region Life_Cycle_PM
	public override void AllCreated()
	{

	}
	#endregion
	#region Life_Cycle_PMRun
	public override void once_Update()
	{		
		
	}
	public override void once_LateUpdate()
	{
		if (isLoaded)	return;
		// In any other scene nothing is spawned and isLoaded stays false.
		if (targetScene != Application.loadedLevelName)	return;
		Instantiate(IntroNGUI);
		isLoaded = true;
	}
	public override void once_OnGUI()
	{
		
	}
	#endregion
}
