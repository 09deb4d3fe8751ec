/*
 * Temporarily switches off every status region under an owner object. selfCreate makes a holder
 * object that deactivates them, then registers it with the deleter part method for the owner with
 * a value of 10. When the holder is destroyed, OnDestroy switches the same regions back on.
 */
using UnityEngine;

public class PS_ignore10 : MonoBehaviour
{
	public PS_SimpleStatus____Region[] OwnerRegions = new PS_SimpleStatus____Region[0];

	public void ignoreEntry(GameObject _OwnerObj)
	{
		// Passing true also collects inactive children, so regions that were already off are
		// switched on as well when the holder is destroyed.
		OwnerRegions = _OwnerObj.GetComponentsInChildren<PS_SimpleStatus____Region>(true);
		foreach(PS_SimpleStatus____Region region in OwnerRegions)
		{
			region.gameObject.SetActive(false);
		}
	}

	void OnDestroy()
	{
		foreach(PS_SimpleStatus____Region region in OwnerRegions)
		{
			region.gameObject.SetActive(true);
		}
	}

	public static PS_ignore10 selfCreate(GameObject _OwnerObj)
	{
		GameObject obj = new GameObject("PS_ignore10");
		PS_ignore10 iG = obj.AddComponent<PS_ignore10>();
		iG.ignoreEntry(_OwnerObj);

		PS_withDeleter____PartMethod wdPM = (PS_withDeleter____PartMethod)PicnicSystem.My.Loaded_Methods[ typeof(PS_withDeleter____PartMethod).Name];
		wdPM.AllSetList.Add(new PS_withDeleter____OneSet(_OwnerObj, obj, 10));
		return iG;
	}
}
