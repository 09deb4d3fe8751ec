/*
 * Serializable reward data. Each reward set names an item, a take chance and an inclusive count
 * range. Each stage set groups rewards by scene type, scene ID and an inclusive level range.
 */
using UnityEngine;

[System.Serializable]
public class PS_RaidReward____RewardSet
{
	public PS_ItemBasicData____Data iBD;
	public string Description = string.Empty;
	public float takeRate = 0.1f;
	public int Count_Min = 1;
	public int Count_Max = 1;
}

[System.Serializable]
public class PS_RaidReward____StageSet
{
	public string SetName = string.Empty;
	public string sceneType = string.Empty;
	public string sceneID = string.Empty;
	public int StageLV_Min = 1;
	public int StageLV_Max = 10;
	
	public PS_RaidReward____RewardSet[] RewardSets = new PS_RaidReward____RewardSet[0];
}
