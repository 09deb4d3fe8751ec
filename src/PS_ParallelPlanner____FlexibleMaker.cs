/*
 * Serializable pair of a maker name and its GameObject, editable in the Inspector.
 */
using UnityEngine;

[System.Serializable]
public class PS_ParallelPlanner____FlexibleMaker
{
	public string makerName = string.Empty;
	public GameObject makerObj = null;
}
