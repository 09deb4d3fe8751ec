/*
 * Hit-back settings read from an intruder's enable set: a move kind, a move distance vector, a
 * pick distance and a run time that defaults to 0.3.
 */
using UnityEngine;

public class PS_HitBackMove____SetData : PS_SimpleStatus____EnableSet_Extensions
{
	public enum MoveTypeKind
	{
		NormalHit,
		Explosion
	}
	public MoveTypeKind MoveType;


	public Vector3 MoveDistance = Vector3.zero;

	public float pickDistance;
	
	public float Runtime = 0.3f;
}
