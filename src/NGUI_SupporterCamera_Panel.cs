/*
 * Spawns a panel, its linker under the first NGUI root, and a supporter camera prefab, and keeps
 * the Camera from that prefab. SelfDestory removes the linker before the panel.
 */
using UnityEngine;


public class NGUI_SupporterCamera_Panel : MonoBehaviour {
	public GameObject prefab_UI_Linker;
	public string LocalPanel_Name = "NGUI_SupporterCamera_Panel";
	UI_Linker__NGUI_SupporterCamera_Panel UI_Linker;

	public GameObject Prefab_SupporterCamera;
	public Camera supporterCamera; 
	// Use this for initialization
	void Start () {
	
	}
	void SelfDestory()
	{
		if (UI_Linker != null)
			Destroy(UI_Linker.gameObject);
		
		Destroy (gameObject);
	}
	
	/// <summary>
	/// Instantiates the panel, linker and camera prefabs in that order. The Camera must sit on the
	/// camera prefab's root object, since GetComponent searches only that object.
	/// </summary>
	public static NGUI_SupporterCamera_Panel Self_Create(GameObject _prefab)
	{
		GameObject panel = Instantiate (_prefab);
		NGUI_SupporterCamera_Panel NGUI_Panel = panel.GetComponent<NGUI_SupporterCamera_Panel> ();
		
		GameObject link = UnityEngine.Object.Instantiate (NGUI_Panel.prefab_UI_Linker);
		NGUI_Panel.UI_Linker = link.GetComponent<UI_Linker__NGUI_SupporterCamera_Panel> ();
		
		link.transform.parent = UIRoot.list [0].transform;
		link.transform.localScale = new Vector3 (1f, 1f, 1f);

		GameObject objSupporter = GameObject.Instantiate(NGUI_Panel.Prefab_SupporterCamera);
		NGUI_Panel.supporterCamera = objSupporter.GetComponent<Camera> ();
		return NGUI_Panel;
	}
}
