/*
 * Builds the Recommand panel from a prefab and adds its linked widget tree under the first UIRoot.
 * It localizes that tree's labels and hooks the Go button to OnClick_Go_Button. A click asks
 * PS_RecommandGame____PartMethod to go to its page, then destroys both the panel and the linked
 * tree.
 */
using UnityEngine;

public class NGUI_Recommand_Panel : MonoBehaviour {
	public GameObject prefab_UI_Linker;
	public string LocalPanel_Name = "NGUI_Recommand_Panel";
	UI_Linker__NGUI_Recommand_Panel UI_Linker;

	void OnClick_Go_Button()
	{
		// PartMethods are looked up by their type's simple name in the table PicnicSystem.Awake
		// fills; a missing entry makes the dictionary indexer throw KeyNotFoundException.
		PS_RecommandGame____PartMethod recommand_PM = (PS_RecommandGame____PartMethod)PicnicSystem.My.Loaded_Methods [typeof(PS_RecommandGame____PartMethod).Name];
		recommand_PM.Go_Page ();

		SelfDestory();
	}

	void SelfDestory()
	{
		if (UI_Linker != null)
			Destroy(UI_Linker.gameObject);

		Destroy (gameObject);
	}

	public static NGUI_Recommand_Panel SelfCreate(GameObject _prefab)
	{
		GameObject panel = Instantiate (_prefab);
		NGUI_Recommand_Panel NGUI_Panel = panel.GetComponent<NGUI_Recommand_Panel> ();

		GameObject link = UnityEngine.Object.Instantiate (NGUI_Panel.prefab_UI_Linker);
		NGUI_Panel.UI_Linker = link.GetComponent<UI_Linker__NGUI_Recommand_Panel> ();

		// Setting transform.parent keeps the world scale, so under a scaled UIRoot the local scale
		// changes; the next line puts it back to one. This needs at least one UIRoot.
		link.transform.parent = UIRoot.list [0].transform;
		link.transform.localScale = new Vector3 (1f, 1f, 1f);
		// The localization table is keyed by the panel object's name, so reg_AllLabel_fromTopPanel
		// finds rows only when this name matches them.
		link.name = NGUI_Panel.LocalPanel_Name;

		PS_NGUI_Localization____PartMethod NGUI_Localization_PM =(PS_NGUI_Localization____PartMethod) PicnicSystem.My.Loaded_Methods [typeof(PS_NGUI_Localization____PartMethod).Name];
		NGUI_Localization_PM.reg_AllLabel_fromTopPanel (link);

		// listeners
		NGUI_Panel.UI_Linker.GoButton.onClick.Add (new EventDelegate (NGUI_Panel, "OnClick_Go_Button"));

		return NGUI_Panel;
	}
}
