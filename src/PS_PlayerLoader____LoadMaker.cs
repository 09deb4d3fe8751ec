/*
 * On Start, registers this object with the player loader part method, which uses its position as
 * the player's spawn point.
 */
using UnityEngine;

public class PS_PlayerLoader____LoadMaker : MonoBehaviour
{

	void Start()
	{
		PS_PlayerLoader____PartMethod pl_PM = (PS_PlayerLoader____PartMethod)PicnicSystem.My.Loaded_Methods[typeof(PS_PlayerLoader____PartMethod).Name];
		pl_PM.loadMaker = this;
	}
}
