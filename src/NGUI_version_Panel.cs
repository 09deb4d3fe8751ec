/*
 * Builds the version panel and its linked widget tree under the first UIRoot, as the Recommand
 * panel does, and writes the game name, version number and platform into its label.
 */
using UnityEngine;

public class NGUI_version_Panel : MonoBehaviour {
	public GameObject prefab_UI_Linker;
	public string LocalPanel_Name = "NGUI_version_Panel";
	UI_Linker__NGUI_version_Panel UI_Linker;

	public static NGUI_version_Panel SelfCreate(GameObject _prefab, PS_BaseInformation____PartMethod _baseInfor)
	{
		GameObject panel = Instantiate (_prefab);
		NGUI_version_Panel NGUI_Panel = panel.GetComponent<NGUI_version_Panel> ();

		GameObject link = UnityEngine.Object.Instantiate (NGUI_Panel.prefab_UI_Linker);
		NGUI_Panel.UI_Linker = link.GetComponent<UI_Linker__NGUI_version_Panel> ();

		link.transform.parent = UIRoot.list [0].transform;
		link.transform.localScale = new Vector3 (1f, 1f, 1f);
		link.name = NGUI_Panel.LocalPanel_Name;

		// Example: GameName "Game", VerNo 1.2 and platform Android give "Game Ver.1.2 (Android)".
		NGUI_Panel.UI_Linker.Version_Label.text = string.Format ("{0} Ver.{1} ({2})", _baseInfor.GameName, _baseInfor.VerNo, _baseInfor.platform);

		return NGUI_Panel;
	}
}
