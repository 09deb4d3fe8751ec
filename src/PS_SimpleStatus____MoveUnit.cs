/*
 * Holds a unit's stats. CoreData is rebuilt from the active element components each time it is
 * read. PlayData (current HP and SP, accumulated attribute damage) and SkilledData (level,
 * experience) persist between reads. SelfCreate attaches this component plus a base element fed
 * from a spreadsheet row. LevelUp and the rate getters read and refill these values.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine.UI;


public class PS_SimpleStatus____MoveUnit : MoveUnit
{
    public PS_muRelationship____MoveUnit rMU;
    public List<PS_SimpleStatus____CoreDataElement> ElementList = new List<PS_SimpleStatus____CoreDataElement>();
    public PS_SimpleStatus____PlayData PlayData = new PS_SimpleStatus____PlayData();
    public PS_SimpleStatus____SkilledData SkilledData = new PS_SimpleStatus____SkilledData();
    [SerializeField]
    PS_SimpleStatus____CoreData _CoreData = new PS_SimpleStatus____CoreData();

    public enum ssMaterial
    {
        Body,
        Metal,
        Rock
    }

    /// <summary>
    /// Each get prunes ElementList, rebuilds a fresh CoreData and copies its HP and SP into
    /// PlayData.maxHP and maxSP. Reading this property is therefore what keeps those maxima
    /// current.
    /// </summary>
    public PS_SimpleStatus____CoreData CoreData
    {
        get
        {
            this.updateCoreData();
            PlayData.maxHP = _CoreData.HP;
            PlayData.maxSP = _CoreData.SP;
            return _CoreData;
        }
    }



    /// <summary>
    /// Drops destroyed elements and those whose GameObject is inactive. Inactive elements are
    /// removed from the list for good, not merely skipped. The remaining elements are applied in
    /// list order to a zeroed CoreData together with the current SkilledData.
    /// </summary>
    void updateCoreData()
    {
        List<PS_SimpleStatus____CoreDataElement> ElementList2 = new List<PS_SimpleStatus____CoreDataElement>();
        foreach (PS_SimpleStatus____CoreDataElement Element in ElementList)
        {
            if (Element == null)
                continue;
            if (!Element.gameObject.activeSelf)
                continue;
            ElementList2.Add(Element);
        }
        ElementList = ElementList2;

        PS_SimpleStatus____CoreData _coreData = new PS_SimpleStatus____CoreData();
        foreach (PS_SimpleStatus____CoreDataElement Element in ElementList)
        {
            Element.ApplyElement(ref _coreData, SkilledData);
        }
        _CoreData = _coreData;
    }


    public override void Start()
    {
        base.Start();
        rMU = GetComponent<PS_muRelationship____MoveUnit>();
    }

    public void LevelUp(int _LV)
    {
        SkilledData.LV = _LV;
        // Read only for its side effect: the getter recomputes stats for the new level and updates
        // maxHP and maxSP before the refills below.
        PS_SimpleStatus____CoreData CD = CoreData;
        // A rate of 2.0 adds twice the maximum, which the clamp in rateFillHP turns into a full
        // refill; SP is refilled the same way.
        PlayData.rateFillHP(2.0f);
        PlayData.rateFillSP(2.0f);
    }

    /// <summary>
    /// Uses the object's tag as the sheet name and its name as the row name. Returns null and adds
    /// nothing when no row matches.
    /// </summary>
    public static PS_SimpleStatus____MoveUnit SelfCreate(PS_SimpleStatus____PartMethod _ssPM, GameObject _obj)
    {
        PS_SimpleStatus____eData ED = _ssPM.get_ExcellData(_obj.tag, _obj.name);
        if (ED == null)
            return null;
        PS_SimpleStatus____MoveUnit ssMU = _obj.AddComponent<PS_SimpleStatus____MoveUnit>();
        ssMU.PlayData = new PS_SimpleStatus____PlayData(ED, 1);

        PS_SimpleStatus____BaseCoreData bcD = _obj.AddComponent<PS_SimpleStatus____BaseCoreData>();
        bcD.excelData = ED;

        ssMU.ElementList.Add(bcD);

        return ssMU;
    }

    public MoveUnit get_Origin()
    {
        return this;
    }

    /// <summary>
    /// A zero maximum counts as full health, which avoids dividing by zero. Example: HP 30 of maxHP
    /// 120 gives 0.25.
    /// </summary>
    public float get_rateHP()
    {
        if (this.PlayData.maxHP == 0)
            return 1.0f;
        return (float)this.PlayData.HP / (float)this.PlayData.maxHP;
    }

    /// <summary>
    /// Progress within the current level. Example: Exp 150, level start 100 and next level 300 give
    /// 50 / 200 = 0.25. A zero span returns 0.
    /// </summary>
    public float get_rateEXP()
    {
        float disLV = SkilledData.NextLevelEXP - SkilledData.nowLevelStartExp;
        if (disLV == 0)
            return 0.0f;
        return (SkilledData.Exp - SkilledData.nowLevelStartExp) / disLV;
    }

    public int get_Level()
    {
        return SkilledData.LV;    
    }
}
