/*
 * Runs a settings dialog for language and volume that pauses the game while open. Self_Create
 * wires three buttons, loads the current settings into the widgets, sets the time scale to zero,
 * and saves the inventory and character lists. Apply and Done both send the chosen language to the
 * localization part-method and the slider value to the audio listener and PlayerPrefs, then save.
 * Done and Cancel go through SelfDestory, which restores the time scale.
 */
using UnityEngine;


public class NGUI_Option_Panel : MonoBehaviour {
	public const string SoundKey = PS_SoundVolume____PartMethod.SoundVolumeKey;
	public GameObject prefab_UI_Linker;

	public string LocalPanel_Name = "NGUI_Option_Panel";

	/// <summary>
	/// Must list languages in the same order as the popup's items, because changeLanguage indexes
	/// this array with the popup's selected position.
	/// </summary>
	public SystemLanguage[] LanguageListSet = new SystemLanguage[0];


	UI_Linker__NGUI_Option_Panel UI_Linker;
	
	
	public PS_NGUI_Localization____PartMethod local_PM;
	// Use this for initialization
	void Start () {
	}
	
	void OnClick_Cancel()
	{
		SelfDestory ();
	}
	void OnClick_Apply()
	{
		changeLanguage ();
		ChangeSound ();

		PlayerPrefs.Save ();
	}



	void OnClick_Done()
	{	
		changeLanguage ();
		ChangeSound ();
		PlayerPrefs.Save ();

		SelfDestory ();
	}
	void ChangeSound()
	{
		// The volume is stored in PlayerPrefs here but only written to disk by the
		// PlayerPrefs.Save call that each caller makes afterwards.
		AudioListener.volume = UI_Linker.VolumeSlider.value;
		
		PlayerPrefs.SetFloat (SoundKey, UI_Linker.VolumeSlider.value);
	}

	public void revert_Sound()

	{
		// When no volume has been saved yet, full volume 1 is stored and saved before the slider
		// reads it.
		if(!PlayerPrefs.HasKey(SoundKey))
		{
			PlayerPrefs.SetFloat(SoundKey, 1);
			PlayerPrefs.Save();
		}

		UI_Linker.VolumeSlider.value = PlayerPrefs.GetFloat (SoundKey);
		AudioListener.volume = UI_Linker.VolumeSlider.value;
	}

	void changeLanguage()
	{	
		int selectedLangIndex = get_SelectedIndex ();
		// If the popup value matches no item, index 0 is used, so the first language is applied.
		// The array needs at least as many entries as the popup has items.
		local_PM.reLocalization (LanguageListSet [selectedLangIndex]);

		
	}

	void set_PopupListValueChange(int _index)
	{
		UI_Linker.LanguagePopupList.value = UI_Linker.LanguagePopupList.items [_index];
	}
	
	public void revert_Lang()
	{
		// The localization part-method's index must point into the popup's items list; this shows
		// the current language as the selected choice.
		int selectedLangIndex = local_PM.get_Index();
		UI_Linker.LanguagePopupList.value = UI_Linker.LanguagePopupList.items [selectedLangIndex];		
	}

	int get_SelectedIndex()
	{
		// Linear search by string match against the popup's current value. For example, items A,
		// B, C with value B returns 1.
		for (int i = 0; i < UI_Linker.LanguagePopupList.items.Count; i ++) {
			string value = UI_Linker.LanguagePopupList.items[i];
			if(value == UI_Linker.LanguagePopupList.value)
				return i;
		}
		
		return 0;
	}

	void SelfDestory()
	{
		if (UI_Linker != null)
			Destroy(UI_Linker.gameObject);

		// Undoes the pause set in Self_Create, so both Cancel and Done resume the game.
		Time.timeScale = 1f;
		Destroy (gameObject);
	}

	public static NGUI_Option_Panel Self_Create(GameObject _prefab)
	{
		GameObject panel = Instantiate (_prefab);
		NGUI_Option_Panel NGUI_Panel = panel.GetComponent<NGUI_Option_Panel> ();
		
		GameObject link = UnityEngine.Object.Instantiate (NGUI_Panel.prefab_UI_Linker);
		NGUI_Panel.UI_Linker = link.GetComponent<UI_Linker__NGUI_Option_Panel> ();
		
		link.transform.parent = UIRoot.list [0].transform;
		link.transform.localScale = new Vector3 (1f, 1f, 1f);
		link.name = NGUI_Panel.LocalPanel_Name;

		NGUI_Panel.local_PM =(PS_NGUI_Localization____PartMethod) PicnicSystem.My.Loaded_Methods [typeof(PS_NGUI_Localization____PartMethod).Name];

		NGUI_Panel.local_PM.reg_AllLabel_fromTopPanel (link);


		//설정 리스너 연결
		NGUI_Panel.UI_Linker.Button_Cancel.onClick.Add (new EventDelegate (NGUI_Panel, "OnClick_Cancel"));
		NGUI_Panel.UI_Linker.Button_Apply.onClick.Add (new EventDelegate (NGUI_Panel, "OnClick_Apply"));
		NGUI_Panel.UI_Linker.Button_Done.onClick.Add (new EventDelegate (NGUI_Panel, "OnClick_Done"));


		//설정 가져오기
		NGUI_Panel.revert_Lang ();
		// Both revert methods write into the linker's widgets, so they run after UI_Linker is
		// assigned.
		NGUI_Panel.revert_Sound ();

		//게임 정지
		Time.timeScale = 0;


		//아이템 리스트 저장하기
		PS_InventorySystem____PartMethod InventorySystem_PM =(PS_InventorySystem____PartMethod) PicnicSystem.My.Loaded_Methods [typeof(PS_InventorySystem____PartMethod).Name];
		InventorySystem_PM.Save_toFile ();


		//캐릭터 리스트 저장하기
		PS_StatusInitializer____PartMethod PS_SI_PM = (PS_StatusInitializer____PartMethod)PicnicSystem.My.Loaded_Methods [typeof(PS_StatusInitializer____PartMethod).Name];
		PS_SI_PM.Save_FileLoadedCharacters ();

		return NGUI_Panel;
	}

}
