/*
 * Grants stage rewards. takeReward finds the first stage set whose scene type, scene ID and level
 * range match, rolls each reward in it, and tries to put the rolled count into the inventory. Each
 * result goes into the caller's received or not-received list, and the inventory is then saved.
 * The inventory part method is fetched in AllCreated.
 */
using UnityEngine;
using System.Collections.Generic;

[PS_Maker_of_PartMethod("GameOperator")]
public class PS_RaidReward____PartMethod : PS_PartMethod
{
	public GameObject prefab_rewardPanel;
	public PS_InventorySystem____PartMethod ivn_PM;

	public PS_RaidReward____StageSet[] RewardSets = new PS_RaidReward____StageSet[0];

	void Awake()
	{

	}

	// 스테이지 보고.
	public void takeReward(string _sceneType, string _sceneID, int StageLevel, List<PS_ItemManager___Item> hasItemList, List<PS_ItemManager___Item> nohasItemList)
	{
		// 스테이지 속성 획득.
		PS_RaidReward____StageSet rewardSet = get_StageSet(_sceneType, _sceneID, StageLevel);

		// With no matching stage set, nothing is granted and the inventory is not saved.
		if (rewardSet == null)	return;

		foreach( PS_RaidReward____RewardSet set in rewardSet.RewardSets)
		{
			float endRate = Random.Range(0,1.0f);
			// A reward is taken when the roll is at or below takeRate, so a takeRate of 0.1
			// succeeds about one time in ten.
			if (endRate > set.takeRate)	continue;

			// 출력 개수 정리.
			int dropGap = set.Count_Max - set.Count_Min;
			// Integer Random.Range excludes its upper bound, hence the +1. With Count_Min 2 and
			// Count_Max 5, the gap is 3, the extra count is 0 to 3, and the final count is 2 to 5.
			int extraCount = Random.Range(0,dropGap+1);
			long use_DropCount = extraCount + set.Count_Min;

			// 보상 들어가기 시도.
			bool tryResult = ivn_PM.into_Item( set.iBD.TypeID, use_DropCount );

			if (tryResult)	// 들어감.
			{
				// Either list may be null; that outcome is then simply not reported back.
				if (hasItemList != null)
				{
					PS_ItemManager___Item newItem = new PS_ItemManager___Item();
					newItem.BasicTypeID = set.iBD.TypeID;
					newItem.Count = use_DropCount;

					hasItemList.Add( newItem);
				}
			}
			else	// 못 들어감. - 가방 가득임.
			{
				if (nohasItemList != null)
				{
					PS_ItemManager___Item newItem = new PS_ItemManager___Item();
					newItem.BasicTypeID = set.iBD.TypeID;
					newItem.Count = use_DropCount;
					
					nohasItemList.Add( newItem);
				}
			}
		}

		ivn_PM.Save_toFile();
	}

	// 스테이지에 맞는 보상 목록 찾기.
	PS_RaidReward____StageSet get_StageSet(string _sceneType, string _sceneID, int _lv)
	{
		// Sets are checked in array order, so where ranges overlap the earliest match wins; both
		// level bounds are inclusive.
		foreach( PS_RaidReward____StageSet set in RewardSets)
		{
			// 스테이지 타입.
			if (_sceneType != set.sceneType)	continue;
		
			// 스테이지 ID.
			if (_sceneID != set.sceneID)	continue;

			if (_lv < set.StageLV_Min)	continue;
			if (_lv > set.StageLV_Max)	continue;

			return set;
		}

		return null;
	}

	#region Life_Cycle_PM
	
	public override void AllCreated()
	{
		ivn_PM = (PS_InventorySystem____PartMethod)PicnicSystem.My.Loaded_Methods[typeof(PS_InventorySystem____PartMethod).Name];
	}
	
	#endregion
}
