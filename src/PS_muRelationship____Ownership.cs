using UnityEngine;

// The unit that owns this one (null: a top unit).
[System.Serializable]
public class PS_muRelationship____Ownership
{
	public GameObject myOwner = null;
}
