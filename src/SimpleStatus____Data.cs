/*
 * Serializable stat containers. CoreData holds derived stats, PlayData the current HP and SP plus
 * the attribute accumulators, SkilledData the level and experience, and eData the base and Adding
 * values read from one spreadsheet row.
 */
using UnityEngine;
using System.Xml.Serialization;
using XML;


[System.Serializable]
public class PS_SimpleStatus____CoreData
{
    public int AP;
    public int DP;
    public int HP;
    public int RP;
    public int SP;

    public float AGr;
    public float AFi;
    public float AIc;
    public float AVe;
    public float APa;
    public float RGr;
    public float RFi;
    public float RIc;
    public float RVe;
    public float RPa;
}

[System.Serializable]
public class PS_SimpleStatus____PlayData
{
    /// <summary>
    /// Set from CoreData by the move unit's CoreData getter, and stays 0 until that getter is read.
    /// </summary>
    public int maxHP;
    public int HP;
    public int maxSP;
    public int SP;

    /// <summary>
    /// Raised by hits and drained every LateUpdate by the part method, which never lets them go
    /// below zero.
    /// </summary>
    public float Accrue_Gr;
    public float Accrue_Fi;
    public float Accure_Ic;
    public float Accure_Ve;
    public float Accure_Pa;

    public PS_SimpleStatus____PlayData(PS_SimpleStatus____eData _eData, int _LV)
    {
    }

    public PS_SimpleStatus____PlayData()
    {
    }

    public void fillHP(int _value)
    {
        HP += _value;
        if (HP > maxHP)
            HP = maxHP;
    }

    /// <summary>
    /// Adds a truncated fraction of maxHP, then clamps at the maximum. Example: with maxHP 150,
    /// rate 0.5 adds 75, and rate 2.0 from HP 40 reaches 340 and is clamped to 150.
    /// </summary>
    public void rateFillHP(float _rate)
    {
        HP += (int)(maxHP * _rate);
        if (HP > maxHP)
            HP = maxHP;
    }

    public void fillSP(int _value)
    {
        SP += _value;
        if (SP > maxSP)
            SP = maxSP;
    }

    public void rateFillSP(float _rate)
    {
        SP += (int)(maxSP * _rate);
        if (SP > maxSP)
            SP = maxSP;
    }
}

[System.Serializable]
public class PS_SimpleStatus____SkilledData
{
    public int LV = 1;
    /// <summary>
    /// Cumulative experience, compared against the level table's StartExp values. The two fields
    /// below hold the StartExp of the current and the next level and are used by get_rateEXP.
    /// </summary>
    public long Exp;
    public long nowLevelStartExp;
    public long NextLevelEXP;
}

// 캐릭터 공통 데이터는 EXCEl 파일을 사용하다.
[System.Serializable] 
public class PS_SimpleStatus____eData
{
    // BASE values
    public int base_AP;
    public int base_DP;
    public int base_HP;
    public int base_RP;
    public int base_SP;

    public int base_AGr;
    public int base_AFi;
    public int base_AIc;
    public int base_AVe;
    public int base_APa;
    public int base_RGr;
    public int base_RFi;
    public int base_RIc;
    public int base_RVe;
    public int base_RPa;

    // addings values
    public int Adding_AP;
    public int Adding_DP;
    public int Adding_HP;
    public int Adding_RP;
    public int Adding_SP;

    public int Adding_AGr;
    public int Adding_AFi;
    public int Adding_AIc;
    public int Adding_AVe;
    public int Adding_APa;
    public int Adding_RGr;
    public int Adding_RFi;
    public int Adding_RIc;
    public int Adding_RVe;
    public int Adding_RPa;

    public string GameObjName = string.Empty;
}
