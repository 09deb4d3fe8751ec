using UnityEngine;

/// <summary>
/// Has no fields. Only its GameObject is parented under the UI root.
/// </summary>
public class UI_Linker__NGUI_SupporterCamera_Panel : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
