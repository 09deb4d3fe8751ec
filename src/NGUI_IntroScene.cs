/*
 * Runs the intro menu scene. Start fetches service objects from PicnicSystem.My.Loaded_Methods by
 * type name and creates the main menu panel. Each LateUpdate then makes sure the
 * orientation-specific UI exists and redraws the stage, career, inventory and character views from
 * the selection fields. Navigation handlers move those indices, and the next LateUpdate shows the
 * change. The preview character is spawned by queuing a PSMU_LifeManager__RegRequest;
 * delete_SelectedCharacter clears it so the next frame queues one for the current index. Starting
 * a stage, directly or after a finished rewarded ad, records the character with the player loader
 * and then switches scenes.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;

public class NGUI_IntroScene : NGUI_Base
{
    /// <summary>
    /// Assigned at the end of Start, so it stays null until this object's Start has run.
    /// </summary>
    public static NGUI_IntroScene My = null;

    /// <summary>
    /// Load_UI instantiates one of these two prefabs by orientation. The root must carry the stage,
    /// tab, inventory, career and character linkers, because all five are fetched from it with
    /// GetComponent.
    /// </summary>
    public GameObject prefab_Landscape;
    public GameObject prefab_Portrait;
    /// <summary>
    /// Only its TypeID is used, by show_GoldLabel, to find the hall holding gold.
    /// </summary>
    public PS_ItemBasicData____Data Gold_iBD;
    public GameObject prefab_SellObj;
    public GameObject prefab_GrantObj;
    public GameObject prefab_EnchantObj;
    public GameObject prefab_CarrerChange;
    public GameObject prefab_CheckNet;
    public GameObject prefab_goldShortageObj;
    public GameObject prefab_MainMenuObj;

    /// <summary>
    /// These five services are cached once in Start from the shared registry, which is keyed by
    /// each type's Name.
    /// </summary>
    private PS_InventorySystem____PartMethod iven_PM;
    private PS_ItemBasicData____PartMethod iBD_PM;
    private PS_NGUI_Localization____PartMethod local_PM;
    private PS_StageFileData____PartMethod sfd_PM;
    private PS_SupporterLoader____PartMethod support_PM;
    
    /// <summary>
    /// The orientation the current UI was built for. Load_UI rebuilds the UI whenever isLandScape()
    /// returns something different.
    /// </summary>
    [SerializeField]
    private ScreenOrientation orientation;
    [SerializeField]
    private UI_Linker__TabButtons__NGUI_IntroScene ui_TabButtons;
    public UI_Linker__StageSelect__NGUI_IntroScene ui_StageSelect;
    [SerializeField]
    private UI_Linker__Inventory__NGUI_IntroScene ui_Inventory;
    [SerializeField]
    private UI_Linker__CarrerChange__NGUI_IntroScene ui_carrerChange;
    [SerializeField]
    private UI_Linker__CharacterSelect__NGUI_IntroScene ui_characterSelect;

    /// <summary>
    /// Indexed by SelectedStage, but SelectedStage is bounded by sfd_PM.IntoAbleStages.Length. So
    /// every index reachable there needs an entry here.
    /// </summary>
    public NGUI_IntroScene__StageSet[] StageSets = new NGUI_IntroScene__StageSet[0];
    /// <summary>
    /// Name given to the instantiated UI root after each rebuild.
    /// </summary>
    public string name_afterCreated = "NGUI_IntroScene";
    /// <summary>
    /// ReSearch_BaseInventory keeps inventories whose inv_Name contains this text anywhere, not
    /// only at the start.
    /// </summary>
    public string baesInventory_Prefix = string.Empty;
    [SerializeField]
    private PS_CharacterFileData____Data[] Characters = new PS_CharacterFileData____Data[0];
    [SerializeField]
    private int SelectedCharacterIndex = -1;
    [SerializeField]
    private int SelectedStage;
    [SerializeField]
    private PS_InventorySystem____Inventory[] BaseInventories = new PS_InventorySystem____Inventory[0];
    [SerializeField]
    private PSMU_LifeManager__RegRequest SelectedCharacter_Request;
    [SerializeField]
    private int SelectedHall = -1;
    [SerializeField]
    private int BaseInventory_SelectedIndex;
    /// <summary>
    /// The four panel fields below hold whatever Self_Create returned when the matching popup was
    /// last opened.
    /// </summary>
    [SerializeField]
    private NGUI_Sell_Panel SellPanel;
    [SerializeField]
    private NGUI_Grant_Panel GrantPanel;
    [SerializeField]
    private NGUI_Enchant_Panel Enchant_Panel;
    [SerializeField]
    private NGUI_Carrer_Panel Carrer_Panel;

    /// <summary>
    /// Services are resolved before anything else in this object uses them; LateUpdate relies on
    /// iven_PM, iBD_PM, local_PM and sfd_PM being set.
    /// </summary>
    void Start()
    {
        iven_PM = (PS_InventorySystem____PartMethod)PicnicSystem.My.Loaded_Methods[typeof(PS_InventorySystem____PartMethod).Name];
        iBD_PM = (PS_ItemBasicData____PartMethod)PicnicSystem.My.Loaded_Methods[typeof(PS_ItemBasicData____PartMethod).Name];
        local_PM = (PS_NGUI_Localization____PartMethod)PicnicSystem.My.Loaded_Methods[typeof(PS_NGUI_Localization____PartMethod).Name];
        sfd_PM = (PS_StageFileData____PartMethod)PicnicSystem.My.Loaded_Methods[typeof(PS_StageFileData____PartMethod).Name];
        support_PM = (PS_SupporterLoader____PartMethod)PicnicSystem.My.Loaded_Methods[typeof(PS_SupporterLoader____PartMethod).Name];

        // The main menu panel is created before My is published.
        NGUI_MainMenu_Panel.Self_Create(prefab_MainMenuObj);

        My = this;
    }

    /// <summary>
    /// StageSelect_Entry runs first because show_SelectedCharacter fills Characters and changes
    /// index -1 to 0 on the first drawn frame, and the later views read both.
    /// </summary>
    void LateUpdate()
    {
        // Load_UI returns false while NGUI has no UIRoot; nothing is drawn that frame.
        if (!Load_UI())
        {
            return;
        }

        StageSelect_Entry();
        CarrerChange_Entry();
        Iventory_Entry();
        Show_CharacterSelect_Entry();
        show_SelectedCharacterIndex();
    }

    private void Show_CharacterSelect_Entry()
    {
        Show_CharacterSutatus();
    }

    /// <summary>
    /// The name appears as soon as an index is chosen. LV, HP, AP and DP appear only after the
    /// spawned object exists and has a PS_SimpleStatus____MoveUnit.
    /// </summary>
    private void Show_CharacterSutatus()
    {
        if (SelectedCharacterIndex < 0) { return; }

        PS_CharacterFileData____Data chara = Characters[SelectedCharacterIndex];

        ui_characterSelect.Name_Label.text = chara.CharacterName;

        if (SelectedCharacter_Request == null)
        {
            return;
        }

        if (SelectedCharacter_Request.createdObj == null)
        {
            return;
        }

        PS_SimpleStatus____MoveUnit ms =
            SelectedCharacter_Request.createdObj.GetComponent<PS_SimpleStatus____MoveUnit>();
        if (ms == null)
        {
            return;
        }

        ui_characterSelect.LV_Value_Label.text = ms.SkilledData.LV.ToString();
        ui_characterSelect.HP_Value_Label.text = ms.CoreData.HP.ToString();
        ui_characterSelect.AP_Value_Label.text = ms.CoreData.AP.ToString();
        ui_characterSelect.DP_Value_Label.text = ms.CoreData.DP.ToString();
    }

    /// <summary>
    /// Shown 1-based, so index 0 of 3 characters reads "1/3".
    /// </summary>
    private void show_SelectedCharacterIndex()
    {
        ui_characterSelect.indexLabel.text =
            string.Format("{0}/{1}", (SelectedCharacterIndex + 1), Characters.Length);
    }

    /// <summary>
    /// Steps back one character, clamped at 0. Only a real move deletes the preview, keeping the
    /// index, so the next LateUpdate spawns the new character. From index 0, c becomes -1 and is
    /// clamped back to 0, isFound is false, and the preview stays.
    /// </summary>
    private void OnClick_CharacterSelect_Preview()
    {
        if (Characters == null || Characters.Length==0)
        {
            return;
        }

        bool isFound = true;
        int c = SelectedCharacterIndex - 1;

        if (c<0)
        {
            isFound = false;
            c = 0;
        }

        SelectedCharacterIndex = c;

        if (isFound)
        {
            delete_SelectedCharacter(false);
        }
    }

    /// <summary>
    /// Steps forward, clamped at the last index. With 3 characters at index 2, c becomes 3, is
    /// clamped to 2, and no respawn happens.
    /// </summary>
    private void Onclick_CharacterSelect_Next()
    {
        if (Characters == null || Characters.Length == 0)
        {
            return;
        }

        bool isFound = true;
        int lastIndex = Characters.Length - 1;
        int c = SelectedCharacterIndex + 1;

        if (c > lastIndex)
        {
            isFound = false;
            c = lastIndex;
        }

        SelectedCharacterIndex = c;
        if (isFound)
        {
            delete_SelectedCharacter(false);
        }
    }

    /// <summary>
    /// Returns true once a UI matching the current orientation exists, building or rebuilding it
    /// when the orientation changed.
    /// </summary>
    private bool Load_UI()
    {
        if (UIRoot.list == null) { return false; }
        if (UIRoot.list.Count == 0) { return false; }

        ScreenOrientation ori = isLandScape();
        if (orientation == ori) { return true; }

        // The old instance is destroyed before the replacement is created.
        if (ui_StageSelect != null)
        {
            Destroy(ui_StageSelect.gameObject);
        }

        // Only LandscapeLeft and Portrait have prefabs here.
        switch (ori)
        {
            case ScreenOrientation.LandscapeLeft:
                ui_StageSelect = Instantiate(prefab_Landscape).GetComponent<UI_Linker__StageSelect__NGUI_IntroScene>();
                break;

            case ScreenOrientation.Portrait:
                ui_StageSelect = Instantiate(prefab_Portrait).GetComponent<UI_Linker__StageSelect__NGUI_IntroScene>();
                break;
        }

        // Setting transform.parent keeps world scale, so localScale is reset to 1 under the
        // UIRoot.
        ui_StageSelect.transform.parent = UIRoot.list[0].transform;
        ui_StageSelect.transform.localScale = new Vector3(1, 1, 1);

        ui_TabButtons = ui_StageSelect.GetComponent<UI_Linker__TabButtons__NGUI_IntroScene>();
        ui_Inventory = ui_StageSelect.GetComponent<UI_Linker__Inventory__NGUI_IntroScene>();
        ui_carrerChange = ui_StageSelect.GetComponent<UI_Linker__CarrerChange__NGUI_IntroScene>();
        ui_characterSelect = ui_StageSelect.GetComponent<UI_Linker__CharacterSelect__NGUI_IntroScene>();
        
        // Each linker receives this object so its buttons can call back into the handlers here.
        ui_StageSelect.Init(this);
        ui_TabButtons.Init(this);
        ui_Inventory.Init(this);
        ui_carrerChange.Init(this);
        ui_characterSelect.Init(this);
        
        ui_StageSelect.name = name_afterCreated;


        PS_NGUI_Localization____PartMethod local_PM =
            (PS_NGUI_Localization____PartMethod)PicnicSystem.My.Loaded_Methods[typeof(PS_NGUI_Localization____PartMethod).Name];
        // Registers every label under the new root with the localisation service, so the rebuilt
        // UI is translated.
        local_PM.reg_AllLabel_fromTopPanel(ui_StageSelect.gameObject);

        // Recorded only after a successful build, so the next frame returns early at the check
        // above.
        orientation = ori;

        return true;
    }

    /// <summary>
    /// Each tab handler first hides all tab contents, then shows its own panel and hides its own
    /// tab button sprite.
    /// </summary>
    public void StageButton_Click()
    {
        All_TapContextsHide();
        ui_StageSelect.StageSelect_MainPanel.SetActive(true);
        ui_TabButtons.StageButtonSprite.gameObject.SetActive(false);
    }

    public void CareerChangeButton_Click()
    {
        All_TapContextsHide();
        ui_TabButtons.CareerChangeButtonSprite.gameObject.SetActive(false);
        ui_carrerChange.MainPanelObj.SetActive(true);
    }

    public void InventoryButton_Click()
    {
        All_TapContextsHide();
        ui_Inventory.Inventory_MainPanelObj.SetActive(true);
        ui_TabButtons.InventoryButtonSprite.gameObject.SetActive(false);
    }

    /// <summary>
    /// Resets to no open tab: all three panels are hidden and all three tab button sprites are
    /// shown.
    /// </summary>
    public void All_TapContextsHide()
    {
        ui_StageSelect.StageSelect_MainPanel.SetActive(false);
        ui_Inventory.Inventory_MainPanelObj.SetActive(false);
        ui_carrerChange.MainPanelObj.SetActive(false);

        ui_TabButtons.StageButtonSprite.gameObject.SetActive(true);
        ui_TabButtons.CareerChangeButtonSprite.gameObject.SetActive(true);
        ui_TabButtons.InventoryButtonSprite.gameObject.SetActive(true);
    }

    private void StageSelect_Entry()
    {
        show_SelectedStageTitleLabel();
        show_StageIndexLabel();
        StageSelect_ShowBack();
        show_SelectedCharacter();
        
    }

    /// <summary>
    /// The title comes from localisation data named by the stage set, read under the current
    /// Language key.
    /// </summary>
    private void show_SelectedStageTitleLabel()
    {
        if (SelectedStage < 0) { return; }

        NGUI_IntroScene__StageSet t_sSet = StageSets[SelectedStage];
        PS_NGUI_Localization____Data t_lData = 
            local_PM.get_Data(t_sSet.localPanelName, t_sSet.localLabelName);

        ui_StageSelect.StageTitle_Label.text = t_lData.DataDic[local_PM.Language];
    }

    /// <summary>
    /// For example, stage index 0 with 5 enterable stages reads "1 / 5".
    /// </summary>
    private void show_StageIndexLabel()
    {
        ui_StageSelect.IndexLabel.text =
            string.Format("{0} / {1}", SelectedStage + 1, sfd_PM.IntoAbleStages.Length);
    }

    /// <summary>
    /// The texture is assigned only when it differs from the one already shown.
    /// </summary>
    private void StageSelect_ShowBack()
    {
        Texture t = StageSets[SelectedStage].BackTexture;

        if (ui_StageSelect.texture_StageSelectBack.mainTexture == t)
        {
            return;
        }

        ui_StageSelect.texture_StageSelectBack.mainTexture = t;
    }

    /// <summary>
    /// Runs every frame but returns while a request exists, so one spawn is queued per deletion.
    /// The request uses the prefab's tag and name, a fixed position (-10, 0.5, 0) and unit scale.
    /// Its subInfors are keyed by type name and carry the "Intro" relationship, an inventory create
    /// request for the character ID, and the character file itself.
    /// </summary>
    private void show_SelectedCharacter()
    {
        if (SelectedCharacter_Request != null) { return; }

        PS_CharacterFileData____PartMethod t_pm =
            (PS_CharacterFileData____PartMethod)PicnicSystem.My.Loaded_Methods[typeof(PS_CharacterFileData____PartMethod).Name];

        if (Characters.Length == 0)
        {
            Characters = t_pm.get_Characters();
        }

        if (SelectedCharacterIndex == -1) { SelectedCharacterIndex = 0; }

        PS_CharacterFileData____Data t_cFile = Characters[SelectedCharacterIndex];
        
        GameObject t_pObj = t_pm.get_CharacterPrefab(t_cFile.CharacterType);
        SelectedCharacter_Request = new PSMU_LifeManager__RegRequest(t_pObj.tag, t_pObj.name,
            new Vector3(-10, 0.5f, 0), Vector3.zero, new Vector3(1, 1, 1), new string[0], new string[0]);

        SelectedCharacter_Request.subInfors.Add(
            typeof(PS_muRelationship____SubInfor_atCreate).Name,
            new PS_muRelationship____SubInfor_atCreate("Intro", null));

        SelectedCharacter_Request.subInfors.Add(
            typeof(PS_InventorySystem____CreateRequest).Name,
            new PS_InventorySystem____CreateRequest(t_cFile.CharacterID));
        SelectedCharacter_Request.subInfors.Add(
            typeof(PS_CharacterFileData____Data).Name,
            t_cFile);

        PS_muLifeManager____PartMethod t_mSpawnPM =
            (PS_muLifeManager____PartMethod)PicnicSystem.My.Loaded_Methods[typeof(PS_muLifeManager____PartMethod).Name];
        // Spawning happens when the life manager processes RequestList, so createdObj is checked
        // before use elsewhere.
        t_mSpawnPM.RequestList.Add(SelectedCharacter_Request);
    }

    /// <summary>
    /// The list is refetched by show_SelectedCharacter only when no request is pending, so pair
    /// this with delete_SelectedCharacter to see new data.
    /// </summary>
    public void reload_CharacterData()
    {
        Characters = new PS_CharacterFileData____Data[0];
    }

    /// <summary>
    /// Destroys the spawned preview if there is one and drops the request, which makes the next
    /// LateUpdate queue a new spawn. With isRestoreIndex true the index returns to -1, which
    /// show_SelectedCharacter turns into 0.
    /// </summary>
    public void delete_SelectedCharacter(bool isRestoreIndex)
    {
        if (SelectedCharacter_Request == null)
        {
            return;
        }

        if (SelectedCharacter_Request.createdObj != null)
        {
            Destroy(SelectedCharacter_Request.createdObj);
        }

        SelectedCharacter_Request = null;

        if (isRestoreIndex)
        {
            SelectedCharacterIndex = -1;
        }
    }

    /// <summary>
    /// Only opens the supporter panel; the stage itself starts from OnClick_Alone or
    /// OnClick_Toghetor.
    /// </summary>
    public void onClick_PlayGame()
    {
        ui_StageSelect.SupporterPanel.gameObject.SetActive(true);
    }

    /// <summary>
    /// Clamped at the last enterable stage: with 5 stages, index 4 plus 1 gives 5, which is clamped
    /// back to 4.
    /// </summary>
    public void onClick_indexNext_StageSelect()
    {
        int idx = SelectedStage + 1;
        if (idx >= sfd_PM.IntoAbleStages.Length)
        {
            idx = sfd_PM.IntoAbleStages.Length - 1;
        }

        SelectedStage = idx;
    }

    /// <summary>
    /// Stops at 0; no wrap-around.
    /// </summary>
    public void onClick_indexPreview_StageSelect()
    {
        if (SelectedStage <= 0)
        {
            return;
        }

        SelectedStage--;
    }

    /// <summary>
    /// The play character is set before the scene change, using the section and scene names from
    /// the selected stage set.
    /// </summary>
    public void toStage()
    {
        PS_CharacterFileData____Data cData = Characters[SelectedCharacterIndex];

        PS_PlayerLoader____PartMethod plo_pm =
            (PS_PlayerLoader____PartMethod)PicnicSystem.My.Loaded_Methods[
                typeof(PS_PlayerLoader____PartMethod).Name];

        plo_pm.SetPlayCharacter(cData.CharacterID);
        NGUI_IntroScene__StageSet t_sSet = StageSets[SelectedStage];

        PSSM_SceneLoader t_sl =
                (PSSM_SceneLoader)PicnicSystem.My.Loaded_Methods[typeof(PSSM_SceneLoader).Name];
                t_sl.moveScene(t_sSet.sceneDecareSectionName, t_sSet.SceneDecareName);
    }

    private void OnClick_Alone()
    {
        toStage();
    }

    /// <summary>
    /// Initialises ads, then shows the network check panel instead when no ad is ready. Otherwise
    /// it plays the "rewardedVideoZone" placement with pause set, and AdsEnd_Supporter receives the
    /// result.
    /// </summary>
    private void OnClick_Toghetor()
    {
        PS_UnityAds____PartMethod.My.Init_UnityAds();

        if (!Advertisement.isReady(null))
        {
            NGUI_CheckNet_Panel.Self_Create(prefab_CheckNet);
            return;
        }

        ShowOptions t_sOption = new ShowOptions();
        t_sOption.resultCallback = AdsEnd_Supporter;
        t_sOption.pause = true;

        Advertisement.Show("rewardedVideoZone", t_sOption);
    }

    /// <summary>
    /// Only a Finished result continues. Skipped or failed ads leave the player on this screen. The
    /// supporter is chosen for SelectedStage before the scene switch.
    /// </summary>
    private void AdsEnd_Supporter(ShowResult _result)
    {
        if (_result != ShowResult.Finished)
        {
            return;
        }

        support_PM.SelectSupporter(SelectedStage);
        
        toStage();
    }

    /// <summary>
    /// History entries become buttons labelled with the career name, flags false and true. The next
    /// slot gets the localised "Carrer" text with flags true and true; later slots are blanked. The
    /// loop stops one short of Buttons.Length, so the last button is never set here. With 2 history
    /// entries and 4 buttons: slots 0 and 1 show history, slot 2 gets the career text, slot 3 is
    /// untouched.
    /// </summary>
    public void CarrerChange_Entry()
    {
        PS_CharacterFileData____Data.CharacterTypeKind[] chara 
            = this.get_CarrerLog();

        for (int i = 0; i < ui_carrerChange.Buttons.Length-1; i++)
        {
            if (i < chara.Length)
            {
                string charaName = get_CharacterTypeSTR(chara[i]);
                ui_carrerChange.Enable_Button(i, false, charaName, true);
            }
            else if (i == chara.Length)
            {
                PS_NGUI_Localization____Data lData =
                    local_PM.get_Data("NGUI_IntroScene", "Carrer");

                string text = lData.DataDic[local_PM.Language];
                ui_carrerChange.Enable_Button(i, true, text, true);
            }
            else
            {
                ui_carrerChange.Enable_Button(i, false, string.Empty, false);
            }
        }
    }

    /// <summary>
    /// Order is Carrer_1, then Carrer_2, each skipped when -1, then the current CharacterTypeNo
    /// last. For example, Carrer_1 = 0, Carrer_2 = -1 and type 3 give [0, 3]. The result is empty
    /// when no character is selected.
    /// </summary>
    public PS_CharacterFileData____Data.CharacterTypeKind[] get_CarrerLog()
    {
        List<PS_CharacterFileData____Data.CharacterTypeKind> t_chara =
            new List<PS_CharacterFileData____Data.CharacterTypeKind>();

        PS_CharacterFileData____Data cLog = get_Selected_cFile();
        if (cLog == null)
        {
            return t_chara.ToArray();
        }

        if (cLog.Carrer_1 > -1)
        {
            t_chara.Add((PS_CharacterFileData____Data.CharacterTypeKind)cLog.Carrer_1);
        }

        if (cLog.Carrer_2 > -1)
        {
            t_chara.Add((PS_CharacterFileData____Data.CharacterTypeKind)cLog.Carrer_2);
        }

        t_chara.Add((PS_CharacterFileData____Data.CharacterTypeKind)cLog.CharacterTypeNo);
        
        return t_chara.ToArray();
    }

    /// <summary>
    /// Four fixed handlers for the career buttons, forwarding 0 to 3.
    /// </summary>
    private void carrerButton_1_OnClick()
    {
        carrerButton_Common_OnClick(0);
    }

    private void carrerButton_2_OnClick()
    {
        carrerButton_Common_OnClick(1);
    }

    private void carrerButton_3_OnClick()
    {
        carrerButton_Common_OnClick(2);
    }

    private void carrerButton_4_OnClick()
    {
        carrerButton_Common_OnClick(3);
    }

    /// <summary>
    /// Opens the career panel with the selected character file, the spawned unit's
    /// PS_CarrerSystem____MoveUnit and this scene object. Nothing opens until the preview unit
    /// exists.
    /// </summary>
    private void carrerButton_Common_OnClick(int _no)
    {
        if (SelectedCharacter_Request == null)
        {
            return;
        }

        if (SelectedCharacter_Request.createdObj == null)
        {
            return;
        }

        PS_CarrerSystem____MoveUnit cs =
            SelectedCharacter_Request.createdObj.GetComponent<PS_CarrerSystem____MoveUnit>();

        Carrer_Panel = NGUI_Carrer_Panel.Self_Create(
            prefab_CarrerChange, get_Selected_cFile(), cs, this);
    }

    /// <summary>
    /// ReSearch_BaseInventory runs first because the following views index BaseInventories.
    /// </summary>
    public void Iventory_Entry()
    {
        ReSearch_BaseInventory();
        show_IndexLabel();
        show_Inventory();
        Show_ItemDetail();
        show_GoldLabel();
        show_EquippedHall();
    }

    /// <summary>
    /// Shows the icon and enchant text of the selected character's equipped slot. It is skipped
    /// when no character is chosen, the index is out of range, or the character has no inventory.
    /// </summary>
    private void show_EquippedHall()
    {
        if (SelectedCharacterIndex == -1)
        {
            return;
        }

        if (Characters.Length <= SelectedCharacterIndex)
        {
            return;
        }

        PS_InventorySystem____InventoryHall t_eHall = get_EquipHall();
        if (t_eHall == null)
        {
            return;
        }

        PS_ItemBasicData____Data t_ibd =
            iBD_PM.get_BasicData(t_eHall.Contained_Item.BasicTypeID);

        ui_Inventory.EquippedHallSprite.spriteName = t_ibd.NGUI_IconImage;

        // For Enchant 3 and Grant 15 this gives "+3, 15%". Grant alone gives "15%". When both are
        // 0 the empty string clears the label.
        string arrow = string.Empty;
        if (t_eHall.Contained_Item.Enchant > 0)
        {
            arrow += string.Format("+{0}", t_eHall.Contained_Item.Enchant);
        }

        if (t_eHall.Contained_Item.Grant > 0)
        {
            if (!string.IsNullOrEmpty(arrow))
            {
                arrow += ", ";
            }

            arrow += string.Format("{0}%", t_eHall.Contained_Item.Grant);
        }

        ui_Inventory.EquippedHall_EnchantLabel.text = arrow;
    }

    /// <summary>
    /// Looks up the character's own inventory by CharacterID and treats its slot 0 as the equipped
    /// slot. Returns null when that inventory is missing.
    /// </summary>
    private PS_InventorySystem____InventoryHall get_EquipHall()
    {
        PS_CharacterFileData____Data cFile = Characters[SelectedCharacterIndex];
        PS_InventorySystem____Inventory t_sInv = iven_PM.get_Inventory(cFile.CharacterID);

        if (t_sInv == null)
        {
            return null;
        }

        return t_sInv.HallList[0];
    }

    /// <summary>
    /// Every slot icon and label is hidden and every outline set to black first, so slots that
    /// emptied since the last frame clear. Then each occupied slot i of the current page draws into
    /// UI element i, so the UI arrays need at least HallList.Count entries.
    /// </summary>
    private void show_Inventory()
    {
        foreach (UISprite t_sprite in ui_Inventory.iveHall_IconsSprites)
        {
            t_sprite.alpha = 0f;
        }

        foreach (UILabel t_cLabel in ui_Inventory.iveHall_CountLabels)
        {
            t_cLabel.alpha = 0f;
        }

        foreach (UILabel t_eLabel in ui_Inventory.iveHall_EnchantLabels)
        {
            t_eLabel.alpha = 0f;
        }

        foreach (UISprite t_hallOutline in ui_Inventory.iveHall_IconsOutlineSprites)
        {
            t_hallOutline.color = Color.black;
        }

        // With no base inventories every slot stays hidden.
        if (BaseInventories.Length == 0)
        {
            return;
        }

        PS_InventorySystem____Inventory t_tInv = this.BaseInventories[BaseInventory_SelectedIndex];

        for (int i = 0; i < t_tInv.HallList.Count; i++)
        {
            PS_InventorySystem____InventoryHall t_hall = t_tInv.HallList[i];

            // Slots with no item, or with BasicTypeID -1, stay hidden.
            if (t_hall.Contained_Item == null)
            {
                continue;
            }

            if (t_hall.Contained_Item.BasicTypeID == -1)
            {
                continue;
            }

            PS_ItemBasicData____Data t_ibd =
                iBD_PM.get_BasicData(t_hall.Contained_Item.BasicTypeID);

            UISprite t_sprite = ui_Inventory.iveHall_IconsSprites[i];
            t_sprite.spriteName = t_ibd.NGUI_IconImage;
            t_sprite.alpha = 1;

            // The count label appears only for stacks larger than 1.
            if (t_hall.Contained_Item.Count > 1)
            {
                UILabel t_cLabel = ui_Inventory.iveHall_CountLabels[i];
                t_cLabel.text = string.Format("{0}", t_hall.Contained_Item.Count);
                t_cLabel.alpha = 1;
            }

            string arrow = string.Empty;
            if (t_hall.Contained_Item.Enchant > 0)
            {
                arrow += string.Format("+{0}", t_hall.Contained_Item.Enchant);
            }

            if (t_hall.Contained_Item.Grant > 0)
            {
                if (!string.IsNullOrEmpty(arrow))
                {
                    arrow += ", ";
                }

                arrow += string.Format("{0}%", t_hall.Contained_Item.Grant);
            }

            // Unlike the detail view, the enchant label is written only when there is text, since
            // it was already hidden above.
            if (!string.IsNullOrEmpty(arrow))
            {
                ui_Inventory.iveHall_EnchantLabels[i].text = arrow;
                ui_Inventory.iveHall_EnchantLabels[i].alpha = 1;
            }

            // Only the selected slot's outline turns white, and only when that slot holds an item,
            // because empty slots skip to the next slot earlier.
            if (this.SelectedHall > -1 && this.SelectedHall == i)
            {
                ui_Inventory.iveHall_IconsOutlineSprites[this.SelectedHall].color = Color.white;
            }
        }
    }

    /// <summary>
    /// The detail panel is hidden, by alpha, when no slot is selected or the selected slot is
    /// empty.
    /// </summary>
    private void Show_ItemDetail()
    {
        if (this.SelectedHall == -1)
        {
            ui_Inventory.DetailViewMainPanel.alpha = 0f;
            return;
        }

        PS_InventorySystem____Inventory t_inv = this.BaseInventories[BaseInventory_SelectedIndex];
        PS_InventorySystem____InventoryHall t_hall = t_inv.HallList[this.SelectedHall];

        if (t_hall.Contained_Item == null || t_hall.Contained_Item.BasicTypeID < 0)
        {
            ui_Inventory.DetailViewMainPanel.alpha = 0f;
            return;
        }

        PS_ItemBasicData____Data ibd = iBD_PM.get_BasicData(t_hall.Contained_Item.BasicTypeID);
        PS_NGUI_Localization____Data nld =
            local_PM.get_Data(ibd.Name_LocalTopPanel, ibd.Name_LocalID);

        string name = nld.DataDic[local_PM.Language];

        
        ui_Inventory.DetailViewMainPanel.alpha = 1f;

        ui_Inventory.DetailViewIconSprite.spriteName = ibd.NGUI_IconImage;
        ui_Inventory.DetailViewNameLabel.text = name;
        ui_Inventory.ItemCountLabel.text = string.Format("{0}", t_hall.Contained_Item.Count);

        // Only the six weapon kinds count as equippable. They show enchant and grant buttons.
        // Equip is shown only when the item type matches the first ContainTypes entry of the
        // equipped slot. Every other item type hides all three buttons.
        bool t_isEquippable = ibd.ItemType == PS_ItemBasicData____Data.ItemTypeKind.weapon_Mace
            || ibd.ItemType == PS_ItemBasicData____Data.ItemTypeKind.weapon_Mitt
            || ibd.ItemType == PS_ItemBasicData____Data.ItemTypeKind.weapon_Rifle
            || ibd.ItemType == PS_ItemBasicData____Data.ItemTypeKind.weapon_Ring
            || ibd.ItemType == PS_ItemBasicData____Data.ItemTypeKind.weapon_Staff
            || ibd.ItemType == PS_ItemBasicData____Data.ItemTypeKind.weapon_Sword;

        if (t_isEquippable)
        {
            ui_Inventory.enchantButton_Panel.alpha = 1f;
            ui_Inventory.grantButton_Panel.alpha = 1f;

            PS_InventorySystem____InventoryHall eh = get_EquipHall();

            if (eh != null && ibd.ItemType == eh.ContainTypes[0])
            {
                ui_Inventory.equipButton_Panel.alpha = 1f;
            }
            else
            {
                ui_Inventory.equipButton_Panel.alpha = 0f;
            }
        }
else
{
ui_Inventory.equipButton_Panel.alpha = 0f;
ui_Inventory.enchantButton_Panel.alpha = 0f;
ui_Inventory.grantButton_Panel.alpha = 0f;
}

        string arrow = string.Empty;
        if (t_hall.Contained_Item.Enchant > 0)
        {
            arrow += string.Format("+{0}", t_hall.Contained_Item.Enchant);
        }

        if (t_hall.Contained_Item.Grant > 0)
        {
            if (!string.IsNullOrEmpty(arrow))
            {
                arrow += ", ";
            }

            arrow += string.Format("{0}%", t_hall.Contained_Item.Grant);
        }

        // Always assigned, so an empty result clears text left by a previously selected item.
        ui_Inventory.DetailViewEnchantLabel.text = arrow;
    }

    /// <summary>
    /// Runs every frame but searches only while the array is empty. Replace strips the prefix
    /// wherever it occurs, and a name that changes is kept: with prefix "Base_", "Base_01" becomes
    /// "01" and is kept. If nothing matches, the search repeats next frame.
    /// </summary>
    private void ReSearch_BaseInventory()
    {
        if (BaseInventories.Length != 0)
        {
            return;
        }

        List<PS_InventorySystem____Inventory> t_Invens = new List<PS_InventorySystem____Inventory>();

        foreach (PS_InventorySystem____Inventory t_inv in iven_PM.IveList)
        {
            string removedPrefix = t_inv.inv_Name.Replace(baesInventory_Prefix, string.Empty);

            if (removedPrefix != t_inv.inv_Name)
            {
                t_Invens.Add(t_inv);
            }
        }

        this.BaseInventories = t_Invens.ToArray();
    }

    /// <summary>
    /// For example, page index 0 of 3 base inventories reads "1 / 3".
    /// </summary>
    private void show_IndexLabel()
    {
        ui_Inventory.iveIndexer_Label.text =
            string.Format("{0} / {1}", this.BaseInventory_SelectedIndex + 1, this.BaseInventories.Length);
    }

    /// <summary>
    /// Defaults to "0" and is replaced only when a gold holder is found with a nonzero count.
    /// </summary>
    private void show_GoldLabel()
    {
        ui_Inventory.Label_GoldNumber.text = "0";

        PS_InventorySystem____InventoryHall hall =
            iven_PM.get_havedHolder(Gold_iBD.TypeID, 0);

        if (hall == null || hall.Contained_Item.Count == 0)
        {
            return;
        }

        ui_Inventory.Label_GoldNumber.text = string.Format("{0}", hall.Contained_Item.Count);
    }

    private void Ive_OnClick_TakeOff()
    {
    }

    /// <summary>
    /// Needs a spawned preview with PS_Equip____MoveUnit and a selected slot. It swaps the items of
    /// the selected base slot and the equipped slot, so the previously equipped item moves into the
    /// base slot. Equip runs after the swap, and the inventory is then written to file.
    /// </summary>
    private void Ive_OnClick_Equip()
    {
        if (SelectedCharacter_Request == null)
        {
            return;
        }

        if (SelectedCharacter_Request.createdObj == null)
        {
            return;
        }

        PS_Equip____MoveUnit chara = SelectedCharacter_Request.createdObj.GetComponent<PS_Equip____MoveUnit>();
        if (chara == null)
        {
            return;
        }

        PS_InventorySystem____Inventory t_inv = this.BaseInventories[BaseInventory_SelectedIndex];
        PS_InventorySystem____InventoryHall baseHall = t_inv.HallList[SelectedHall];
        
        PS_InventorySystem____InventoryHall equipHall = get_EquipHall();
        PS_ItemManager___Item tItem = baseHall.Contained_Item;

        baseHall.Contained_Item = equipHall.Contained_Item;
        equipHall.Contained_Item = tItem;

        chara.Equip();
        iven_PM.Save_toFile();
    }

    /// <summary>
    /// Opens the enchant popup for the selected slot of the current page; SelectedHall must point
    /// at a slot.
    /// </summary>
    private void Ive_OnClick_Enchant()
    {
        PS_InventorySystem____Inventory t_inv = this.BaseInventories[BaseInventory_SelectedIndex];
        PS_InventorySystem____InventoryHall hall = t_inv.HallList[this.SelectedHall];
        
        Enchant_Panel 
            = NGUI_Enchant_Panel.Self_Create(prefab_EnchantObj, hall);
    }

    /// <summary>
    /// Opens the grant popup for the selected slot of the current page; SelectedHall must point at
    /// a slot.
    /// </summary>
    private void Ive_OnClick_Grant()
    {
        PS_InventorySystem____Inventory t_inv = this.BaseInventories[BaseInventory_SelectedIndex];
        PS_InventorySystem____InventoryHall hall = t_inv.HallList[this.SelectedHall];
        
        GrantPanel
            = NGUI_Grant_Panel.Self_Create(prefab_GrantObj, hall);
    }

    /// <summary>
    /// Opens the sell popup for the selected slot of the current page; SelectedHall must point at a
    /// slot.
    /// </summary>
    private void IVe_OnClick_Sell()
    {
        PS_InventorySystem____Inventory t_inv = this.BaseInventories[BaseInventory_SelectedIndex];
        PS_InventorySystem____InventoryHall hall = t_inv.HallList[this.SelectedHall];
        
        SellPanel
            = NGUI_Sell_Panel.Self_Create(prefab_SellObj, hall);
    }

    /// <summary>
    /// Moves to the next page unless already on the last one: with 3 pages, index 2 stays 2. The
    /// selection is cleared because slot indices refer to the old page.
    /// </summary>
    public void Ive_OnClick_RightArrow()
    {
        if (this.BaseInventory_SelectedIndex + 1 >= this.BaseInventories.Length)
        {
            return;
        }

        this.BaseInventory_SelectedIndex++;
        this.SelectedHall = -1;
    }

    /// <summary>
    /// Moves to the previous page unless on page 0, and clears the slot selection for the same
    /// reason.
    /// </summary>
    public void Ive_OnClick_LeftArrow()
    {
        if (this.BaseInventory_SelectedIndex == 0)
        {
            return;
        }

        this.BaseInventory_SelectedIndex--;
        this.SelectedHall = -1;
    }

    /// <summary>
    /// Fifteen fixed handlers for slot buttons 0 to 14, each forwarding its own index.
    /// </summary>
    public void Ive_OnClick_Hall_0()
    {
        Ive_OnClick_Hall(0);
    }

    public void Ive_OnClick_Hall_1()
    {
        Ive_OnClick_Hall(1);
    }

    public void Ive_OnClick_Hall_2()
    {
        Ive_OnClick_Hall(2);
    }

    public void Ive_OnClick_Hall_3()
    {
        Ive_OnClick_Hall(3);
    }

    public void Ive_OnClick_Hall_4()
    {
        Ive_OnClick_Hall(4);
    }

    public void Ive_OnClick_Hall_5()
    {
        Ive_OnClick_Hall(5);
    }

    public void Ive_OnClick_Hall_6()
    {
        Ive_OnClick_Hall(6);
    }

    public void Ive_OnClick_Hall_7()
    {
        Ive_OnClick_Hall(7);
    }

    public void Ive_OnClick_Hall_8()
    {
        Ive_OnClick_Hall(8);
    }

    public void Ive_OnClick_Hall_9()
    {
        Ive_OnClick_Hall(9);
    }

    public void Ive_OnClick_Hall_10()
    {
        Ive_OnClick_Hall(10);
    }

    public void Ive_OnClick_Hall_11()
    {
        Ive_OnClick_Hall(11);
    }

    public void Ive_OnClick_Hall_12()
    {
        Ive_OnClick_Hall(12);
    }

    public void Ive_OnClick_Hall_13()
    {
        Ive_OnClick_Hall(13);
    }

    public void Ive_OnClick_Hall_14()
    {
        Ive_OnClick_Hall(14);
    }

    /// <summary>
    /// There is no bounds check here; Show_ItemDetail indexes HallList with this value on the next
    /// frame.
    /// </summary>
    private void Ive_OnClick_Hall(int _index)
    {
        this.SelectedHall = _index;
    }

    /// <summary>
    /// Returns null for an empty list, a negative index or an index past the end. Callers such as
    /// get_CarrerLog can therefore run before characters are loaded.
    /// </summary>
    public PS_CharacterFileData____Data get_Selected_cFile()
    {
        if (Characters == null || Characters.Length==0)
        {
            return null;
        }

        if (SelectedCharacterIndex <0)
        {
            return null;
        }

        if (Characters.Length <= SelectedCharacterIndex)
        {
            return null;
        }

        return Characters[SelectedCharacterIndex];
    }

    /// <summary>
    /// The localisation lookup uses panel "Carrer" with the enum member's name as the label id.
    /// </summary>
    public string get_CharacterTypeSTR(PS_CharacterFileData____Data.CharacterTypeKind _type)
    {
        PS_NGUI_Localization____Data lData =
            local_PM.get_Data("Carrer", _type.ToString());

        return lData.DataDic[local_PM.Language];
    }
}

/// <summary>
/// One inspector-editable entry per stage. The scene names go to moveScene, and the panel and label
/// names go to the title localisation lookup.
/// </summary>
[System.Serializable]
public class NGUI_IntroScene__StageSet
{
    public Texture BackTexture;
    public string sceneDecareSectionName = string.Empty;
    public string SceneDecareName = string.Empty;
    public string localPanelName = string.Empty;
    public string localLabelName = string.Empty;
}
