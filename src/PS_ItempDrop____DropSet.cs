/*
 * Serializable drop entry: the prefab to spawn, a drop chance between 0 and 1, and the spawned
 * object's lifetime.
 */
using UnityEngine;

[System.Serializable]
public class PS_ItempDrop____DropSet
{
	public GameObject prefabObj;
	public float DropRate = 0.3f;
	public float LifeTime = 30;
}
