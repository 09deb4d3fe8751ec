/*
 * Each frame asks every set in AllSetList to Delete and removes each one whose Delete returns
 * true.
 */
using UnityEngine;
using System.Collections.Generic;

[PS_Maker_of_PartMethod("Effect")]
public class PS_withDeleter____PartMethod : PS_PartMethod_Run
{
	public List<PS_withDeleter____OneSet> AllSetList = new List<PS_withDeleter____OneSet>();

	public override void AllCreated() {}

	public override void once_Update()
	{
		AllSetList.RemoveAll(set => set.Delete());
	}
	public override void once_LateUpdate() {}
	public override void once_OnGUI() {}
}
