using UnityEngine;
using System.Collections.Generic;

[PS_Maker_of_PartMethod("MoveUnit")]
public class PS_muRelationship____PartMethod : PS_PartMethod, PS_muLifeManager____Interface
{
	public static PS_muRelationship____PartMethod My = null;

	/// <summary> The team of the player's characters. </summary>
	public PS_muRelationship____Player CtrlHero = new PS_muRelationship____Player { Name = "Hero" };

	List<PS_muRelationship____MoveUnit> Units = new List<PS_muRelationship____MoveUnit>();

	#region Life_Cycle_PM
	public override void AllCreated()
	{
		My = this;
	}
	#endregion

	#region PS_muLifeManager____Interface
	public void afterCreate(PSMU_LifeManager__RegRequest _request)
	{
		// Units created without this sub-info get no relationship component and are never listed.
		if (!_request.subInfors.ContainsKey(typeof(PS_muRelationship____SubInfor_atCreate).Name))	return;

		PS_muRelationship____SubInfor_atCreate aInfor = (PS_muRelationship____SubInfor_atCreate)_request.subInfors[typeof(PS_muRelationship____SubInfor_atCreate).Name];

		PS_muRelationship____MoveUnit aRMU = _request.createdObj.AddComponent<PS_muRelationship____MoveUnit>();
		aRMU.Player.Name = aInfor.PlayerName;
		aRMU.Ownership.myOwner = aInfor.Owner;

		// Destroyed units compare equal to null, so they drop out here before the new one is
		// added.
		Units.RemoveAll(u => u == null);
		Units.Add(aRMU);
	}
	#endregion

	/// <summary> The top units of _a and _b are of different teams. </summary>
	public bool checkEnemy(PS_muRelationship____MoveUnit _a, PS_muRelationship____MoveUnit _b)
	{
		// A unit is never its own enemy, as both names then match.
		return _a.get_TopOS().Player.Name != _b.get_TopOS().Player.Name;
	}

	/// <summary> The first created top unit of the team. </summary>
	public PS_muRelationship____MoveUnit get_FirstMainUnit(string _teamName)
	{
		// Units keeps creation order, so the earliest unowned unit of the team is returned.
		foreach (PS_muRelationship____MoveUnit aUnit in Units)
		{
			if (aUnit == null)	continue;
			if (aUnit.Ownership.myOwner != null)	continue;
			if (aUnit.Player.Name == _teamName)
				return aUnit;
		}
		return null;
	}

	/// <summary> The live top enemy units of _me between the two radii around its position + _offset. </summary>
	public PS_muRelationship____MoveUnit[] get_AllEnemies(PS_muRelationship____MoveUnit _me, Vector3 _offset, float _nearRadius, float _searchRadius, bool _onlyTop)
	{
		Vector3 aCenter = _me.Position + _offset;
		List<PS_muRelationship____MoveUnit> aRes = new List<PS_muRelationship____MoveUnit>();

		foreach (PS_muRelationship____MoveUnit aUnit in Units)
		{
			if (aUnit == null || !aUnit.gameObject.activeInHierarchy)	continue;
			if (_onlyTop && aUnit.Ownership.myOwner != null)	continue;
			// _me is never returned, as checkEnemy with itself gives false.
			if (!checkEnemy(_me, aUnit))	continue;

			float aDis = Vector3.Distance(aCenter, aUnit.Position);
			// Both radii are inclusive: with 2 and 10, distances 2 and 10 count, 1.9 does not.
			if (aDis < _nearRadius || aDis > _searchRadius)	continue;

			aRes.Add(aUnit);
		}
		return aRes.ToArray();
	}
}
