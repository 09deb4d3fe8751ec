/*
 * Serializable holder of a unit's owner object; null means no owner.
 */
using UnityEngine;

[System.Serializable]
public class PS_muRelationship____Ownership
{
	public GameObject myOwner = null;
}
