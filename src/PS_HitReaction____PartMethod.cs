/*
 * After a hit, turns a damage report into a reaction key and hands it to the hit unit's
 * PS_ParallelPlanner____MoveUnit. The key is strength, body part and direction joined by #.
 * Strength comes from death, damage and groggy totals. Direction combines the side the attacker
 * stands on, relative to the hit unit, with the attacker's swing type. Reports of any other type
 * are ignored.
 */
using UnityEngine;

[PS_Maker_of_PartMethod("HitAfter")]
public class PS_HitReaction____PartMethod : PS_PartMethod, PS_riSystem____iTouchAfter {
	/// <summary>
	/// Ordered from no reaction to death; the name of the chosen value starts the reaction key.
	/// </summary>
	public enum reActionStrengthKind {None, Normal, Strong, Groggy, Death}
	
	void reAction( object _report )
	{
		PS_SimpleStatus____CountDamage cd = _report as PS_SimpleStatus____CountDamage;
		
		if( cd == null )
		{
			return;
		}
		

		// For a Normal reaction with direction Back the key reads Normal, then the body part name,
		// then Back, separated by #.
		string keyValue = string.Format( "{0}#{1}#{2}"
		                                , get_Strenth( cd ).ToString()
		                                , cd.region.BodyPart
		                                , get_Direction( cd ));
		                                
		
		PS_ParallelPlanner____MoveUnit ppmu = cd.region.MU.GetComponent<PS_ParallelPlanner____MoveUnit>();
		
		ppmu.SetKey( keyValue );
	}
	
	/// <summary>
	/// Checks run in order, so death beats everything and damage under 2 gives None even with large
	/// groggy values; e.g. pureDamage 5, Accrue_Gr 50 and ImpactDamage_Gr 12 give Strong.
	/// </summary>
	reActionStrengthKind get_Strenth( PS_SimpleStatus____CountDamage _cd )
	{
		if( _cd.isDeath == true )
		{
			return reActionStrengthKind.Death;
		}
		if( _cd.pureDamage < 2 )
		{
			return reActionStrengthKind.None;
		}
		if( _cd.region.ssMU.PlayData.Accrue_Gr > 100 )
		{
			return reActionStrengthKind.Groggy;
		}
		if( _cd.ImpactDamage_Gr > 10 )
		{
			return reActionStrengthKind.Strong;
		}
		if( _cd.ImpactDamage_Gr > 0 )
		{
			return reActionStrengthKind.Normal;
		}
		
		return reActionStrengthKind.None;
	}
	
	string get_Direction( PS_SimpleStatus____CountDamage _cd )
	{
		float targetAngle = _cd.region.ssMU.get_TargetAngle( _cd.intruder.ssMU.gameObject );
		PS_SimpleStatus____EnableSet.SwingTypeKind attackerType = get_4Direction( targetAngle );
		PS_SimpleStatus____EnableSet.SwingTypeKind hitType = get_reActionDirection( attackerType, _cd.intruder.enableSet.SwingType );
		
		return hitType.ToString();
	}
	
	/// <summary>
	/// Adding 45 centres each quarter on its axis, e.g. 330 becomes 15 and gives Straight, 100
	/// becomes 145 and gives Right, 200 becomes 245 and gives Back.
	/// </summary>
	PS_SimpleStatus____EnableSet.SwingTypeKind get_4Direction( float _angle )
	{
		PS_SimpleStatus____EnableSet.SwingTypeKind sType = PS_SimpleStatus____EnableSet.SwingTypeKind.Straight;
		
		float angle = (_angle+45) % 360;
		
		if( 90 > angle )
		{
			sType = PS_SimpleStatus____EnableSet.SwingTypeKind.Straight;
		}
		else if( 180 > angle )
		{
			sType = PS_SimpleStatus____EnableSet.SwingTypeKind.Right;
		}
		else if( 270 > angle )
		{
			sType = PS_SimpleStatus____EnableSet.SwingTypeKind.Back;
		}
		else
		{
			sType = PS_SimpleStatus____EnableSet.SwingTypeKind.Left;
		}
		
		return sType;
	}
	
