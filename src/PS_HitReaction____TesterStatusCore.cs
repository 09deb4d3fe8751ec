/*
 * Overrides attack and groggy attack rather than adding to them, with Gr going into AGr; a
 * negative field, such as the default -1, leaves that value unchanged.
 */
using UnityEngine;

public class PS_HitReaction____TesterStatusCore : PS_SimpleStatus____CoreDataElement {
	
	public int AP = -1;
	public int Gr = -1;

	public override void ApplyElement (ref PS_SimpleStatus____CoreData _coreData, PS_SimpleStatus____SkilledData _skData)
	{
		if( AP >= 0 )
		{
			_coreData.AP = AP;
		}
		if( Gr >= 0 )
		{
			_coreData.AGr = Gr;
		}
	}
}
