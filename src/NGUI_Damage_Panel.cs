/*
 * Shows a damage number on the NGUI root at a world hit point for LifeTime seconds. SelfCreate
 * clones the panel prefab and its linker prefab, parents the linker under the first UI root, and
 * sets the label, hit point and end time. LateUpdate then moves the linker onto the hit each frame
 * and destroys both objects once the level time passes EndTime.
 */
using UnityEngine;

public class NGUI_Damage_Panel : MonoBehaviour {
	public GameObject prefab_UI_Linker;
	public string LocalPanel_Name = "NGUI_Damage_Panel";
	public float LifeTime = 1f;
	UI_Linker__NGUI_Damage_Panel UI_Linker;

	Vector3 HitPosition;
	float EndTime;

	void LateUpdate ()
	{
		if (Time.timeSinceLevelLoad > EndTime) {
			SelfDestory ();
			return;
		}

		// follows the hit on screen
		UI_Linker.transform.localPosition = NGUI_Base.toNGUIPosition (HitPosition);
	}

	void SelfDestory()
	{
		if (UI_Linker != null)
			Destroy(UI_Linker.gameObject);

		Destroy (gameObject);
	}

	public static NGUI_Damage_Panel SelfCreate(GameObject _prefab, Vector3 _hitPosition, int _damage)
	{
		GameObject panel = Instantiate (_prefab);
		NGUI_Damage_Panel NGUI_Panel = panel.GetComponent<NGUI_Damage_Panel> ();

		GameObject link = UnityEngine.Object.Instantiate (NGUI_Panel.prefab_UI_Linker);
		NGUI_Panel.UI_Linker = link.GetComponent<UI_Linker__NGUI_Damage_Panel> ();

		// Needs at least one UIRoot in the list; with none, index 0 throws.
		link.transform.parent = UIRoot.list [0].transform;
		link.transform.localScale = new Vector3 (1f, 1f, 1f);
		link.transform.localPosition = NGUI_Base.toNGUIPosition (_hitPosition);
		link.name = NGUI_Panel.LocalPanel_Name;

		NGUI_Panel.UI_Linker.Damage_Label.text = _damage.ToString ();
		NGUI_Panel.HitPosition = _hitPosition;
		NGUI_Panel.EndTime = Time.timeSinceLevelLoad + NGUI_Panel.LifeTime;

		return NGUI_Panel;
	}
}
