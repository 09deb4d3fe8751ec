/*
 * Adds level-scaled base stats from spreadsheet data into a shared core stat record. ApplyElement
 * computes the stats for the skilled data's level via baseCount. It keeps that result in
 * CountedData for outside reading. It then adds each of the fifteen stat fields onto the passed
 * core data, so several elements can accumulate into one total.
 */
using UnityEngine;

public class PS_SimpleStatus____BaseCoreData : PS_SimpleStatus____CoreDataElement
{
    /// <summary> 이 MoveUnit이 대상으로 하는 엑셀 데이터 </summary>
    public PS_SimpleStatus____eData excelData;

    /// <summary> 딱히 지금 건드릴 필요는 없지만, 외부에서 이 객체가 계산한 주요 능력치 값을 참조편의하기 위해 타입을 ~Core 사용해서 만들어둠 </summary>
    public PS_SimpleStatus____CoreData CountedData;

    /// <summary>
    /// Excel 데이터로부터 baseCore를 만들고 이것을 대입시킨다.
    /// </summary>
    public override void ApplyElement(ref PS_SimpleStatus____CoreData _coreData, PS_SimpleStatus____SkilledData _skData)
    {
        // CountedData is replaced on every call, so it reflects only the last level applied rather
        // than a running sum.
        CountedData = baseCount(_skData);
        
        // Adds rather than assigns, so whatever _coreData already holds is kept; calling this
        // twice on the same record counts the base stats twice.
        _coreData.AP += CountedData.AP;
        _coreData.DP += CountedData.DP;
        _coreData.HP += CountedData.HP;
        _coreData.RP += CountedData.RP;
        _coreData.SP += CountedData.SP;
        _coreData.AGr += CountedData.AGr;
        _coreData.AFi += CountedData.AFi;
        _coreData.AIc += CountedData.AIc;
        _coreData.AVe += CountedData.AVe;
        _coreData.APa += CountedData.APa;
        _coreData.RGr += CountedData.RGr;
        _coreData.RFi += CountedData.RFi;
        _coreData.RIc += CountedData.RIc;
        _coreData.RVe += CountedData.RVe;
        _coreData.RPa += CountedData.RPa;
    }

    /// <summary> 베이스 코어의 계산 </summary>
    private PS_SimpleStatus____CoreData baseCount(PS_SimpleStatus____SkilledData _skData)
    {
        PS_SimpleStatus____CoreData counted = new PS_SimpleStatus____CoreData();
        // Level 1 gives zero steps, so only the base values apply, and each further level adds one
        // Adding_ increment. For example, base_AP 10, Adding_AP 3 and LV 4 give 10 + 3 × 3 = 19.
        // LV 0 gives -1 steps and subtracts one increment.
        int sumCount = _skData.LV - 1;
        counted.AP = excelData.base_AP + excelData.Adding_AP * sumCount;
        counted.DP = excelData.base_DP + excelData.Adding_DP * sumCount;
        counted.HP = excelData.base_HP + excelData.Adding_HP * sumCount;
        counted.RP = excelData.base_RP + excelData.Adding_RP * sumCount;
        counted.SP = excelData.base_SP + excelData.Adding_SP * sumCount;
        counted.AGr = excelData.base_AGr + excelData.Adding_AGr * sumCount;
        counted.AFi = excelData.base_AFi + excelData.Adding_AFi * sumCount;
        counted.AIc = excelData.base_AIc + excelData.Adding_AIc * sumCount;
        counted.AVe = excelData.base_AVe + excelData.Adding_AVe * sumCount;
        counted.APa = excelData.base_APa + excelData.Adding_APa * sumCount;
        counted.RGr = excelData.base_RGr + excelData.Adding_RGr * sumCount;
        counted.RFi = excelData.base_RFi + excelData.Adding_RFi * sumCount;
        counted.RIc = excelData.base_RIc + excelData.Adding_RIc * sumCount;
        counted.RVe = excelData.base_RVe + excelData.Adding_RVe * sumCount;
        counted.RPa = excelData.base_RPa + excelData.Adding_RPa * sumCount;
        return counted;
    }
}
