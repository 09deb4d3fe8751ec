/*
 * A manual harness for hit reactions. Test_AttackEntry activates one body region of
 * TargetCharacter and places this object beside the target according to SwingType. It then sets
 * the attacker's and target's stats so a hit lands at the chosen strength, and re-enables the
 * intruder at that region so the hit happens.
 */
using UnityEngine;

public class PS_HitReaction____Tester : MonoBehaviour {
	public GameObject TargetCharacter;
	
	public PS_SimpleStatus____Intruder intruder;
	
	public PS_SimpleStatus____EnableSet eSet = new PS_SimpleStatus____EnableSet();
	
	public PS_HitReaction____TesterStatusCore cde_Attacker;
	public PS_HitReaction____TesterStatusCore cde_Hiter;
	
	public PS_riSystem____MoveUnit.BodyPartKind BodyPart;
	public PS_HitReaction____PartMethod.reActionStrengthKind rStrength;
	public PS_SimpleStatus____EnableSet.SwingTypeKind SwingType;
	
	PS_SimpleStatus____Region targetRegion;

	
	void OnGUI()
	{
	}
	
	/// <summary>
	/// Needs a region of the chosen BodyPart under TargetCharacter and a
	/// PS_SimpleStatus____MoveUnit on this object.
	/// </summary>
	public void Test_AttackEntry()
	{
		if( TargetCharacter == null )
		{
			return;
		}
		if( cde_Attacker == null )
		{
			return;
		}
		if( cde_Hiter == null )
		{
			return;
		}
		
		targetRegion = get_Part( BodyPart );
		
		PS_SimpleStatus____MoveUnit attackerStatus = GetComponent<PS_SimpleStatus____MoveUnit>();
		// Removing before adding keeps each tester element in its list exactly once, however often
		// the test runs.
		targetRegion.ssMU.ElementList.Remove( cde_Hiter );
		attackerStatus.ElementList.Remove( cde_Attacker );
		targetRegion.ssMU.ElementList.Add( cde_Hiter );
		attackerStatus.ElementList.Add( cde_Attacker );
		Move_forSwingType( targetRegion );
		AdjustStatus( targetRegion );

		// Moving the intruder while it is inactive means its OnEnable runs again already at the
		// region's position.
		intruder.gameObject.SetActive(false);
		intruder.transform.position = targetRegion.transform.position;
		intruder.gameObject.SetActive(true);
		
		
	}
	
	void Move_forSwingType( PS_SimpleStatus____Region _targetRegion )
	{
		GameObject t_Obj = _targetRegion.ssMU.gameObject;
		Vector3 m_pos = t_Obj.transform.position;
		
		// Places this object 5 units off the target: ahead for Straight, behind for Back, toward
		// the target's right for Left and toward its left for Right.
		switch( SwingType)
		{
		case PS_SimpleStatus____EnableSet.SwingTypeKind.Straight:
			m_pos += t_Obj.transform.forward * 5f;
			break;
		case PS_SimpleStatus____EnableSet.SwingTypeKind.Back:
			m_pos += t_Obj.transform.forward * -5f;
			break;
		case PS_SimpleStatus____EnableSet.SwingTypeKind.Left:
			m_pos += t_Obj.transform.right * 5f;
			break;
		case PS_SimpleStatus____EnableSet.SwingTypeKind.Right:
			m_pos += t_Obj.transform.right * -5f;
			break;
		}
		
		transform.position = m_pos;
	}
	
	void AdjustStatus( PS_SimpleStatus____Region _targetRegion )
	{
		PS_SimpleStatus____PlayData playD = _targetRegion.ssMU.PlayData;
		PS_SimpleStatus____CoreData coreD = _targetRegion.ssMU.CoreData;
		
		// AP is set just over the target's DP, and the margins of 2, 12 and 102 over RGr line up
		// with the 0, 10 and 100 thresholds in get_Strenth. Death instead sets AP to 110 times DP
		// plus HP.
		switch( rStrength )
		{
		case PS_HitReaction____PartMethod.reActionStrengthKind.None:
			
			cde_Attacker.AP = coreD.DP + 3;
			playD.Accrue_Gr = 0f;
			cde_Attacker.Gr = 0;
			
			break;
		case PS_HitReaction____PartMethod.reActionStrengthKind.Normal:
			
			cde_Attacker.AP = coreD.DP + 3;
			playD.Accrue_Gr = 0f;
			cde_Attacker.Gr = (int) (coreD.RGr + 2f);
			
			break;
		case PS_HitReaction____PartMethod.reActionStrengthKind.Strong:
			
			cde_Attacker.AP = coreD.DP + 3;
			playD.Accrue_Gr = 0f;
			cde_Attacker.Gr = (int) (coreD.RGr + 12f);
			
			break;
		case PS_HitReaction____PartMethod.reActionStrengthKind.Groggy:
			
			cde_Attacker.AP = coreD.DP + 3;
			playD.Accrue_Gr = 0f;
			cde_Attacker.Gr = (int) (coreD.RGr + 102f);
			
			break;
			
		case PS_HitReaction____PartMethod.reActionStrengthKind.Death:
			
			playD.Accrue_Gr = 0f;
			cde_Attacker.AP = ( coreD.DP + coreD.HP ) * 110;
			cde_Attacker.Gr = (int) (coreD.RGr + 102f);
			
			break;
		}
	}
	
	
	
	PS_SimpleStatus____Region get_Part( PS_riSystem____MoveUnit.BodyPartKind _part )
	{
		PS_SimpleStatus____Region r = null;
		// Includes inactive regions; every region is switched off and only the last one with the
		// chosen part is switched back on.
		PS_SimpleStatus____Region[] regions = TargetCharacter.GetComponentsInChildren<PS_SimpleStatus____Region>( true );
		
		foreach(PS_SimpleStatus____Region reg in regions)
		{
			reg.gameObject.SetActive( false );
			if( reg.BodyPart == _part )
			{
				r = reg;
			}
		}
		r.gameObject.SetActive( true );
		
		return r;
	}
}