	/// <summary>
	/// From Straight the swing passes through unchanged. From Left each swing steps once along
	/// Straight, Right, Back, Left, e.g. swing Right gives Back. From Right it steps once the other
	/// way. From Back, or any other side, it is reversed. A swing matching none of the four falls
	/// back to Straight.
	/// </summary>
	PS_SimpleStatus____EnableSet.SwingTypeKind get_reActionDirection( PS_SimpleStatus____EnableSet.SwingTypeKind _AttackerDir, PS_SimpleStatus____EnableSet.SwingTypeKind _SwingDir )
	{
		switch(_AttackerDir)
		{
		case PS_SimpleStatus____EnableSet.SwingTypeKind.Straight:
			if( _SwingDir == PS_SimpleStatus____EnableSet.SwingTypeKind.Straight )
			{
				return PS_SimpleStatus____EnableSet.SwingTypeKind.Straight;
			}
			if( _SwingDir == PS_SimpleStatus____EnableSet.SwingTypeKind.Left )
			{
				return PS_SimpleStatus____EnableSet.SwingTypeKind.Left;
			}
			if( _SwingDir == PS_SimpleStatus____EnableSet.SwingTypeKind.Right )
			{
				return PS_SimpleStatus____EnableSet.SwingTypeKind.Right;
			}
			if( _SwingDir == PS_SimpleStatus____EnableSet.SwingTypeKind.Back )
			{
				return PS_SimpleStatus____EnableSet.SwingTypeKind.Back;
			}
			break;
		case PS_SimpleStatus____EnableSet.SwingTypeKind.Left:
			if( _SwingDir == PS_SimpleStatus____EnableSet.SwingTypeKind.Straight )
			{
				return PS_SimpleStatus____EnableSet.SwingTypeKind.Right;
			}
			if( _SwingDir == PS_SimpleStatus____EnableSet.SwingTypeKind.Left )
			{
				return PS_SimpleStatus____EnableSet.SwingTypeKind.Straight;
			}
			if( _SwingDir == PS_SimpleStatus____EnableSet.SwingTypeKind.Right )
			{
				return PS_SimpleStatus____EnableSet.SwingTypeKind.Back;
			}
			if( _SwingDir == PS_SimpleStatus____EnableSet.SwingTypeKind.Back )
			{
				return PS_SimpleStatus____EnableSet.SwingTypeKind.Left;
			}
			
			break;
		case PS_SimpleStatus____EnableSet.SwingTypeKind.Right:
			if( _SwingDir == PS_SimpleStatus____EnableSet.SwingTypeKind.Straight )
			{
				return PS_SimpleStatus____EnableSet.SwingTypeKind.Left;
			}
			if( _SwingDir == PS_SimpleStatus____EnableSet.SwingTypeKind.Left )
			{
				return PS_SimpleStatus____EnableSet.SwingTypeKind.Back;
			}
			if( _SwingDir == PS_SimpleStatus____EnableSet.SwingTypeKind.Right )
			{
				return PS_SimpleStatus____EnableSet.SwingTypeKind.Straight;
			}
			if( _SwingDir == PS_SimpleStatus____EnableSet.SwingTypeKind.Back )
			{
				return PS_SimpleStatus____EnableSet.SwingTypeKind.Right;
			}
			
			break;
		default:
			if( _SwingDir == PS_SimpleStatus____EnableSet.SwingTypeKind.Straight )
			{
				return PS_SimpleStatus____EnableSet.SwingTypeKind.Back;
			}
			if( _SwingDir == PS_SimpleStatus____EnableSet.SwingTypeKind.Left )
			{
				return PS_SimpleStatus____EnableSet.SwingTypeKind.Right;
			}
			if( _SwingDir == PS_SimpleStatus____EnableSet.SwingTypeKind.Right )
			{
				return PS_SimpleStatus____EnableSet.SwingTypeKind.Left;
			}
			if( _SwingDir == PS_SimpleStatus____EnableSet.SwingTypeKind.Back )
			{
				return PS_SimpleStatus____EnableSet.SwingTypeKind.Straight;
			}
			
			break;
		}
		return PS_SimpleStatus____EnableSet.SwingTypeKind.Straight;
	}
	
	
	/// <summary>
	/// Implements the PS_riSystem____iTouchAfter callback by forwarding the report to reAction.
	/// </summary>
	public void TouchAfter (object _report)
	{
		reAction( _report );
	}
	
	
	
	public override void AllCreated () {}
}
