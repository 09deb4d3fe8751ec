/*
 * Carries one spawn request for the MoveUnit life manager: the prefab's tag and name, its pose and
 * scale, components to add and property strings. It also holds the slots filled once the object is
 * made.
 */
using UnityEngine;
using System.Collections.Generic;

// Not Serializable: its owners test their request fields for null.
public class PSMU_LifeManager__RegRequest
{
	public string Tag;
	public string Name;
	public Vector3 Position;
	public Vector3 Euler;
	public Vector3 Scale;
	public string[] AddComp;
	public string[] Properties;

	public GameObject createdObj = null;
	public bool created = false;
	public Dictionary<string, object> subInfors = new Dictionary<string, object>();

	public PSMU_LifeManager__RegRequest(string _tag, string _name, Vector3 _position, Vector3 _euler, Vector3 _scale, string[] _addComp, string[] _properties)
	{
		Tag = _tag;
		Name = _name;
		Position = _position;
		Euler = _euler;
		Scale = _scale;
		AddComp = _addComp;
		Properties = _properties;
	}

	public bool isExistProperty(string _property)
	{
		// Properties must be an array, because foreach over null throws; an empty array answers
		// false. Matching is exact and case-sensitive.
		foreach (string aProperty in Properties)
		{
			if (aProperty == _property)
				return true;
		}
		return false;
	}
}
