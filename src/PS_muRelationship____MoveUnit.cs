/*
 * Adds player and owner data to a MoveUnit; get_TopOS climbs the owners to the top unit.
 */
using UnityEngine;

public class PS_muRelationship____MoveUnit : MoveUnit
{
	public PS_muRelationship____Player Player = new PS_muRelationship____Player();
	public PS_muRelationship____Ownership Ownership = new PS_muRelationship____Ownership();

	/// <summary> Follows the owners up to the top unit. </summary>
	public PS_muRelationship____MoveUnit get_TopOS()
	{
		PS_muRelationship____MoveUnit aTop = this;
		// Every owner must carry this component, and the owner chain must end, or the loop never
		// stops.
		while (aTop.Ownership.myOwner != null)
		{
			aTop = aTop.Ownership.myOwner.GetComponent<PS_muRelationship____MoveUnit>();
		}
		return aTop;
	}
}
