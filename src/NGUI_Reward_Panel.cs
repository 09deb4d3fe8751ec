/*
 * Shows a list of rewards. Self_Create puts obtained items first and failed items after in one
 * array and records how many were obtained. Every LateUpdate hides all item slots and refills one
 * slot per reward, showing a warning on the failed ones. Creating the panel also spawns the ending
 * sound object.
 */
using UnityEngine;

using System.Collections.Generic;

public class NGUI_Reward_Panel : MonoBehaviour {
	public GameObject prefab_UI_Linker;
	public string LocalPanel_Name = "NGUI_Reward_Panel";

	/// <summary>
	/// Obtained items come first and failed items after; SuccessItemCount marks where the failed
	/// ones begin.
	/// </summary>
	PS_ItemManager___Item[] RewardItems = new PS_ItemManager___Item[0];


	PS_ItemBasicData____PartMethod iBD_PM;

	UI_Linker__NGUI_Reward_Panel UI_Linker;
	public GameObject EndingSoundObj;


	int SuccessItemCount;
	// Use this for initialization
	void Start () {
	
	}

	void LateUpdate() {
		show_allItem ();
	}
	
	/// <summary>
	/// Redraws from scratch every frame. Each of the linker's four slot arrays needs at least
	/// RewardItems.Length entries. For example, 2 obtained and 1 failed shows slots 0 and 1 without
	/// a warning and slot 2 with one; any remaining slots stay hidden.
	/// </summary>
	void show_allItem()
	{
		//Hide all
		foreach (UIPanel obj in UI_Linker.ItemPanels) {
			obj.gameObject.SetActive(false);		
		}
		
		
		
		//Register
		for (int i = 0; i < RewardItems.Length; i ++) {
			
			PS_ItemManager___Item item = RewardItems[i];
			UI_Linker.ItemPanels[i].gameObject.SetActive(true);
			
			// The icon comes from the basic-data entry for the item's BasicTypeID, while the count
			// comes from the item itself.
			PS_ItemBasicData____Data itemData = iBD_PM.get_BasicData(item.BasicTypeID);
			UI_Linker.ItemIcons[i].spriteName = itemData.NGUI_IconImage;
			UI_Linker.ItemCountLebels[i].text = item.Count.ToString();
			if(i<SuccessItemCount)
			{
				
				UI_Linker.WarningLabelPanels[i].gameObject.SetActive(false);
			}
			else
			{
				UI_Linker.WarningLabelPanels[i].gameObject.SetActive(true);
			}
			
		}
		
	}

	void SelfDestory()
	{
		if (UI_Linker != null)
			Destroy(UI_Linker.gameObject);
		
		Destroy (gameObject);
	}
	
	public static NGUI_Reward_Panel Self_Create(GameObject _prefab, List<PS_ItemManager___Item> hasItemList, List<PS_ItemManager___Item> nohasItemList)
	{
		GameObject panel = Instantiate (_prefab);
		NGUI_Reward_Panel NGUI_Panel = panel.GetComponent<NGUI_Reward_Panel> ();
		
		GameObject link = UnityEngine.Object.Instantiate (NGUI_Panel.prefab_UI_Linker);
		NGUI_Panel.UI_Linker = link.GetComponent<UI_Linker__NGUI_Reward_Panel> ();
		
		link.transform.parent = UIRoot.list [0].transform;
		link.transform.localScale = new Vector3 (1f, 1f, 1f);
		link.name = NGUI_Panel.LocalPanel_Name;
		
		PS_NGUI_Localization____PartMethod NGUI_Localization_PM =(PS_NGUI_Localization____PartMethod) PicnicSystem.My.Loaded_Methods [typeof(PS_NGUI_Localization____PartMethod).Name];
		NGUI_Localization_PM.reg_AllLabel_fromTopPanel (link);
        //리스너 설정

        NGUI_Panel.UI_Linker.ButtonGet.onClick.Add (new EventDelegate (NGUI_Panel, "SelfDestory"));




		NGUI_Panel.iBD_PM = (PS_ItemBasicData____PartMethod)PicnicSystem.My.Loaded_Methods [typeof(PS_ItemBasicData____PartMethod).Name];

		//정보 등록
		List<PS_ItemManager___Item> mergeList = new List<PS_ItemManager___Item>();

		mergeList.AddRange (hasItemList);
		mergeList.AddRange (nohasItemList);

		// The order of the two AddRange calls decides which slots count as obtained, and
		// SuccessItemCount relies on obtained items coming first.
		NGUI_Panel.RewardItems = mergeList.ToArray ();

		NGUI_Panel.SuccessItemCount = hasItemList.Count;
		
		UnityEngine.Object.Instantiate (NGUI_Panel.EndingSoundObj);
		return NGUI_Panel;
	}
}
