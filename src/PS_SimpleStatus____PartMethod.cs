/*
 * Part method registered as SimpleStatus that owns the status units. When the life manager reports
 * a created object, afterCreate builds that object's status unit and keeps it in ssMU_List.
 * AllCreated must run before any lookup, since it fetches the spreadsheet part method and loads
 * the experience tables. Every LateUpdate drains all five attribute accumulators of the listed
 * units, scaled by frame time.
 */
using System.Collections.Generic;

using UnityEngine;
using XML;
using System.Xml.Serialization;

[PS_Maker_of_PartMethod("SimpleStatus")]
public class PS_SimpleStatus____PartMethod
    : PS_PartMethod_Run
    , PS_muLifeManager____Interface
{
    public PS_ExcelDatas____PartMethod eDataPM;
    /// <summary>
    /// Accumulated attribute damage removed per second. Example: at 5.0 with 0.02 s frames, each
    /// accumulator falls by 0.1 per frame and stops at zero.
    /// </summary>
    public float AccrueAttribute_DropRate = 5.0f;
    public string[] StatusInforBar_TargetTags = new string[] { "MoveUnit__Character" };
    public PS_SimpleStatus____EXP Exp = new PS_SimpleStatus____EXP();
    public PS_SimpleStatus____gainEXP gainExp = new PS_SimpleStatus____gainEXP();

    public List<PS_SimpleStatus____MoveUnit> ssMU_List = new List<PS_SimpleStatus____MoveUnit>();

    public override void AllCreated()
    {
        // Looks up the spreadsheet part method by its type name. The experience tables below are
        // built from its sheets.
        eDataPM = (PS_ExcelDatas____PartMethod)this.pSystem.Loaded_Methods[typeof(PS_ExcelDatas____PartMethod).Name];
        Exp.setExpTable(eDataPM);
        gainExp.setGainExpTable(eDataPM);
    }

    public override void once_Update()
    {
    }

    public override void once_LateUpdate()
    {
        Recover_From_AtributeDamage();
    }

    public override void once_OnGUI()
    {
    }

    /// <summary>
    /// Rebuilds the list while draining, so units destroyed since the last frame (null under
    /// Unity's comparison) leave the list.
    /// </summary>
    private void Recover_From_AtributeDamage()
    {
        float AccrueDrop = Time.deltaTime * AccrueAttribute_DropRate;
        List<PS_SimpleStatus____MoveUnit> ssMU_List2 = new List<PS_SimpleStatus____MoveUnit>();
        foreach (PS_SimpleStatus____MoveUnit ssMU in ssMU_List)
        {
            if (ssMU == null)
                continue;
            ssMU.PlayData.Accrue_Gr -= AccrueDrop;
            if (ssMU.PlayData.Accrue_Gr < 0.0f)
                ssMU.PlayData.Accrue_Gr = 0.0f;

            ssMU.PlayData.Accrue_Fi -= AccrueDrop;
            if (ssMU.PlayData.Accrue_Fi < 0.0f)
                ssMU.PlayData.Accrue_Fi = 0.0f;

            ssMU.PlayData.Accure_Ic -= AccrueDrop;
            if (ssMU.PlayData.Accure_Ic < 0.0f)
                ssMU.PlayData.Accure_Ic = 0.0f;

            ssMU.PlayData.Accure_Ve -= AccrueDrop;
            if (ssMU.PlayData.Accure_Ve < 0.0f)
                ssMU.PlayData.Accure_Ve = 0.0f;

            ssMU.PlayData.Accure_Pa -= AccrueDrop;
            if (ssMU.PlayData.Accure_Pa < 0.0f)
                ssMU.PlayData.Accure_Pa = 0.0f;
            ssMU_List2.Add(ssMU);

        }
        ssMU_List = ssMU_List2;
    }


    public void afterCreate(PSMU_LifeManager__RegRequest _request)
    {
        // Objects without a matching spreadsheet row get no status unit and are not tracked.
        PS_SimpleStatus____MoveUnit ssMU = PS_SimpleStatus____MoveUnit.SelfCreate(this, _request.createdObj);
        if (ssMU == null)
            return;
        ssMU_List.Add(ssMU);
    }

    /// <summary>
    /// Returns a fresh level-1 PlayData for the first matching row, or null when no row matches.
    /// </summary>
    public PS_SimpleStatus____PlayData get_PlayData(string _sheetName, string _chaName)
    {
        PS_SimpleStatus____eData des = this.get_ExcellData(_sheetName, _chaName);
        if (des == null)
            return null;
        return new PS_SimpleStatus____PlayData(des, 1);
    }

    public PS_SimpleStatus____eData get_ExcellData(string _sheetName, string _chaName)
    {
        // Only the first row is used when several match. A null or empty result gives null.
        PS_SimpleStatus____eData[] des = eDataPM.get_RowData<PS_SimpleStatus____eData>(_sheetName, _chaName);
        if (des == null || des.Length == 0)
            return null;
        return des[0];
    }
}
