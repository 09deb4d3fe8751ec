/*
 * Pairs a player name with an owner object, both given to the constructor.
 */
using UnityEngine;

public class PS_muRelationship____SubInfor_atCreate
{
	public string PlayerName;
	public GameObject Owner;

	public PS_muRelationship____SubInfor_atCreate(string _playerName, GameObject _owner)
	{
		PlayerName = _playerName;
		Owner = _owner;
	}
}
